/*
 * Sizes a GridLayoutGroup from the canvas size when it starts. Cells take 45% of the canvas width
 * and height, each side gets 3% of the width as padding, and horizontal spacing is 4% of the
 * width. StagePreviewGenerator reuses scaleValue to shrink previews to cell size.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetupGrid : MonoBehaviour
{
    RectTransform canvasRt;
    GridLayoutGroup grid;

    public static readonly float scaleValue = 0.45f;
    static readonly float paddingScale = 0.03f;
    static readonly float spacingScale = 0.02f;

    public float ScreenW { get; private set; }
    public float ScreenH { get; private set; }

    void Start()
    {
        setupRefs();

        SetupScreenSize();

        SetupGridParams();
    }

    void setupRefs()
    {
        // Uses whichever Canvas FindObjectOfType returns, and reads its sizeDelta as the screen
        // size.
        canvasRt = FindObjectOfType<Canvas>().GetComponent<RectTransform>();
        grid = GetComponent<GridLayoutGroup>();
    }

    void SetupScreenSize()
    {
        ScreenW = canvasRt.sizeDelta.x;
        ScreenH = canvasRt.sizeDelta.y;
    }

    void SetupGridParams()
    {
        SetupGridSize();
        SetupPadding();
        SetupSpacing();
    }

    void SetupGridSize()
    {
        // Example: a 1000×1600 canvas gives 450×720 cells, and 30 + 450 + 40 + 450 + 30 = 1000, so
        // exactly two cells fit per row.
        float cellSizeWidth = ScreenW * scaleValue;
        float cellSizeHeight = ScreenH * scaleValue;
        grid.cellSize = new Vector2(cellSizeWidth, cellSizeHeight);
    }

    void SetupPadding()
    {
        // 余白の比率が変わると、一行あたりの個数が変わらないとおかしい。
        float paddingLR = ScreenW * paddingScale;
        // The cast truncates: 1000 × 0.03 = 30, but 1010 × 0.03 = 30.3 also becomes 30.
        grid.padding.left = (int)paddingLR;
        grid.padding.right = (int)paddingLR;
    }

    void SetupSpacing()
    {
        // 余白の比率が変わると、一行あたりの個数が変わらないとおかしい。
        float dis = ScreenW * spacingScale * 2;
        // Vector2 is a struct, so it is copied, changed and written back; only x changes and the
        // vertical spacing keeps its inspector value.
        Vector2 spacing = grid.spacing;
        spacing.x = dis;
        grid.spacing = spacing;
    }

    void Update()
    {
    }
}
