/*
 * Reads clear data through JsonDao, logging any exception and returning null instead of throwing.
 */
using UnityEngine;

public class ClearDataLoader
{
    public static ClearData Load()
    {
        ClearData clearData = null;
        try {
            clearData = JsonDao.ReadClearData();
        } catch (System.Exception ex) {
            Debug.Log(ex.ToString());
        }

        return clearData;
    }
}
