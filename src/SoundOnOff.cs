/*
 * A sound toggle. At Start it collects the scene's AudioSources and applies the saved on/off
 * state. Each toggle saves the new state, mutes or unmutes those sources and recolours the check
 * image. Sources created after Start are not affected.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundOnOff : MonoBehaviour
{
    [SerializeField]
    private Color onColor;
    [SerializeField]
    private Color offColor;
    [SerializeField]
    private Image imgCheck;
    private AudioSource[] audioSources;
    private bool isOn = true;

    void Start()
    {
        audioSources = FindObjectsOfType<AudioSource>();
        isOn = SoundPrefsUtil.IsOn();
        SetupSound(isOn);
    }

    public void Toggle()
    {
        if (isOn) {
            SetupSound(false);
        } else {
            SetupSound(true);
        }
    }

    private void SetupSound(bool isOn)
    {
        this.isOn = isOn;
        SoundPrefsUtil.SaveIsOn(isOn);
        TurnOnOffMusic();
        imgCheck.color = isOn ? onColor : offColor;
    }

    private void TurnOnOffMusic()
    {
        foreach (var sound in audioSources) {
            // Sources destroyed since Start compare equal to null and are skipped.
            if (sound == null) {
                continue;
            }
            sound.mute = !isOn;
        }
    }
}
