// Plays the game's scenes through the example's host, as typed touches; the engine's state is
// shared, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    static readonly StringWriter output = new StringWriter();

    static Play()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
        Environment.SetEnvironmentVariable("LANG", "C.UTF-8");
        Scenes.Register();
        Console.SetOut(output);
    }

    /// <summary>
    /// The data a player has who cleared these waves of the level and chose the stage; sound on.
    /// </summary>
    public static void Data(int level, int wave, params int[] clearedWaves)
    {
        if (File.Exists(JsonDB.GetDataPath())) {
            File.Delete(JsonDB.GetDataPath());
        }
        foreach (var cleared in clearedWaves) {
            JsonDao.WriteClearData(new StageInfo(level, cleared));
        }
        StagePrefsUtil.SaveSelectedStage(new StageInfo(level, wave));
        SoundPrefsUtil.SaveIsOn(true);
    }

    public static string Start(string scene)
    {
        Output();
        Engine.Start(scene);
        return Output();
    }

    /// <summary>
    /// Runs the example's commands and returns what they printed.
    /// </summary>
    public static string Do(params string[] commands)
    {
        Array.ForEach(commands, Program.Run);
        return Output();
    }

    public static string Output()
    {
        var printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static GameObject[] All(string name)
    {
        return Engine.Live().Where(g => g.name == name).ToArray();
    }

    public static T Get<T>(string name)
    {
        return All(name)[0].GetComponent<T>();
    }
}
