/*
 * Mutable level and wave pair that identifies a stage.
 */
using UnityEngine;

public class StageInfo
{
    public StageInfo(int Level, int Wave)
    {
        this.Level = Level;
        this.Wave = Wave;
    }

    public int Level { get; set; }
    public int Wave { get; set; }
}
