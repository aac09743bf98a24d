/*
 * Spawns one circle prefab for each curve object passed to Exec and gives each circle its curve
 * and a matching pair of circle and trail color sets. The colors cycle through four sets in list
 * order, starting from a random offset, so neighboring curves get different colors while the first
 * color changes from call to call. The curve and colors reach the circle's components through the
 * ICircleMetaRecieveMessage event, sent right after each circle is created.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class CircleGenerator : MonoBehaviour
{
    private static readonly int CYCLE_NUM = 4;

    private GameObject circlePrefab;
    private List<GameObject> circleObjs;
    private List<GameObject> curveObjs;
    private int randNum;

    protected virtual string CirclePrefabName { get { return "circle"; } }

    void Awake()
    {
        circlePrefab = Resources.Load("Prefabs/" + CirclePrefabName) as GameObject;
    }

    public void Exec(List<GameObject> curveObjs)
    {
        this.curveObjs = curveObjs;
        circleObjs = new List<GameObject>();
        // Random.Range with int arguments excludes the upper bound, so randNum is 0 to 99.
        randNum = Random.Range(0, 100);
        InstantiateCircles();
    }

    private void InstantiateCircles()
    {
        int i = 0;
        foreach (var curveObj in curveObjs)
        {
            var initial_pos = Vector3.zero;
            // Spawned at the origin; CircleMovement moves it onto the first curve point in its own
            // Start.
            var circleObj = Instantiate(circlePrefab, initial_pos, Quaternion.identity) as GameObject;
            var h = GetMetaHolder(i);
            SendCurveRef(circleObj, curveObj, h);
            circleObjs.Add(circleObj);
            i++;
        }
    }

    private MetaHolder GetMetaHolder(int i)
    {
        // i and randNum are non-negative, so colorIdx stays in 0..3 and the default branch is never
        // taken.
        var colorIdx = (i + randNum) % CYCLE_NUM;

        var meta = new MetaHolder();

        // Example: with randNum 42, i = 0, 1, 2 give colorIdx 2, 3, 0, which are red, yellow and
        // blue.
        switch (colorIdx)
        {
            case 0:
                meta.CircleMeta = new BlueCircleMeta();
                meta.TrailBezierMeta = new BlueTrailBezierMeta();
                break;
            case 1:
                meta.CircleMeta = new GreenCircleMeta();
                meta.TrailBezierMeta = new GreenTrailBezierMeta();
                break;
            case 2:
                meta.CircleMeta = new RedCircleMeta();
                meta.TrailBezierMeta = new RedTrailBezierMeta();
                break;
            case 3:
                meta.CircleMeta = new YellowCircleMeta();
                meta.TrailBezierMeta = new YellowTrailBezierMeta();
                break;
            default:
                meta.CircleMeta = new BlueCircleMeta();
                meta.TrailBezierMeta = new BlueTrailBezierMeta();
                break;
        }

        return meta;
    }

    private void SendCurveRef(GameObject circleObj, GameObject curveObj, MetaHolder h)
    {
        // ExecuteEvents.Execute invokes this on every component of circleObj that implements the
        // interface, so each of them receives the same curve and holder.
        ExecuteEvents.Execute<ICircleMetaRecieveMessage>(
            target: circleObj,
            eventData: null,
            functor: (recieveTarget, y) => recieveTarget.OnColorRecieve(curveObj, h)
        );
    }
}
