/*
 * Reads display names for shop entries from the "SHOP" table, which is loaded once. Every getter
 * calls Init, so the getters work before Start has run. Each category starts at a fixed row: items
 * at 0, boosts at 8, gold at 16 and silver at 21.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess.Internal;

public class ShopData : MonoBehaviour
{
  static bool Initialized = false;
  static MIVEFEN.GoogleDriveAccess.TSVData data;

  void Start()
  {
    Init();
  }

  public static void Init()
  {
    if (!Initialized)
    {
      data = MonoSingleton<MIVEFEN.GoogleDriveAccess.TSVManager>.Instance.LoadTSV("SHOP");
      Initialized = true;
    }
  }

  public static string GetItemsNames(int id)
  {
    Init();

    MIVEFEN.GoogleDriveAccess.TSVData.Row row = data[id];
    // Turns the two characters backslash and n in a cell into a real line break.
    return row["Name"].Replace("\\n","\n");
  }

  public static string GetBoostNames(int id)
  {
    Init();

    MIVEFEN.GoogleDriveAccess.TSVData.Row row = data[id + 8];
    return row["Name"].Replace("\\n", "\n");
  }

  public static string GetSilverNames(int id)
  {
    Init();

    MIVEFEN.GoogleDriveAccess.TSVData.Row row = data[id + 21];
    return row["Name"].Replace("\\n", "\n");
  }

  public static string GetGoldNames(int id)
  {
    Init();

    // Example: GetGoldNames(2) reads row 18.
    MIVEFEN.GoogleDriveAccess.TSVData.Row row = data[id + 16];
    return row["Name"].Replace("\\n", "\n");
  }
}
