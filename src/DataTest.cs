using UnityEngine;
using MIVEFEN.GoogleDriveAccess;

public class DataTest : MonoBehaviour
{
    TSVData date;
	void Start()
	{
        // Loads the ENEMIES sheet and reads the id of row 1; the value is not used further.
        date = MIVEFEN.GoogleDriveAccess.Internal.MonoSingleton<TSVManager>.Instance.LoadTSV("ENEMIES");
        TSVData.Row row = date[1];
        string id = row["id"];
    }

	void Update()
	{

	}
}
