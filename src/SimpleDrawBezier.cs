using UnityEngine;

public class SimpleDrawBezier : DrawBezier
{
    protected override void Start()
    {
        Init();

        // 初回にVertextCountを表示
        for (int i = 0; i < VertextCount; i++) {
            Draw();
        }
    }
}
