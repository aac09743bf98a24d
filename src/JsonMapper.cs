/*
 * Wraps LitJson's mapper. Its static constructor registers float conversions once, before any of
 * its methods first run.
 */
using LitJson;
using System;

/// <summary>
/// JSON文字列-DataClass相互変換クラス
/// </summary>
public class JsonMapper
{
    /// <summary>
    /// The registrations go into LitJson's global tables, so they also apply to direct
    /// LitJson.JsonMapper calls made after this class is first used.
    /// </summary>
    static JsonMapper()
    {
        // Float -> Decimal 変換機能追加
        LitJson.JsonMapper.RegisterExporter<float>((obj, writer) => writer.Write(Convert.ToDecimal(obj)));

        // JSONファイルから読みだす型ごとに、変換用のクラスメソッドを登録
        LitJson.JsonMapper.RegisterImporter<Decimal, float>((Decimal input) => Convert.ToSingle(input));
        // LitJson reads non-integer numbers as double, so this converts them to float for float
        // fields.
        LitJson.JsonMapper.RegisterImporter<Double, float>(input => (float)Convert.ToDouble(input));
    }

    /// <summary>
    /// 文字列をオブジェクトに変換する
    /// </summary>
    public static T ToObject<T>(string json)
    {
        return LitJson.JsonMapper.ToObject<T>(json);
    }

    /// <summary>
    /// オブジェクトをJsonに変換する
    /// </summary>
    public static string ToJson(object obj)
    {
        return LitJson.JsonMapper.ToJson(obj);
    }

    public static void ToJson(object obj, JsonWriter writer)
    {
        LitJson.JsonMapper.ToJson(obj, writer);
    }
}
