/*
 * On a click on an interactable Button, stores this cell's Wave together with the saved level in
 * PlayerPrefs, then loads the play scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using LitJson;

public class StageClick : MonoBehaviour, IPointerClickHandler
{
    // Cellのwaveと入れ替えることで番号に沿って並ぶ。
    public int Wave;

    Button btn;

    void Awake()
    {
        btn = GetComponent<Button>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // StagePreviewGenerator makes locked cells non-interactable, so clicks on them stop here.
        if (btn.IsInteractable() == false) {
            return;
        }

        StageInfo stageInfo = StagePrefsUtil.GetStageInfo();
        stageInfo.Wave = Wave;
        StagePrefsUtil.SaveSelectedStage(stageInfo);

        SceneUtil.GoToPlay();
    }
}
