/*
 * Saves and loads objects as UTF-8 JSON files. Clear data is stored in cleardata.json, in
 * storage/Stages under the app's persistent data folder.
 */
using LitJson;
using System.IO;
using System.Text;
using UnityEngine;

public class JsonDB
{
    private static readonly string storageDirPath = string.Format("{0}/storage/Stages", Application.persistentDataPath);

    /// <summary>
    /// データを保存
    /// </summary>
    /// <typeparam name="T">データ型</typeparam>
    /// <param name="path">ファイルパス</param>
    /// <param name="data">データのオブジェクト</param>
    public static void Write<T>(string path, T data) where T : class
    {
        // 指定PATHのそのディレクトリが存在しなかったら
        var dirPath = Path.GetDirectoryName(path);
        // Creates the folder, including any missing parent folders, before the first write.
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
        // This resolves to the project's global JsonMapper wrapper, not LitJson's, so the
        // wrapper's float converters are registered before serializing.
        string text = JsonMapper.ToJson(data);
        // Replaces any existing file completely.
        File.WriteAllText(path, text, Encoding.UTF8);
    }

    /// <summary>
    /// ファイルを読み出し
    /// ファイルが存在しない場合はnullを返す
    /// </summary>
    /// <typeparam name="T">データ型</typeparam>
    /// <param name="path">ファイルバス</param>
    /// <returns>データオブジェクト</returns>
    public static T Read<T>(string path) where T : class
    {
        if (!File.Exists(path))
        {
            return null;
        }
        string text = File.ReadAllText(path, Encoding.UTF8);
        return JsonMapper.ToObject<T>(text);
    }

    public static string GetDataPath()
    {
        return string.Format("{0}/cleardata.json", storageDirPath);
    }
}
