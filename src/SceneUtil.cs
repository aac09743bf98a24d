/*
 * Scene navigation helpers, each of which plays the select sound before loading a scene. GoNext
 * moves to the following wave: Level 2 wave 3 checks for wave 4 and plays it if that stage file
 * exists. Otherwise it returns to stage select.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneUtil : MonoBehaviour 
{
	static readonly string SCENE_MAIN = "Main";
	static readonly string SCENE_STAGE_SELECT = "StageSelect";
	static readonly string SCENE_HOME = "Home";

	static void Go(string sceneName)
	{
		SEBtn.Instance.Select();
		SceneManager.LoadScene(sceneName);
	}

	public static void GoToPlay()
	{
		Go(SCENE_MAIN);
	}

	public void GoToStageSelect()
	{
		Go(SCENE_STAGE_SELECT);
	}

	public void GoToHome()
	{
		Go(SCENE_HOME);
	}

	public static void Reload()
	{
		SEBtn.Instance.Select();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void GoNext()
	{
		var stageInfo = StagePrefsUtil.GetStageInfo();
		stageInfo.Wave += 1;
		var exists = StageJsonLoader.Exists(stageInfo);
		if (exists) {
			StagePrefsUtil.SaveSelectedStage(stageInfo);
			GoToPlay();
		} else {
			GoToStageSelect();
		}
	}
}
