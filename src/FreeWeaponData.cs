/*
 * Reads the free-weapon offer from the "FREE_WEAPON" TSV sheet, which is loaded lazily on the
 * first getter call. Every getter reads row 0 only. mission_id and weapon_id are parsed as
 * integers, and the two text columns are returned as stored.
 */
using UnityEngine;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class FreeWeaponData {
	
	static TSVData data;
	static bool Init = false;
	
	public static void Initialize()
	{
		if(Init == false)
		{
			data = MonoSingleton<TSVManager>.Instance.LoadTSV("FREE_WEAPON");
			// Set only after LoadTSV returns, so a failed load is retried on the next call.
			Init = true;
		}		
	}
	
	public static int GetMissionID()
	{
		if(Init == false)
		{
			Initialize();
		}
		
		return (int.Parse(data[0]["mission_id"]));
	}
	
	public static int GetWeaponID()
	{			
		if(Init == false)
		{
			Initialize();
		}
		
		return (int.Parse(data[0]["weapon_id"]));
	}
	
	public static string GetFreeWeaponText()
	{
		if(Init == false)
		{
			Initialize();
		}
		
		return (data[0]["free_weapon_txt"]);
	}
	
	public static string GetSummaryWeapon()
	{
		if(Init == false)
		{
			Initialize();
		}
		
		return (data[0]["summary_weapon"]);
	}
}
