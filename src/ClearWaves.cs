/*
 * Keeps, for one level, a sorted list of cleared wave numbers with no duplicates.
 */
using System.Collections.Generic;

public class ClearWaves
{
    private List<int> waves = new List<int>();

    /// <summary>
    /// The parameterless constructor lets LitJson create instances when it reads saved data.
    /// </summary>
    public ClearWaves()
    {
    }

    public ClearWaves(int level)
    {
        Level = level;
    }

    public int Level { get; set; }

    /// <summary>
    /// クリアしたwaveのリスト
    /// </summary>
    public List<int> Waves
    {
        get { return waves; }
        set { waves = value; }
    }

    public void AddWave(int wave)
    {
        // Example: [1, 3] plus 2 becomes [1, 2, 3]; adding 3 again changes nothing.
        if (Waves.Contains(wave)) return;
        Waves.Add(wave);
        Waves.Sort();
    }
}
