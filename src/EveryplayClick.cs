/*
 * Button callbacks: each plays the select sound, then replays or shares the recording.
 */
using UnityEngine;

public class EveryplayClick : MonoBehaviour
{
	public void ClickScreenshot()
	{
		SEBtn.Instance.Select();
		Everyplay.PlayLastRecording();
	}

	public void ClickShare()
	{
		SEBtn.Instance.Select();
		Everyplay.ShowSharingModal();
	}
}
