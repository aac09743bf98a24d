/*
 * Runs one round. Start builds the stage, collects every CircleClickHandler and starts recording.
 * Update waits until all circles report isOnCircle, then broadcasts the start once. Afterwards it
 * watches the successes dictionary, keyed by circle id, which AddSuccess and ReleasedHand fill.
 * Any false entry ends the round as failed; as many entries as circles ends it as won. ForceStop
 * makes the outcome fire only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;

public class GameCtl : MonoBehaviour
{
	private StageGenerator stageGen;
	private List<CircleClickHandler> circles;
	public bool IsExecuting { get; private set; }

	[SerializeField]
	private ShowSuccessDialog showSuccessDialog;
	private Dictionary<int, bool> successes = new Dictionary<int, bool>();
	private int CircleCount;
	private bool ForceStop;

	bool AnyFailed {
		get {
			return successes.Where(r => !r.Value).Any();
		}
	}

	bool AllSuccessed {
		get {
			// Only entries are counted, so a false entry would count too. Update checks AnyFailed
			// first, so such an entry leads to failure before this is tested.
			return successes.Count == CircleCount;
		}
	}

	public void AddSuccess(int id)
	{
		successes[id] = true;
	}

	bool isFirst = true;
	bool Ready { 
		get {
			return !circles.Where(r => !r.isOnCircle).Any();
		}
	}

	public static GameCtl self { get; private set; }

	private void Awake()
	{
		self = this;
		stageGen = GetComponent<StageGenerator>();
	}

	private void Start()
	{
		var stageInfo = StagePrefsUtil.GetStageInfo();
		stageGen.Generate(stageInfo);

		circles = FindObjectsOfType<CircleClickHandler>().ToList();
		CircleCount = circles.Count;
		Everyplay.StartRecording();
	}

	private void Update()
	{
		if (isFirst && Ready) {
			IsExecuting = true;
			isFirst = false;
			HasBegun();
		}
		if (ForceStop) {
			return;
		}
		if (AnyFailed) {
			ForceStop = true;
			Failed();
			return;
		}
		if (AllSuccessed) {
			ForceStop = true;
			Successed();
			return;
		}
	}

	private void HasBegun()
	{
		foreach (var circle in circles) {
			ExecuteEvents.Execute<IHasBegunRecieveMessage>(circle.gameObject, null, (recieveTarget, y) => recieveTarget.OnHasBegunRecieve());
		}
	}

	private void Failed()
	{
		SEAction.Instance.Pop();
		foreach (var circle in circles) {
			ExecuteEvents.Execute<IFailedRecieveMessage>(circle.gameObject, null, (recieveTarget, y) => recieveTarget.OnFailedRecieve(successes));
		}
		showSuccessDialog.Show(false);
	}

	private void Successed()
	{
		SEAction.Instance.Successed();
		foreach (var circle in circles) {
			ExecuteEvents.Execute<ISuccessedRecieveMessage>(circle.gameObject, null, (recieveTarget, y) => recieveTarget.OnSuccessedRecieve());
		}
		// A failure to save clear data is only logged, so the dialog still appears.
		try {
			var stageInfo = StagePrefsUtil.GetStageInfo();
			JsonDao.WriteClearData(stageInfo);
		} catch (System.Exception e) {
			Debug.Log(e.ToString());
		}
		showSuccessDialog.Show(true);
	}

	private void OnDestroy()
	{
		Everyplay.StopRecording();
	}

	public void ReleasedHand(int id)
	{
		// Releases before every circle has been held are ignored.
		if (isFirst && !Ready) {
			return;
		}
		IsExecuting = false;

		// A release for an id with no entry records a failure. A release for an id already
		// recorded keeps its value only once every circle has succeeded; otherwise it is set to
		// false, which fails the round on the next Update.
		if (!successes.ContainsKey(id)) {
			successes.Add(id, false);
		} else if (AnyFailed) {
			successes[id] = false;
			return;
		} else if (!AllSuccessed) {
			successes[id] = false;
			return;
		}
	}

	public void Retry()
	{
		SceneUtil.Reload();
	}
}
