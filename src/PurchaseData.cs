/*
 * Looks up in-app purchase details in the "IAPS" table, which TSVManager loads on first use and
 * which is then cached in static fields. Rows are found by their id column or their iapid column.
 * Empty numeric columns read as 0; others are parsed.
 */
using System.Globalization;
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;

using System;

public class PurchaseData : MonoBehaviour {

	private static MIVEFEN.GoogleDriveAccess.TSVData data;
	private static bool Init;

	public static void Initialize()
	{
		if (!Init) {
			data = MIVEFEN.GoogleDriveAccess.TSVManager.Instance.LoadTSV ("IAPS");
			Init = true;
		}
	}

    /// <summary>
    /// Exact, case-sensitive match against the iapid column; true if any row matches.
    /// </summary>
    public static bool NormalPurchaseSKU(string SKU)
    {
        if (!Init)
        {
            Initialize();
        }
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i]["iapid"] == SKU)
                return true;
        }
        return false;
    }

	/// <summary>
	/// Returns -1 when no id matches and does not load the table itself, so callers must call
	/// Initialize first; each public getter indexes data with the result directly.
	/// </summary>
	static int GetPurchaseRow(string ID)
	{
		for (int i = 0; i < data.Count; i++) if (data[i]["id"] == ID) return i;
		return -1;
	}

	static int GetPurchaseRowByIAPID(string IAPID)
	{
		if (!Init) {
			Initialize();
		}
		
		for (int i = 0; i < data.Count; i++) {
			
			if (data[i]["iapid"] == IAPID) return i;
		}
		
		
		// With no match the first row is returned, so GetIDByIAPID yields the first row's id
		// rather than failing.
		return 0;
	}

	public static string GetIDByIAPID(string IAPID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRowByIAPID(IAPID);
		
		return data[rowIndex]["id"].Replace("\r",string.Empty);
	}

	public static int GetCount()
	{
		if (!Init) {
			Initialize();
		}

		return data.Count;
	}

	
	/// <summary>
	/// Returns 0 for every ID without reading the table.
	/// </summary>
	public static int GetFakeGold(string ID)
	{
		return 0;
	}
	
	public static int GetRealGold(string ID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];
		if(row["hard"] == string.Empty)
		{
			return 0;
		}

		// int.Parse uses the current culture and throws on text that is not an integer.
		return int.Parse(row["hard"]);
		
	}
	
	public static int GetFakeSilver(string ID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];
		if(row["fake_soft"] == string.Empty)
		{
			return 0;
		}
		
		return int.Parse(row["fake_soft"]);
	}
	
	public static int GetRealSilver(string ID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];
		if(row["soft"] == string.Empty)
		{
			return 0;
		}
		
		return int.Parse(row["soft"]);
	}

	public static string GetDesc(string ID)
	{
		if (!Init) {
			Initialize();
		}
		
		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];

		return row["desc"];
	}
	
	public static double GetRealPriceInUSD(string ID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];
	
		if(row["real_price"] == string.Empty)
		{
			return 0;
		}
		
		// A comma decimal separator becomes a dot and is parsed with the invariant culture, so
		// "4,99" and "4.99" both give 4.99.
		return double.Parse(row["real_price"].Replace(',','.'),NumberStyles.Float,CultureInfo.InvariantCulture);
	}
	
	public static string GetIAPID(string ID)
	{
		if (!Init) {
			Initialize();
		}

		int rowIndex = GetPurchaseRow(ID);
		
		TSVData.Row row = data[rowIndex];
		
		// Removes trailing newline characters and any remaining carriage returns from the stored
		// id.
		return row["iapid"].TrimEnd (Environment.NewLine.ToCharArray ()).Replace ("\r", string.Empty);
	}

	/// <summary>
	/// Takes a row index instead of an id, so ID must lie between 0 and GetCount() - 1.
	/// </summary>
	public static string GetIAPID(int ID)
	{
		if (!Init) {
			Initialize();
		}
		TSVData.Row row = data[ID];
		
		return row["iapid"].TrimEnd (Environment.NewLine.ToCharArray ()).Replace ("\r", string.Empty);
	}
}
