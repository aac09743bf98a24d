/*
 * Provides the texture Everyplay renders thumbnails into and shows it in this Image. Awake sizes
 * the texture 512 wide with the screen's aspect ratio and subscribes to Everyplay events. One
 * second after each recording starts, a thumbnail is requested. When Everyplay reports this
 * texture ready, UpdateSprite, called by the result dialog, wraps it in a fresh sprite.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LastThumbnailSprite : MonoBehaviour {
	private int thumbnailWidth = 512;
	private int thumbnailHeight = 512;

	Texture2D myThumbnailTexture;
	Sprite myThumbnailSprite;
	Image myThumbnailImage;

	bool isTextureReady;

	void Awake ()
	{
		myThumbnailImage = GetComponent<Image>();

		float ratio = (float)Screen.height / (float)Screen.width;
		// On a 1080x1920 screen the ratio is about 1.78, so the texture is 512x910. The
		// RectTransform height is scaled the same way so the image is not stretched.
		thumbnailHeight = Mathf.RoundToInt(thumbnailWidth * ratio);

		Vector2 sizeD = GetComponent<RectTransform>().sizeDelta;
		sizeD.y = sizeD.x * ratio;
		GetComponent<RectTransform>().sizeDelta = sizeD;

		myThumbnailTexture = new Texture2D(thumbnailWidth, thumbnailHeight, TextureFormat.RGBA32, false);
		myThumbnailTexture.wrapMode = TextureWrapMode.Clamp;

		Everyplay.SetThumbnailTargetTexture(myThumbnailTexture);
		Everyplay.ThumbnailTextureReady += ThumbnailTextureReady;

		Everyplay.RecordingStarted += RecordingStarted;
		Everyplay.RecordingStopped += RecordingStopped;
	}

	void RecordingStarted()
	{
		StartCoroutine(TakeThumbnail());
	}


	void ThumbnailTextureReady(Texture2D texture, bool portrait)
	{
		// Other target textures are ignored, so only this texture sets the ready flag.
		if (texture == myThumbnailTexture)
		{
			isTextureReady = true;
		}
	}

	void RecordingStopped()
	{
	}

	IEnumerator TakeThumbnail()
	{
		yield return new WaitForSeconds(1);
		Everyplay.TakeThumbnail();
	}

	public void UpdateSprite()
	{
		if (!isTextureReady) {
			return;
		}

		// The previous sprite is destroyed before it is replaced, so repeated updates leave only
		// one sprite.
		if (myThumbnailSprite != null) {
			Destroy(myThumbnailSprite);
		}
		myThumbnailSprite = Sprite.Create(myThumbnailTexture, new Rect(0, 0, thumbnailWidth, thumbnailHeight), Vector2.zero);
		myThumbnailImage.sprite = myThumbnailSprite;
	}

	void OnDestroy ()
	{
	// Everyplay's events are static, so they are unsubscribed here to stop calls into this
	// destroyed component.
	Everyplay.RecordingStarted -= RecordingStarted;
	Everyplay.RecordingStopped -= RecordingStopped;
	Everyplay.ThumbnailTextureReady -= ThumbnailTextureReady;
	}
}
