/*
 * A ScrollRect whose vertical scrollbar handle is hidden at rest. The handle fades in to half
 * opacity when a drag begins. It fades out once the drag has ended and vertical speed drops below
 * 10.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollRectPlus : ScrollRect
{
	protected override void Awake()
	{
		base.Awake();
		scrollHandle = verticalScrollbar.gameObject.GetComponentInChildren<Image>();
	}

	protected override void OnEnable()
	{
		base.OnEnable();
		// A zero-length fade hides the handle at once when enabled.
		scrollHandle.CrossFadeAlpha(0f, 0f, true);
	}

	Image scrollHandle;
	bool isScroll;
	bool isDrag;
	void Update()
	{
		if (Mathf.Abs(base.velocity.y) < 10f && !isDrag && isScroll)
		{
			Debug.Log("fade");
			scrollHandle.CrossFadeAlpha(0f, 0.25f, true);
			// Clearing isScroll keeps the fade-out from restarting every frame.
			isScroll = false;
		}
	}

	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		isDrag = true;
		isScroll = true;
		scrollHandle.CrossFadeAlpha(0.5f, 0.25f, true);
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		isDrag = false;
	}
}
