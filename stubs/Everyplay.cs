// Stand-in for the Everyplay recording and sharing service: it records nothing. It prints each call,
// keeps whether a recording runs, and raises the recording events and, while recording, the
// thumbnail event with the target texture.
using System;
using UnityEngine;

public static class Everyplay
{
    static bool recording;
    static Texture2D thumbnailTarget;

    public static event Action RecordingStarted;
    public static event Action RecordingStopped;
    public static event Action<Texture2D, bool> ThumbnailTextureReady;

    static void Say(string what)
    {
        Console.WriteLine("everyplay: " + what);
    }

    public static void Initialize()
    {
        Say("initialized");
    }

    public static void StartRecording()
    {
        Say("recording started");
        recording = true;
        if (RecordingStarted != null) {
            RecordingStarted();
        }
    }

    public static void StopRecording()
    {
        Say("recording stopped");
        var wasRecording = recording;
        recording = false;
        if (wasRecording && RecordingStopped != null) {
            RecordingStopped();
        }
    }

    public static bool IsRecording()
    {
        return recording;
    }

    public static void PlayLastRecording()
    {
        Say("replay shown");
    }

    public static void ShowSharingModal()
    {
        Say("sharing shown");
    }

    public static void SetMetadata(string key, object value)
    {
        Say(string.Format("metadata {0} = {1}", key, value));
    }

    public static void SetThumbnailTargetTexture(Texture2D texture)
    {
        thumbnailTarget = texture;
    }

    public static void TakeThumbnail()
    {
        Say("thumbnail taken");
        if (recording && ThumbnailTextureReady != null) {
            ThumbnailTextureReady(thumbnailTarget, true);
        }
    }
}
