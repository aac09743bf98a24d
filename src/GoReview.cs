/*
 * On click, plays the select sound and opens the platform's store review page.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GoReview : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		SEBtn.Instance.Select();
		Application.OpenURL(MobileAppConf.StoreUrl);
	}
}
