/*
 * Loads the ENEMIES TSV data on start and reads the id field of the row at index 1.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;

public class DataTest : MonoBehaviour
{
    TSVData data;
	void Start()
	{
        data = MIVEFEN.GoogleDriveAccess.Internal.MonoSingleton<TSVManager>.Instance.LoadTSV("ENEMIES");
        TSVData.Row row = data[1];
        string id = row["id"];
    }

	void Update()
	{

	}
}
