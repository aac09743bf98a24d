/// <summary>
/// Updates saved clear data by reading the whole file, or starting empty if there is no file,
/// adding the stage's level and wave, and writing everything back. ReadClearData returns null while
/// nothing has been saved.
/// </summary>
public class JsonDao
{
    public static void WriteClearData(StageInfo stageInfo)
    {
        var dataPath = JsonDB.GetDataPath();

        var data = ReadClearData();
        if (data == null) data = new ClearData();
        data.AddClearData(stageInfo);

        JsonDB.Write(dataPath, data);
    }

    public static ClearData ReadClearData()
    {
        var dataPath = JsonDB.GetDataPath();
        var clearData = JsonDB.Read<ClearData>(dataPath);
        return clearData;
    }
}
