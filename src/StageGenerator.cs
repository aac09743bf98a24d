/*
 * Builds a stage from its JSON. Generate loads StageData for the given level and wave and creates
 * one GameObject with a BezierCurve for each curve entry. It then passes that list to the circle
 * generator. Subclasses override Awake to bind a specific generator, and Awake must run before
 * Generate.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;
using UnityEngine.Assertions;

public class StageGenerator : MonoBehaviour
{
    StageData stageData;
    List<GameObject> curveObjs;

    protected CircleGenerator circleGen;

    protected virtual void Awake()
    {
        circleGen = GetComponent<CircleGenerator>();
    }

    public void Generate(StageInfo stageInfo)
    {
        stageData = StageJsonLoader.Read(stageInfo);

        InstantiateBeziers();

        circleGen.Exec(curveObjs);
    }

    void InstantiateBeziers()
    {
        // Rebuilt on each Generate, so the list holds only the curves from the latest call.
        curveObjs = new List<GameObject>();

        foreach (BezierCurveInfo bezierCurveInfo in stageData.bezierCurves) {
            InstantiateBezier(bezierCurveInfo);
        }
    }

    void InstantiateBezier(BezierCurveInfo bezierCurveInfo)
    {
        // ベジエ曲線をセットアップ
        GameObject curveObj = new GameObject("BezierCurve");
        curveObjs.Add(curveObj);
        BezierCurve bezierCurve = curveObj.AddComponent<BezierCurve>();
        // Only position goes on the GameObject; the curve's rotation and scale are passed to every
        // AddPointAt call instead.
        curveObj.transform.position = bezierCurveInfo.position.To();

        foreach (BezierPointInfo bezierPointInfo in bezierCurveInfo.bezierPoints) {
            BezierPoint bezierPoint = bezierCurve.AddPointAt(bezierPointInfo.position.To(), bezierCurveInfo.eulerAngles.To(), bezierCurveInfo.localScale.To());
            bezierPoint.handleStyle = bezierPointInfo.handleStyle;
            bezierPoint.handle1 = bezierPointInfo.handle1.To();
            bezierPoint.handle2 = bezierPointInfo.handle2.To();
        }
    }
}
