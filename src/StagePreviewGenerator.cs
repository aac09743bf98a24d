 /*
  * Builds the stage-select grid for the saved level, with one Cell per wave up to the page's
  * MaxWave. Cleared waves keep the cell's default look, and the first three uncleared waves in
  * wave order get a gray star; later uncleared waves are locked and disabled. For each
  * interactable cell with stage JSON, the stage and its circles are generated away from the grid
  * under a holder object and untagged. A frame later the holder is moved under the cell and scaled
  * to cell size.
  */
 using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// ステージセレクト画面や、
/// リトライ画面から遷移先として出る画面
/// </summary>
public class StagePreviewGenerator : MonoBehaviour
{
    [SerializeField]
    Canvas canvas;

    // GridLayoutがセットされている。
    // LayoutElementコンポーネントを調整することでグリッドのパネル間隔を調整可能。
    [SerializeField]
    GameObject Content;

    /// <summary>
    /// Loaded in Awake from Resources; every cell is cloned from it.
    /// </summary>
    GameObject CellPrefab;

    Sprite StarNotClear;

    [SerializeField]
    Text Title;

    [SerializeField]
    Text StarCount;

    /// <summary>
    /// Waves cleared at the saved level; its count is the star total shown.
    /// </summary>
    List<int> myClearWaves = new List<int>();

    /// <summary>
    /// Set in MoveShrinkParent, so the canvas keeps its inspector sortingOrder until the first
    /// preview is placed.
    /// </summary>
    int visibleSortingOrder = -1;

    // ★「未解放」を何個表示するか
    // （Waveの数が多いと、画面に入りきらないので）。
    int RemainingUnlockedStages = 3;

    void Awake()
    {
        CellPrefab = Resources.Load<GameObject>("Prefabs/StageSelect/Cell");

        StarNotClear = Resources.Load<Sprite>("Textures/star_not_clear");

        // Loaded in Awake so the list is ready before Start builds cells that read it.
        myClearWaves = LoadClearWaves();
    }

    void Start()
    {
        PageData pageData = LoadPageData();

        int level = StagePrefsUtil.GetStageInfo().Level;

        // Throws if the saved level is higher than the number of pages in PageData.
        Page page = pageData.GetPageAt(level);

        GenerateAllCells(level, page);

        // Example: waves 1, 2 and 5 cleared shows "3".
        StarCount.text = myClearWaves.Count.ToString();

        Title.text = string.Format("Level {0}", level);
    }

    List<int> LoadClearWaves()
    {
        ClearData clearData = null;

        clearData = ClearDataLoader.Load();
        // No clear data, or none for this level, gives an empty list, so every wave counts as
        // uncleared.
        if (clearData == null) {
            return new List<int>();
        }

        StageInfo stageInfo = StagePrefsUtil.GetStageInfo();
        ClearWaves targetClearWaves = clearData.GetClearWaves(stageInfo.Level);
        if (targetClearWaves == null) {
            return new List<int>();
        }

        return targetClearWaves.Waves;
    }

    PageData LoadPageData()
    {
        string path = "StageJsonData/PageData";

        TextAsset json = Resources.Load<TextAsset>(path);

        // json is null when the asset is missing, so that case throws here.
        return JsonMapper.ToObject<PageData>(json.ToString());
    }

    void ApplyClearOrUnlockedOrNot(GameObject cell, int wave)
    {
        // Cleared cells stay interactable and keep their star unchanged.
        if (myClearWaves.Contains(wave)) {
            // クリア済みはそのまま表示
            return;            
        }

        // 「クリアしていないけど取り敢えず解放してあるよ」ってステージ

        if (RemainingUnlockedStages > 0) {
            // Unlocked but uncleared: the star becomes the not-clear sprite tinted gray, and the
            // cell stays clickable.
            Image img = (cell.transform.Find("ImgStar")).GetComponent<Image>();
            img.sprite = StarNotClear;
            img.color = Color.gray;
            // Example: MaxWave 10 with waves 1 and 2 cleared unlocks 3, 4 and 5 and locks 6 to 10;
            // a cleared wave after that point still shows as cleared.
            RemainingUnlockedStages--;
        } else {
            // Locked: the button is disabled, the number and star are hidden, and the lock icon is
            // shown; GenerateCell checks this interactable flag to skip the preview.
            cell.GetComponent<Button>().interactable = false;
            cell.transform.Find("TxtWave").gameObject.SetActive(false);
            cell.transform.Find("ImgStar").gameObject.SetActive(false);
            cell.transform.Find("ImgLock").gameObject.SetActive(true);
        }
    }

    void GenerateAllCells(int level, Page page)
    {
        // Waves are numbered from 1, so MaxWave 10 makes waves 1 to 10 in order; that order
        // decides which uncleared waves are unlocked.
        for (int i = 0; i < page.MaxWave; i++) {
            StageInfo stageInfo = new StageInfo(level, i + 1);
            GenerateCell(stageInfo);
        }
    }

    void GenerateCell(StageInfo stageInfo)
    {
        // Cellインスタンス(プレハブ変形含)
        GameObject cell = InstantiateCell(stageInfo); 

        // 解放済み以外は、ヒモを表示する必要がない
        if (cell.GetComponent<Button>().interactable == false) {
            return;
        }
        // jsonがなくてもヒモを表示する必要がない
        if (!StageJsonLoader.Exists(stageInfo)) {
            return;
        }
        // CellじゃないところでGenerateして、Cellの傍にMoveしよう。
        GameObject parentG = InstantiateParentG(); // 親G
        // SetParents must run right after this generation, before the next cell generates, because
        // it gathers every object that still carries the circle tags.
        GenerateBezier(stageInfo, parentG); // ベジエ紙とそれに沿ったヒモ
        SetParents(parentG); // ベジエ紙とヒモの親をParentGに

        // 【重要】CellをActiveにして初めてCellからのSetParentがうまくいくから注意
        StartCoroutine(MoveShrinkParent(cell, parentG));// 縮小化
    }

    GameObject InstantiateCell(StageInfo stageInfo)
    {
        // The Cell prefab must hold StageClick, a Text, a Button and children named ImgStar,
        // TxtWave and ImgLock.
        GameObject cell = Instantiate(CellPrefab) as GameObject;

        // Cellをクリックしたら適切なWaveに飛ぶため
        cell.GetComponent<StageClick>().Wave = stageInfo.Wave;

        // Cellの表示名
        cell.GetComponentInChildren<Text>().text = stageInfo.Wave.ToString();

        // クリアしているか、解放済みか否かで異なる要素
        ApplyClearOrUnlockedOrNot(cell, stageInfo.Wave);

        // worldPositionStays false keeps the prefab's local layout under the grid Content.
        cell.transform.SetParent(Content.transform, false);

        return cell;
    }

    GameObject InstantiateParentG()
    {
        // A new GameObject with no parent sits at the scene root, outside the grid layout.
        GameObject parentG = new GameObject();
        parentG.name = "ParentGForPreview";

        return parentG;
    }

    /// <summary>
    /// ベジエ紙とそれに合わせたヒモ
    /// </summary>
    void GenerateBezier(StageInfo stageInfo, GameObject parentG)
    {
        // Holder for both generators; it is parented under parentG without changing its local
        // transform.
        GameObject go = new GameObject();
        go.name = "stage_and_circleG";
        go.transform.SetParent(parentG.transform, false);

        // AddComponent runs Awake at once, so this must come before SimpleStageGenerator, whose
        // Awake looks it up.
        go.AddComponent<SimpleCircleGenerator>();
        SimpleStageGenerator stageGen = go.AddComponent<SimpleStageGenerator>();
        stageGen.Generate(stageInfo);
    }

    void SetParents(GameObject parentG)
    {
        // Finds tagged objects across the whole scene, so this relies on earlier previews having
        // already been untagged.
        GameObject[] circleSimpleGos = GameObject.FindGameObjectsWithTag(TagName.CircleSimple);
        foreach (GameObject o in circleSimpleGos) {
            // worldPositionStays false keeps their local transform values under parentG.
            o.transform.SetParent(parentG.transform, false);
            o.tag = TagName.Untagged; // 親を変えたら、次回以降の他のベジエ紙やヒモが干渉しないようにタグを消す
        }
        GameObject[] circleDirectionGos = GameObject.FindGameObjectsWithTag(TagName.CircleDirection);
        foreach (GameObject o in circleDirectionGos) {
            o.transform.SetParent(parentG.transform, false);
            o.tag = TagName.Untagged; // 親を変えたら、次回以降の他のベジエ紙やヒモが干渉しないようにタグを消す
        }
    }

    /// <summary>
    /// The scale divides by the lossy scale after reparenting. Example: local 1 under a cell chain
    /// with lossy 0.5 becomes 1 / 0.5 × 0.45 = 0.9, which gives a world scale of 0.45. z is forced
    /// to 1.
    /// </summary>
    IEnumerator MoveShrinkParent(GameObject cell, GameObject parentG)
    {
        // Defers reparenting and scaling by one frame after the cell was created.
        yield return null;

        // ■Cell下にParentGを移動(ヒモが見えるように)
        parentG.transform.SetParent(cell.transform, false);

        // ■親Gの縮小化
        // localScaleは親子関係を変えると変ってしまうので
        // 元の値をキープしておく
        Vector3 orgLocalScale = parentG.transform.localScale;
        // lossyScaleは親子関係を変えると変らない。
        Vector3 orgLossyScale = parentG.transform.lossyScale;
        // lossyScaleで割ることで本来のScaleに戻し、
        // セルの大きさに合わせて縮小する
        parentG.transform.localScale = new Vector3(orgLocalScale.x / orgLossyScale.x * SetupGrid.scaleValue, orgLocalScale.y / orgLossyScale.y * SetupGrid.scaleValue, 1);

        // ■表示（スゴい勢いで移動するベジエとかが映りこむのを防ぐため）
        canvas.sortingOrder = visibleSortingOrder;
    }
}
