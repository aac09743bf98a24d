/*
 * Shows the round's result dialog after 2 s on success or 3 s on failure. Show sets the recording
 * metadata, and for a failure it turns the dialog into a retry screen. The coroutine then requests
 * a thumbnail and waits. After that it refreshes the thumbnail sprite, stops recording, shows the
 * ads, and finally enables the canvas and the camera blur.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ShowSuccessDialog : MonoBehaviour
{
	private static readonly string MSG_FAILED = "FAILED";
	[SerializeField]
	private  Text successMsg;
	[SerializeField]
	private Image imgFace;
	[SerializeField]
	private Sprite spriteSad;
	[SerializeField]
	private Text txtNext;
	[SerializeField]
	private Text txtRetry;
	[SerializeField]
	private Button btnNext;

	[SerializeField]
	private LastThumbnailSprite lastThumbnailSprite;
	[SerializeField]
	private NendUnityPlugin.AD.NendAdBanner nendAdBanner;

	public void Show(bool successed)
	{
		EveryplayMetaUtil.SetupMeta(successed);

		float delay = successed ? 2 : 3;

		if (!successed) {
			SetupFailed();
		}
		StartCoroutine(ShowDialog(delay));
	}

	private void SetupFailed()
	{
		successMsg.text = MSG_FAILED;
		var meta = new RedCircleMeta();
		successMsg.color = meta.color;
		imgFace.sprite = spriteSad;
		txtNext.enabled = false;
		txtRetry.enabled = true;
		// The Next button's first persistent listener is switched off and a reload listener added,
		// so the same button retries the stage.
		btnNext.onClick.SetPersistentListenerState(0, UnityEngine.Events.UnityEventCallState.Off);
		btnNext.onClick.AddListener(() => {
			SceneUtil.Reload();
		});
	}

	
	IEnumerator ShowDialog(float delay)
	{
		// The thumbnail is requested while the canvas is still disabled, before the dialog
		// appears.
		Everyplay.TakeThumbnail();
		yield return null;
		yield return new WaitForSeconds(delay);
		lastThumbnailSprite.UpdateSprite();
		Everyplay.StopRecording();
		EldaRixObserver.ShowInterstitial();
	
		nendAdBanner.Show();

		GetComponent<Canvas>().enabled = true;
		Camera.main.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
	}
}
