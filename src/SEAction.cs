/*
 * Plays game sound effects through three AudioSources that Awake adds to this GameObject. Hold
 * uses one source, Completed and Pop share a second, and the success sequence plays on a third
 * routed to an inspector-set mixer group. The first instance to wake becomes the static Instance;
 * a later instance still builds its sources but is not registered.
 */
using UnityEngine;
using System.Collections;

public class SEAction : MonoBehaviour
{
    AudioSource asCircle;
    AudioSource asCompleted;

    public AudioClip holdAudioClip;

    public AudioClip completedAudioClip;

    public AudioClip popAudioClip;

    AudioSource asSuccessed;
    [Header("■キラーン===================")]
    public UnityEngine.Audio.AudioMixerGroup amgSuccessed;
    public AudioClip[] successedAudioClips;

    public static SEAction Instance { get; private set; }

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
        asCircle = gameObject.AddComponent<AudioSource>();
        asCompleted = gameObject.AddComponent<AudioSource>();

        asSuccessed = gameObject.AddComponent<AudioSource>();
    }

    void SetupAudioSource()
    {
        SetupAsCircle();

        // The mixer group is read from the inspector field at Awake, so it must be assigned in the
        // scene beforehand.
        asSuccessed.outputAudioMixerGroup = amgSuccessed;
    }

    void SetupAsCircle()
    {

    }

    void PlayOneShot(AudioSource audioSource, AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    public void Hold()
    {
        PlayOneShot(asCircle, holdAudioClip);
    }

    public void Completed()
    {
        PlayOneShot(asCompleted, completedAudioClip);
    }

    public void Pop()
    {
        // Pop shares the completed source; PlayOneShot lets the two clips overlap rather than cut
        // each other off.
        PlayOneShot(asCompleted, popAudioClip);
    }

    public void Successed()
    {
        StartCoroutine(_Successed());
    }

    /// <summary>
    /// Starts each clip 0.5 s after the previous one without waiting for it to end; an empty array
    /// plays nothing.
    /// </summary>
    IEnumerator _Successed()
    {
        foreach (AudioClip clip in successedAudioClips) {
            PlayOneShot(asSuccessed, clip);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
