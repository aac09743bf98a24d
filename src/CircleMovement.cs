/*
 * Moves a circle along the BezierPoints found under its curve, spending duration seconds on each
 * segment between consecutive points, and only while GameCtl reports that the game is executing.
 * When it reaches the last point, it reports success to GameCtl under its transform instance ID,
 * plays the completion sound and stops for good. The points and the circle color arrive through
 * OnColorRecieve, which must come before Start because Init reads both.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CircleMovement : MonoBehaviour, ICircleMetaRecieveMessage
{
    private float duration = 2f;
    private float currentTime;
    private BezierPoint[] pList;
    private int currentIdx, lastIdx;
    private GameCtl gameCtl;
    private LineRenderer lineRenderer;
    private BaseCircleMeta meta;
    private bool IsForceStop;

    private void InitBezier()
    {
        currentTime = 0;
        // Example: four points give lastIdx 3, so the circle runs three segments of up to 2
        // seconds each, about 6 seconds in all. A single point makes it succeed on the first
        // executing frame.
        lastIdx = pList.Length - 1;
        currentIdx = 0;

        SetCircleSprite();
    }

    private void SetCircleSprite()
    {
        GetComponent<SpriteRenderer>().color = meta.color;
    }

    protected virtual void Start()
    {
        gameCtl = GameCtl.self;
        Init();
    }

    public void OnColorRecieve(GameObject curveObj, MetaHolder h)
    {
        pList = curveObj.GetComponentsInChildren<BezierPoint>();
        meta = h.CircleMeta;
    }

    private void Init()
    {
        InitBezier();
        // Needs at least one point; with an empty pList, this index fails.
        transform.position = pList[0].transform.position;
    }

    protected virtual void Update()
    {
        if (!gameCtl.IsExecuting) return;

        if (IsForceStop) return;

        if (currentIdx == lastIdx)
        {
            gameCtl.AddSuccess(transform.GetInstanceID());
            SEAction.Instance.Completed();
            IsForceStop = true;
            return;
        }

        // Zero-length segments are skipped at once without spending any time on them.
        if (IsEqualBezierPointPos(pList[currentIdx], pList[NextIdx]))
        {
            MoveToNextPoint();
            return;
        }

        var p = BezierCurve.GetPoint(pList[currentIdx], pList[NextIdx], currentTime / duration);
        transform.position = p;

        currentTime += Time.deltaTime;
        // The last frame of a segment lands just short of t = 1; the next segment then starts from
        // t = 0 at that segment's first point.
        if (currentTime > duration) MoveToNextPoint();
    }

    public static bool IsEqualBezierPointPos(BezierPoint a, BezierPoint b)
    {
        return a.position == b.position;
    }

    private int NextIdx
    {
        get
        {
            return (currentIdx == lastIdx) ? 0 : currentIdx + 1;
        }
    }

    private void IncIdx()
    {
        currentIdx++;
        if (currentIdx > lastIdx)
        {
            currentIdx = 0;
        }
    }

    private void MoveToNextPoint()
    {
        currentTime = 0f;
        IncIdx();
    }
}
