/*
 * Initializes the drawer, then calls Draw VertexCount times once at start, instead of running the
 * base Start.
 */
using UnityEngine;

public class SimpleDrawBezier : DrawBezier
{
    protected override void Start()
    {
        Init();

        // 初回にVertexCountを表示
        for (int i = 0; i < VertexCount; i++) {
            Draw();
        }
    }
}
