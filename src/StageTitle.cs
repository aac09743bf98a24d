/*
 * Shows the saved stage in this object's Text at start as "level - wave", for example "2 - 3".
 */
using UnityEngine;
using UnityEngine.UI;

public class StageTitle : MonoBehaviour
{
    void Start()
    {
        StageInfo stageInfo = StagePrefsUtil.GetStageInfo();

        Text txt = GetComponent<Text>();
        string label = string.Format("{0} - {1}", stageInfo.Level, stageInfo.Wave);
        txt.text = label;
    }
}
