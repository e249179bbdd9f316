/*
 * Reads the starting amounts of soft and hard currency, grenades and medkits from the first row of
 * the "StartValues" table, which loads on first use.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class StartValuesData {
    static bool Init;
    static TSVData data;

    public static void Initialize()
    {
        if (!Init)
        {
            data = MonoSingleton<TSVManager>.Instance.LoadTSV("StartValues");
            Init = true;
        }
    }

    public static int GetStartSoft()
    {
        if (!Init)
            Initialize();

        TSVData.Row row = data[0];

        // int.Parse throws on a blank or non-numeric cell; nothing here falls back to 0.
        return int.Parse(row["start_soft"]);

    }

    public static int GetStartHard()
    {
        if (!Init)
            Initialize();

        TSVData.Row row = data[0];

        return int.Parse(row["start_hard"]);
    }

    public static int GetStartGranade()
    {
        if (!Init)
            Initialize();

        TSVData.Row row = data[0];

        return int.Parse(row["start_granade"]);
    }

    public static int GetStartMedkit()
    {
        if (!Init)
            Initialize();

        TSVData.Row row = data[0];

        return int.Parse(row["start_medkit"]);
    }
}
