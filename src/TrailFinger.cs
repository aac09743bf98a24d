/*
 * Finger-drawn trail with alpha 0. A pointer press records the start point, and begin-drag and
 * drag events draw to the pointer's world position only while enabled. Success and begin notices
 * enable drawing and failure notices disable it; each override then passes on to BaseTrail.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class TrailFinger : BaseTrail, IPointerDownHandler, IDragHandler, IBeginDragHandler
{
    /// <summary>
    /// False until a success or begin notice arrives, so drags before then draw nothing.
    /// </summary>
    bool myEnabled;

    protected override void SetAlpha()
    {
        alpha = 0f;
    }

    protected override string gameObjectName {
        get {
            return "FingerLineRenderer";
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Recorded even while drawing is disabled, so the first drag after enabling starts from
        // the latest press.
        Vector3 fingerPos = Camera.main.ScreenToWorldPoint(eventData.position);
        // Flattened to z 0 so every point lies in the 2D plane, whatever the camera's depth.
        fingerPos.z = 0f;

        // Translate利用のベジエ曲線では
        // Dragで取得するよりPointerDownで取得する方が
        // 精度が高く、動作がスムーズに見える。
        UpdateLastPos(fingerPos);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        DrawIfOK(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        DrawIfOK(eventData);
    }

    void DrawIfOK(PointerEventData eventData)
    {
        if (myEnabled == false) {
            return;
        }

        Vector3 fingerPos = Camera.main.ScreenToWorldPoint(eventData.position);
        fingerPos.z = 0f;

        Draw(fingerPos);
    }

    public override void OnSuccessedRecieve()
    {
        myEnabled = true;

        base.OnSuccessedRecieve();
    }

    public override void OnHasBegunRecieve()
    {
        myEnabled = true;

        base.OnHasBegunRecieve();
    }

    public override void OnFailedRecieve(Dictionary<int, bool> successes)
    {
        myEnabled = false;

        base.OnFailedRecieve(successes);
    }
}
