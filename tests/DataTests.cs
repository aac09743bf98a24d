/*
 * Checks the saved clear records, the handling of a damaged data file and the building of one
 * stage from its JSON file. Each test first calls Play.Data, which deletes the data file and
 * writes the given clears, so no test sees another's records. Records are read back through
 * ClearDataLoader.Load.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void ClearsAreKeptPerLevelOnceAndInOrder()
    {
        Play.Data(1, 1, 3, 1, 3);
        // A clear for level 2 is written after the others; it gets its own list, and level 3,
        // never written, reads as null rather than as an empty list.
        JsonDao.WriteClearData(new StageInfo(2, 1));

        var data = ClearDataLoader.Load();

        Assert.Equal(new[] { 1, 3 }, data.GetClearWaves(1).Waves);
        Assert.Equal(new[] { 1 }, data.GetClearWaves(2).Waves);
        Assert.Null(data.GetClearWaves(3));
    }

    [Fact]
    public void DamagedClearDataReadsAsNoDataAndIsLogged()
    {
        Play.Data(1, 1, 1);
        // Truncates the file mid-object after valid data was written, so Load must parse broken
        // JSON.
        File.WriteAllText(JsonDB.GetDataPath(), "{\"Data\":[{\"Level\":");
        Play.Output();

        Assert.Null(ClearDataLoader.Load());
        Assert.Contains("Exception", Play.Output());
    }

    [Fact]
    public void Stage12IsBuiltAsItsFileSays()
    {
        Play.Data(1, 1);
        Play.Start("Home");
        var game = new GameObject("Game");
        game.AddComponent<CircleGenerator>();
        game.AddComponent<StageGenerator>().Generate(new StageInfo(1, 2));

        var path = Path.Combine(AppContext.BaseDirectory, "Resources/StageJsonData/Stages/1-2.json");
        // The expected curves are read from the stage file copied next to the test binaries and
        // are compared with the scene's curves by position in order.
        var file = JsonDocument.Parse(File.ReadAllText(path)).RootElement.GetProperty("bezierCurves").EnumerateArray().ToArray();
        var curves = Play.All("BezierCurve");
        Assert.Equal(2, curves.Length);
        for (int c = 0; c < curves.Length; c++) {
            var expected = file[c].GetProperty("bezierPoints").EnumerateArray().ToArray();
            var points = curves[c].GetComponentsInChildren<BezierPoint>();
            Assert.Equal(expected.Length, points.Length);
            for (int p = 0; p < points.Length; p++) {
                Assert.Equal(expected[p].GetProperty("handleStyle").GetInt32(), (int)points[p].handleStyle);
                Assert.Equal(Vector(expected[p], "position"), points[p].position.ToString());
                Assert.Equal(Vector(expected[p], "handle1"), points[p].handle1.ToString());
                Assert.Equal(Vector(expected[p], "handle2"), points[p].handle2.ToString());
            }
        }
    }

    /// <summary>
    /// Builds a Vector3 from the JSON x, y and z and formats it with Vector3.ToString, like the
    /// component side, so both sides go through the same formatting and rounding.
    /// </summary>
    static string Vector(JsonElement point, string name)
    {
        var v = point.GetProperty(name);
        return new Vector3(v.GetProperty("x").GetSingle(), v.GetProperty("y").GetSingle(), v.GetProperty("z").GetSingle()).ToString();
    }
}
