/*
 * JSON-mapped stage layout: a list of bezier curves, each with a transform and a list of points
 * holding a handle style and two handles. MyVector is a plain x/y/z holder for LitJson, converted
 * to and from Vector3.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// ベジエ平面(紙)情報
/// </summary>
public class StageData
{
    public List<BezierCurveInfo> bezierCurves;
}

// --------------------------
// ラインデータ
// --------------------------
public class BezierCurveInfo
{
    public MyVector position;

    public MyVector eulerAngles;

    public MyVector localScale;

    public List<BezierPointInfo> bezierPoints;
}

public class BezierPointInfo
{
    public BezierPoint.HandleStyle handleStyle;

    public MyVector position;

    public MyVector handle1;

    public MyVector handle2;
}

// --------------------------
// Vector3情報
// --------------------------
public class MyVector
{
    public float x;
    public float y;
    public float z;

    /// <summary>
    /// Parameterless constructor so the JSON mapper can create instances.
    /// </summary>
    public MyVector()
    {
    }

    public MyVector(Vector3 v)
    {
        x = v.x;
        y = v.y;
        z = v.z;
    }

    public Vector3 To()
    {
        Vector3 answer = new Vector3(x, y, z);
        return answer;
    }
}
