/*
 * Reads the two starter-gift reward sets from the "Startergift" table, loaded on first use. Row 0
 * holds the amounts given without a video ad, and row 1 those given after one.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class StarterGiftData {
    static bool Init;
    static TSVData data;

    public static void Initialize()
    {
        if (!Init)
        {
            data = MonoSingleton<TSVManager>.Instance.LoadTSV("Startergift");
            Init = true;
        }
    }

    public static int GetWeaponId(bool withAd)
    {
        if (!Init)
            Initialize();

        TSVData.Row row;
        if (withAd)
            row = data[1];
        else
            row = data[0];
        // int.Parse throws on a blank or non-numeric cell rather than returning 0.
        return int.Parse(row["weapon_id"]); 
    }

    public static int GetSoftAmount(bool withAd)
    {
        if (!Init)
            Initialize();

        TSVData.Row row;
        if (withAd)
            row = data[1];
        else
            row = data[0];
        return int.Parse(row["soft_amount"]);
    }

    public static int GetHardAmount(bool withAd)
    {
        if (!Init)
            Initialize();

        TSVData.Row row;
        if (withAd)
            row = data[1];
        else
            row = data[0];
        return int.Parse(row["hard_amount"]);
    }
}
