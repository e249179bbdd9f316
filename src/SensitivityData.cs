/*
 * Looks up sensitivity limits by screen diagonal in the "SENSITIVITY" table, which is loaded once
 * on first use. A diagonal is rounded to the nearest 0.25 and matched against the "diagonal"
 * column. The min and max lookups read their integer columns from the matched row.
 */
using System.Globalization;
using MIVEFEN.GoogleDriveAccess.Internal;
using UnityEngine;

public class SensitivityData
{
  private static bool Init = false;
  private static MIVEFEN.GoogleDriveAccess.TSVData data;

  public static void Initialize()
  {
    if (!Init)
    {
      data = MonoSingleton<MIVEFEN.GoogleDriveAccess.TSVManager>.Instance.LoadTSV("SENSITIVITY");
      Init = true;
    }
  }

  public static int FindRowByDiagonal(float diagonal)
  {
    if (!Init)
      Initialize();

    // Example: 5.6 / 0.25 = 22.4, which rounds to 22, so the row with diagonal 5.5 is sought.
    int objectDiagonal = Mathf.RoundToInt(diagonal / 0.25f);

    for (int i = 0; i < data.Count; i++)
      if (float.Parse(data[i]["diagonal"], CultureInfo.InvariantCulture) == objectDiagonal * 0.25f)
        return i;

    // No match falls back to the first row.
    return 0;
  }

  public static int FindMinSensitivityByDiagonal(float diagonal)
  {
    if (!Init)
      Initialize();

    return int.Parse(data[FindRowByDiagonal(diagonal)]["min_sensitivity"]);
  }

  public static int FindMaxSensitivityByDiagonal(float diagonal)
  {
    if (!Init)
      Initialize();

    return int.Parse(data[FindRowByDiagonal(diagonal)]["max_sensitivity"]);
  }
}
