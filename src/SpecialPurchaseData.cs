/*
 * Looks up rows of the "SpecialIAPS" purchase table, loaded on first use, by product id (iapid) or
 * by weapon id (gun_id). iapid cells are compared and returned with carriage returns removed, so
 * line endings left in a cell do not break matching.
 */
using UnityEngine;
using System;
using System.Globalization;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class SpecialPurchaseData : MonoBehaviour
{
    static TSVData data;
    static bool Init;

    public static void Initialize()
    {
        if (!Init)
        {
            data = MonoSingleton<TSVManager>.Instance.LoadTSV("SpecialIAPS");
            Init = true;
        }
    }

    private static int GetPurchaseRowByIAPID(string IAPID)
    {
        if (!Init)
            Initialize();
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i]["iapid"].Replace("\r", string.Empty) == IAPID)
                return i;
        }
        // -1 means no row has that product id. GetWeaponIDByIAPID turns it into an empty string.
        return -1;
    }

    public static int GetCount()
    {
        if (!Init)
            Initialize();
        if (data == null)
            return 0;
        return data.Count;
    }

    public static string GetWeaponIDByIAPID(string IAPID)
    {
        if (!Init)
            Initialize();
        int row = GetPurchaseRowByIAPID(IAPID);
        if (row == -1)
            return string.Empty;
        return data[row]["gun_id"];
    }

    public static double GetRealPriceInUSD(string ID)
    {
        if (!Init)
            Initialize();
        int row = GetPurchaseRow(ID);
        // There is no dollar stripping or catch here, so text other than a number with a comma or
        // dot decimal throws.
        return double.Parse(
            data[row]["real_price"].Replace(',', '.'),
            NumberStyles.Float,
            CultureInfo.InvariantCulture);
    }

    private static int GetPurchaseRow(string ID)
    {
        if (!Init)
            Initialize();
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i]["gun_id"] == ID)
                return i;
        }
        // An unknown gun_id falls back to row 0, so price and product-id lookups then return the
        // first row's values.
        return 0;
    }

    public static string GetIAPID(int ID)
    {
        if (!Init)
            Initialize();
        return data[ID]["iapid"].TrimEnd(Environment.NewLine.ToCharArray()).Replace("\r", string.Empty);
    }

    public static string GetIAPID(string ID)
    {
        if (!Init)
            Initialize();
        int row = GetPurchaseRow(ID);
        return data[row]["iapid"].TrimEnd(Environment.NewLine.ToCharArray()).Replace("\r", string.Empty);
    }
}
