/*
 * A level button that shows its level number and a star count, which is the number of cleared
 * waves saved for that level. Clicking saves wave 1 of the level as the selected stage and opens
 * stage select.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(SceneUtil))]
public class LevelClick : MonoBehaviour 
{
	[SerializeField]
	Text TxtLevel;
	[SerializeField]
	Text TxtStarCount;

	[SerializeField]
	int Level = 1;
	ClearData data;

	private void Awake()
	{
		data = ClearDataLoader.Load();
	}

	private void Start()
	{
		TxtLevel.text = string.Format("Level {0}", Level);
		TxtStarCount.text = GetStarCount().ToString();
	}

	private int GetStarCount()
	{
		// No saved clear data, or no entry for this level, shows 0 stars.
		if (data == null) {
			return 0;
		}
		var cw = data.GetClearWaves(Level);
		if (cw == null) {
			return 0;
		}
		return cw.Waves.Count;
	}

	public void Click()
	{
		var stageInfo = new StageInfo(Level, 1);
		StagePrefsUtil.SaveSelectedStage(stageInfo);
		var sceneLoader = GetComponent<SceneUtil>();
		sceneLoader.GoToStageSelect();
	}
}
