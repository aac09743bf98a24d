/*
 * Circle generator variant that gives its base class the prefab name "circle_simple".
 */
using UnityEngine;

public class SimpleCircleGenerator : CircleGenerator
{
    protected override string CirclePrefabName {
        get {
            return "circle_simple";
        }
    }
}
