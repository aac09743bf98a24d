/*
 * Trail with alpha 1 that draws at its own position every frame, under the object name
 * BezierLineRenderer.
 */
using UnityEngine;

public class TrailBezier : BaseTrail
{
    protected override void SetAlpha()
    {
        alpha = 1f;
    }

    protected override string gameObjectName {
        get {
            return "BezierLineRenderer";
        }
    }

    void Update()
    {
        Draw(transform.position);
    }
}
