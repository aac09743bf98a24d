/*
 * Shows or hides a dialog canvas together with the main camera's blur. It plays the select sound
 * on show and the deselect sound on hide.
 */
using UnityEngine;

public class ShowHideDialog : MonoBehaviour
{
	[SerializeField]
	private Canvas canvas;

	public void Show()
	{
		EnableCanvas(true);
	}

	public void Hide()
	{
		EnableCanvas(false);
	}

	public void EnableCanvas(bool enabled)
	{
		canvas.enabled = enabled;
		if (enabled) {
			SEBtn.Instance.Select();
		} else {
			SEBtn.Instance.Deselect();
		}
		Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = enabled;
	}
}
