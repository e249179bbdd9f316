/*
 * Reads per-mission weather settings from the "Weather" TSV table, which is loaded once through
 * the TSVManager singleton on first use. Each getter takes the row at the mission index and parses
 * one column as an int, so a non-numeric cell makes int.Parse throw FormatException.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class WeatherData
{

    private static bool Init = false;

    private static TSVData data;

    public static void Initialize()
    {
        if (Init == false)
        {
            data = MonoSingleton<TSVManager>.Instance.LoadTSV("Weather");
            Init = true;
        }
    }

    public static int GetWeatherStage(int mission)
    {
        if (!Init)
        {
            Initialize();
        }
        TSVData.Row row = data[mission];
        return (int.Parse(row["weather_stage"]));
    }

    public static int GetTimeOfDayStage(int mission)
    {
        if (!Init)
        {
            Initialize();
        }
        TSVData.Row row = data[mission];
        return (int.Parse(row["time_of_day"]));
    }

}
