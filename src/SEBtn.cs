/*
 * Plays UI select and deselect clicks through one AudioSource that Awake adds at half volume. The
 * first instance to wake is kept as the static Instance, which TapToFade calls.
 */
using UnityEngine;

public class SEBtn : MonoBehaviour
{
    AudioSource asClick;
    public AudioClip selectAudioClip;
    public AudioClip deselectAudioClip;

    public static SEBtn Instance { get; private set; }

    void Awake()
    {
        if (Instance == null) {
            Instance = this;
        }

        AddAudioSource();

        SetupAudioSource();
    }

    void AddAudioSource()
    {
        asClick = gameObject.AddComponent<AudioSource>();
    }

    void SetupAudioSource()
    {
        SetupAsClick();
    }

    void SetupAsClick()
    {
        // The single source serves both clips, so select and deselect both play at 0.5.
        asClick.volume = 0.5f;
    }

    void PlayOneShot(AudioSource audioSource, AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void Select()
    {
        PlayOneShot(asClick, selectAudioClip);
    }

    public void Deselect()
    {
        PlayOneShot(asClick, deselectAudioClip);
    }
}
