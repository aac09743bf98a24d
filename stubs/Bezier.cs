// Working replacement of the Bezier curve editor asset (BezierCurve, BezierPoint), written from the
// game's callers: a curve holds its points as child objects, and a segment is the cubic from one
// point through its second handle and the next point's first handle to the next point.
using UnityEngine;

public class BezierCurve : MonoBehaviour
{
    public BezierPoint AddPointAt(Vector3 position, Vector3 eulerAngles, Vector3 localScale)
    {
        var go = new GameObject("BezierPoint");
        go.transform.SetParent(transform);
        go.transform.position = position;
        go.transform.localScale = localScale;
        var point = go.AddComponent<BezierPoint>();
        point.eulerAngles = eulerAngles;
        return point;
    }

    public static Vector3 GetPoint(BezierPoint p1, BezierPoint p2, float t)
    {
        var u = 1 - t;
        return p1.position * (u * u * u) + p1.globalHandle2 * (3 * u * u * t) + p2.globalHandle1 * (3 * u * t * t) + p2.position * (t * t * t);
    }
}

public class BezierPoint : MonoBehaviour
{
    public enum HandleStyle
    {
        Connected,
        Broken,
        None,
    }

    public HandleStyle handleStyle;
    // Offsets from the point, before its turn and scale.
    public Vector3 handle1;
    public Vector3 handle2;
    internal Vector3 eulerAngles;

    public Vector3 position {
        get { return transform.position; }
    }

    internal Vector3 globalHandle1 { get { return position + Turn(Vector3.Scale(transform.lossyScale, handle1)); } }
    internal Vector3 globalHandle2 { get { return position + Turn(Vector3.Scale(transform.lossyScale, handle2)); } }

    // Unity's order: about z, then x, then y.
    Vector3 Turn(Vector3 v)
    {
        Rotate(ref v.x, ref v.y, eulerAngles.z);
        Rotate(ref v.y, ref v.z, eulerAngles.x);
        Rotate(ref v.z, ref v.x, eulerAngles.y);
        return v;
    }

    static void Rotate(ref float a, ref float b, float degrees)
    {
        var r = degrees * System.Math.PI / 180;
        float cos = (float)System.Math.Cos(r), sin = (float)System.Math.Sin(r), a0 = a;
        a = a0 * cos - b * sin;
        b = a0 * sin + b * cos;
    }
}
