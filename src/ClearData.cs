/*
 * Holds the cleared waves grouped by level. Entries added through AddClearData keep at most one
 * ClearWaves per level.
 */
using System.Collections.Generic;
using System.Linq;

public class ClearData
{
    private List<ClearWaves> data = new List<ClearWaves>();
    public List<ClearWaves> Data
    {
        get { return data; }
        set { data = value; }
    }

    public ClearWaves GetClearWaves(int level)
    {
        // Returns null when the level has no entry.
        return Data.Where(r => r.Level == level).FirstOrDefault();
    }

    public void AddClearData(StageInfo stageInfo)
    {
        // 該当Levelのデータが無い場合
        var d = GetClearWaves(stageInfo.Level);
        if (d == null)
        {
            d = new ClearWaves(stageInfo.Level);
            Data.Add(d);
        }

        d.AddWave(stageInfo.Wave);
    }
}
