/*
 * Loads stage JSON from Resources at StageJsonData/Stages/{level}-{wave} and maps it to StageData.
 * A single-entry cache keeps the last path and TextAsset. Both Exists and Read fill it, so calling
 * Exists and then Read for the same stage loads the asset only once.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class StageJsonLoader
{
    public class StageJsonCacheOnce
    {
        public string Path { get; set; }
        public TextAsset Json { get; set; }
    }

    static StageJsonCacheOnce cacheOnce = new StageJsonCacheOnce();

    static readonly string stageJsonDataPathFormat = "StageJsonData/Stages/{0}-{1}";

    static string GetStageJsonDataPath(StageInfo stageInfo)
    {
        return string.Format(stageJsonDataPathFormat, stageInfo.Level, stageInfo.Wave);
    }

    public static StageData Read(StageInfo stageInfo)
    {
        string path = GetStageJsonDataPath(stageInfo);

        TextAsset json = null;
        // Path starts out null and never equals a formatted path, so the first call always loads.
        if (path == cacheOnce.Path) {
            json = cacheOnce.Json;
        } else {
            json = Resources.Load(path) as TextAsset;
            cacheOnce.Path = path;
            cacheOnce.Json = json;
        }

        // A missing asset leaves json null and throws here; StagePreviewGenerator calls Exists
        // before it generates.
        string jsonDataStr = json.text;

        return JsonMapper.ToObject<StageData>(jsonDataStr);
    }

    public static bool Exists(StageInfo stageInfo)
    {
        string path = GetStageJsonDataPath(stageInfo);

        TextAsset json = Resources.Load(path) as TextAsset;
        if (json == null) {
            return false;
        }

        // A missing asset returns above without touching the cache, so the previous entry stays.
        cacheOnce.Path = path;
        cacheOnce.Json = json;
        
        return true;
    }
}
