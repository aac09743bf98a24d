/*
 * PlayerPrefs key names for the selected level and wave.
 */
using UnityEngine;

public static class StagePrefsKEY
{
    public static readonly string KEY_LEVEL = "Level";
    public static readonly string KEY_WAVE = "Wave";
}
