/*
 * Stores and reads the selected stage as two PlayerPrefs ints; unset keys default to level 1 and
 * wave 1.
 */
using UnityEngine;

public class StagePrefsUtil
{
    public static void SaveSelectedStage(StageInfo stageInfo)
    {
        PlayerPrefs.SetInt(StagePrefsKEY.KEY_LEVEL, stageInfo.Level);
        PlayerPrefs.SetInt(StagePrefsKEY.KEY_WAVE, stageInfo.Wave);
        // Writes the prefs to storage now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    public static StageInfo GetStageInfo()
    {
        int level = PlayerPrefs.GetInt(StagePrefsKEY.KEY_LEVEL, 1);
        int wave = PlayerPrefs.GetInt(StagePrefsKEY.KEY_WAVE, 1);

        return new StageInfo(level, wave);
    }
}
