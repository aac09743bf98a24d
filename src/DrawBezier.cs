/*
 * Draws a curve through a chain of BezierPoint children one vertex at a time and moves a
 * CircleDirection marker along its tip. OnColorRecieve must supply pList and the marker colour
 * before Start, because Init reads pList.Length to size the line. After that, Draw runs every 0.01
 * s through InvokeRepeating; each call adds at most one vertex, walking each segment in
 * PerVertexCount steps. Segments whose two points share a position are skipped through skipIdx.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using SuperExtension;

[RequireComponent(typeof(LineRenderer))]
public class DrawBezier : MonoBehaviour, ICircleMetaRecieveMessage
{
	private int PerVertexCount = 50;
	private BezierPoint[] pList;
	private int LastIdx;
	private LineRenderer lineRenderer;
	protected int VertexCount;
	private GameObject CircleDirectionPrefab;
	private GameObject CircleDirection;

	private void InitBezier()
	{
		LastIdx = pList.Length - 1;
		// For example, 4 points give LastIdx 3 segments and VertexCount 50 * 3 = 150.
		VertexCount = PerVertexCount * LastIdx;
		i = 0;
	}

	private void Awake()
	{
		CircleDirectionPrefab = Resources.Load<GameObject>("Prefabs/CircleDirection");
		InstantiateCircleDirection();
	}

	protected virtual void Start()
	{
		Init();
		InvokeRepeating("Draw", 0.0f, 0.01f);
	}

	protected void Init()
	{
		InitBezier();
		SetupLineRenderer();
	}
		
	private void InstantiateCircleDirection()
	{
		CircleDirection = Instantiate(CircleDirectionPrefab, transform.position, Quaternion.identity) as GameObject;
	}

	public void OnColorRecieve(GameObject curveObj, MetaHolder h)
	{
		pList = curveObj.GetComponentsInChildren<BezierPoint>();
		CircleDirection.GetComponent<SpriteRenderer>().color = h.CircleMeta.color;
	}

	private void SetupLineRenderer()
	{
		lineRenderer = gameObject.GetComponent<LineRenderer>();
		SetLineColor();
	}

	private void SetLineColor()
	{
		Color lineColor;
		ColorUtility.TryParseHtmlString("#90adb1FF", out lineColor);
		lineRenderer.SetColors(lineColor, lineColor);
	}

	private int i;
	private int skipIdx;
	protected void Draw()
	{
		// unitIdx picks the segment: vertex i belongs to segment i / 50, shifted past any skipped
		// segments. The limit shrinks by 50 per skipped segment, so with 4 points and segment 1
		// skipped, drawing stops at i = 100 after segments 0 and 2.
		var unitIdx = i / PerVertexCount;
		unitIdx += skipIdx;
		if (i >= VertexCount - PerVertexCount * skipIdx) {
			return;
		}
		var p0 = pList[unitIdx];
		var p1 = pList[unitIdx + 1];

		// A zero-length segment adds no vertex; later calls index one segment further, and the
		// marker is parked on its start point.
		if (CircleMovement.IsEqualBezierPointPos(p0, p1)) {
			skipIdx++;
			var position = BezierCurve.GetPoint(p0, p1, 0.0f);
			SetCircleDirectionPos(position);
			return;
		}

		lineRenderer.SetVertexCount(i + 1);
		// t runs 0, 0.02 … 0.98 within a segment; t = 1 is never drawn because the next segment
		// starts at that point.
		var t = (i % PerVertexCount) / (float)PerVertexCount;

		var currentPoint = BezierCurve.GetPoint(p0, p1, t);
		lineRenderer.SetPosition(i, currentPoint);
		i++;

		SetCircleDirectionPos(currentPoint);
	}

	private void SetCircleDirectionPos(Vector3 currentPoint)
	{
		currentPoint.z = -1;
		CircleDirection.transform.position = currentPoint;
	}
}
