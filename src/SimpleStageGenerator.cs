/*
 * Stage generator that binds its circle generator to the SimpleCircleGenerator on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.Assertions;

public class SimpleStageGenerator : StageGenerator
{
    protected override void Awake()
    {
        circleGen = GetComponent<SimpleCircleGenerator>();
    }
}
