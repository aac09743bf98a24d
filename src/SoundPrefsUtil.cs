/*
 * Stores the sound setting in PlayerPrefs as 1 for on and 0 for off. A missing key reads as on.
 */
using UnityEngine;

public class SoundPrefsUtil
{
	public static void SaveIsOn(bool isOn)
	{
		var value = isOn ? 1 : 0;
		PlayerPrefs.SetInt(SoundPrefsKEY.KEY_IS_ON, value);
		// Saving right away writes the setting to disk immediately instead of waiting for
		// application exit.
		PlayerPrefs.Save();
	}

	public static bool IsOn()
	{
		var value = PlayerPrefs.GetInt(SoundPrefsKEY.KEY_IS_ON, 1);
		return value == 1;
	}
}

public static class SoundPrefsKEY
{
	public static readonly string KEY_IS_ON = "IS_ON";
}
