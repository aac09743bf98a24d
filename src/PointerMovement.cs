/*
 * Creates a hidden pointer sprite tinted with the trail meta's start warning colour. While this
 * object is pressed or dragged, the sprite follows the touch in world space. It is shown when the
 * round begins and hidden again on success or failure. meta must be set through OnColorRecieve
 * before Start, because InstantiatePointer reads its colour.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class PointerMovement : 
	MonoBehaviour, 
	ICircleMetaRecieveMessage, 
	IPointerDownHandler, 
	IDragHandler, 
	ISuccessedRecieveMessage, 
	IFailedRecieveMessage,
	IHasBegunRecieveMessage
{
	private BaseTrailBezierMeta meta;
	private GameObject pointerPrefab;
	private GameObject pointer;
	private SpriteRenderer sr;

	private void Start()
	{
		InstantiatePointer();
	}

	private void InstantiatePointer()
	{
		pointerPrefab = Resources.Load<GameObject>("Prefabs/Pointer");
		pointer = Instantiate(pointerPrefab, transform.position, Quaternion.identity) as GameObject;
		sr = pointer.GetComponent<SpriteRenderer>();
		sr.enabled = false;
		pointer.name = "Pointer";
		sr.color = meta.StartWarningColor;
	}

	public void OnColorRecieve(GameObject curveObj, MetaHolder h)
	{
		meta = h.TrailBezierMeta;
	}

	private void UpdatePos(PointerEventData eventData)
	{
		var toPos = Camera.main.ScreenToWorldPoint(eventData.position);
		// z is set to 0 so the pointer lies on the 2D play plane.
		toPos.z = 0;
		pointer.transform.position = toPos;
	}

	#region
	public void OnPointerDown(PointerEventData eventData)
	{
		UpdatePos(eventData);
	}

	public void OnDrag(PointerEventData eventData)
	{
		UpdatePos(eventData);
	}
	#endregion

	#region
	public void OnHasBegunRecieve()
	{
		sr.enabled = true;
	}

	public void OnSuccessedRecieve()
	{
		sr.enabled = false;
	}

	public void OnFailedRecieve(Dictionary<int, bool> successes)
	{
		sr.enabled = false;
	}
	#endregion
}
