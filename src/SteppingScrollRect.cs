/*
 * A ScrollRect that snaps its content to whole pages, each page being one item's preferredWidth
 * long. Start places it on the selected level's page. After a drag ends, Update eases the content
 * toward the next or the current page boundary. AnchoredPosition maps both orientations onto one
 * axis on which later pages are more negative.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SteppingScrollRect : ScrollRect 
{
	Vector3 startDragPos;
	Vector3 endDragPos;
	float POWER = 15.0f;
	float minDistance = 0.25f;
	float Velocity {
		get {
			return vertical 
				? -base.velocity.y
				: base.velocity.x;
		}
	}

	float MinValue {
		get {
			// Offset of the last page: 5 children of size 600 give -2400.
			return -(content.transform.childCount - 1) * size;
		}
	}

	float AnchoredPosition {
		get {
			return vertical 
				? -content.anchoredPosition.y
				: content.anchoredPosition.x;
		}
		set {
			if (vertical) {
				content.anchoredPosition = new Vector2(0, -value);
			} else {
				content.anchoredPosition = new Vector2(value, 0);
			}
		}
	}

	float size {get; set;}

	protected override void Start()
	{
		size = content.GetComponentInChildren<LayoutElement>().preferredWidth;
		SetInitPos();
	}

	void SetInitPos()
	{
		var level = StagePrefsUtil.GetStageInfo().Level;
		// Level 3 with size 600 starts at -1200.
		AnchoredPosition = -(level-1) * size;
	}

	public bool isDrag{ get; private set; }
	void Update()
	{
		if (isDrag) {
			return;
		}

		// No snapping happens until a drag has been recorded, so the start position is kept.
		if (!AnyMove) {
			return;
		}

		// Positions before the first page or past the last one are left to the base ScrollRect.
		if (AnchoredPosition > 0) {
			return;
		}
		if (AnchoredPosition < MinValue) {
			return;
		}
		// Distance past the previous page boundary: at -1500 with size 600 the remainder is 300.
		// Each frame moves a deltaTime * 15 share of the gap, clamped at the boundary. Gaps under
		// 3 units are left as they are.
		var remainder = Mathf.Abs(AnchoredPosition) % size;

		if (ShouldMoveNext(remainder)) {
			// On a page edge the remainder is 0 and so is the move.
			var nextMove = (size - remainder) % size;
			if (nextMove < 3.0f) {
				return;
			}
			var minValue = AnchoredPosition - nextMove;
			AnchoredPosition -= nextMove * Time.deltaTime * POWER;
			if (AnchoredPosition < minValue) {
				AnchoredPosition = minValue;
			}
		} else {
			if (remainder < 3.0f) {
				return;
			}
			var minValue = AnchoredPosition + remainder;
			AnchoredPosition += remainder * Time.deltaTime * POWER;
			if (AnchoredPosition > minValue) {
				AnchoredPosition = minValue;
			}
		}
	}

	bool AnyMove {
		get {
			return startDragPos != Vector3.zero || endDragPos != Vector3.zero;
		}
	}

	bool ShouldMoveNext(float remainder)
	{
		var direction = endDragPos.x - startDragPos.x;
		// The horizontal drag is converted to inches. A leftward drag of at least 0.25 inch
		// advances a page, a shorter leftward drag returns to the current page, and a rightward
		// drag of 0.25 inch or more also returns.
		direction /= Screen.dpi;
		if (direction > -minDistance && direction < 0) {
			return false;
		}
		if (direction < minDistance && direction > 0) {
			return true;
		}
		return direction < 0;
	}


	public override void OnBeginDrag(PointerEventData eventData)
	{
		base.OnBeginDrag(eventData);
		startDragPos = eventData.position;
		isDrag = true;
	}

	public override void OnEndDrag(PointerEventData eventData)
	{
		base.OnEndDrag(eventData);
		endDragPos = eventData.position;
		isDrag = false;
	}
}
