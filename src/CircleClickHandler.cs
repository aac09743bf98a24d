/*
 * Tracks whether the pointer is pressing this circle. A press plays the hold sound and sets the
 * scale to 1. Leaving or releasing restores the original scale and tells GameCtl which hand was
 * released, by transform instance ID.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CircleClickHandler : MonoBehaviour, IPointerExitHandler, IPointerUpHandler, IPointerDownHandler
{
    public bool isOnCircle { get; private set; }

    private Vector3 orgLocalScale;
    private GameCtl gameCtl;

    void Awake()
    {
        gameCtl = GameCtl.self;
        orgLocalScale = transform.localScale;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Because of the flag check, an exit followed by an up reports only one release per press.
        if (isOnCircle)
        {
            EndOnCircle();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (isOnCircle)
        {
            EndOnCircle();
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        InitOnCircle();
    }

    void InitOnCircle()
    {
        SEAction.Instance.Hold();
        isOnCircle = true;
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    void EndOnCircle()
    {
        isOnCircle = false;
        transform.localScale = orgLocalScale;
        gameCtl.ReleasedHand(transform.GetInstanceID());
    }
}
