/*
 * Tags an Everyplay recording with metadata for the selected stage: a clear flag and a localized
 * title. The level and wave come from PlayerPrefs through StagePrefsUtil. The title format is
 * chosen by clear state and by whether the system language is Japanese.
 */
using UnityEngine;

public class EveryplayMetaUtil
{
    static readonly string SUCCESS_TITLE_FORMAT_JP = "ステージ{0}-{1}をクリア！";
    static readonly string SUCCESS_TITLE_FORMAT_EN = "I have cleared stage {0}-{1}!";

    static readonly string CHALLENGE_TITLE_FORMAT_JP = "ステージ{0}-{1}に挑戦！";
    static readonly string CHALLENGE_TITLE_FORMAT_EN = "I have challenged stage {0}-{1}!";

    public static void SetupMeta(bool isClear)
    {
        StageInfo stageInfo = StagePrefsUtil.GetStageInfo ();
        Everyplay.SetMetadata("is_clear", (isClear ? true : false));

        string format = (isClear ? SuccessTitleFormat : ChallengeTitleFormat);
        Everyplay.SetMetadata("title", string.Format(format, stageInfo.Level, stageInfo.Wave));
    }

    static string SuccessTitleFormat {
        get {
            // Any system language other than Japanese picks the English format.
            if (TextLocalizer.IsNotJapanese) {
                return SUCCESS_TITLE_FORMAT_EN;
            }
            return SUCCESS_TITLE_FORMAT_JP;
        }
    }

    static string ChallengeTitleFormat {
        get {
            if (TextLocalizer.IsNotJapanese) {
                return CHALLENGE_TITLE_FORMAT_EN;
            }
            return CHALLENGE_TITLE_FORMAT_JP;
        }
    }
}
