/*
 * Serves per-enemy stats from the "ENEMIES" TSV sheet, which is loaded through TSVManager and
 * keyed by normal type and color. Every getter runs Initialize lazily on first use, computes the
 * same row index, and parses one column of that row. Float columns accept either a decimal comma
 * or a decimal point.
 */
using UnityEngine;
using System.Globalization;
using MIVEFEN.GoogleDriveAccess;

public class EnemysData : MonoBehaviour {	
	static TextAsset tsv;
	static string[] lines;	
	static bool Init = false;
	/// <summary>
	/// Loaded rows, shared by all getters; null until Initialize runs.
	/// </summary>
	private static MIVEFEN.GoogleDriveAccess.TSVData enemiesData;
	
	public static void Initialize()
	{
		if(Init == false)
		{
			// Init is set only after LoadTSV returns, so if the load throws, the flag stays false
			// and the next getter call tries again.
			enemiesData = MIVEFEN.GoogleDriveAccess.Internal.MonoSingleton<MIVEFEN.GoogleDriveAccess.TSVManager>.Instance.LoadTSV("ENEMIES");
			Init = true;
		}			
		
	}
	
	public static float GetEnemyHP(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		// Rows are laid out five per normal type and offset by color: normal type 2 with color 3
		// reads row 2*5+3 = 13.
		int Id = (int)NormalType*5+(int)ColorType;
		// Commas become points before parsing with the invariant culture, so a cell written as
		// "1,5" yields 1.5 on any device locale.
		return float.Parse(enemiesData[Id]["hp"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	public static float GetEnemySPD(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		return float.Parse(enemiesData[Id]["time_to_target"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	public static float GetEnemyDMG(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		return float.Parse(enemiesData[Id]["damage"].Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	public static int GetEnemySilverForKill(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		// Integer columns are parsed as they stand, with no comma replacement.
		return int.Parse(enemiesData[Id]["soft"]);
	}	
	public static int GetEnemyEXP(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		return int.Parse(enemiesData[Id]["xp"]);
	}
	public static int GetEnemyARMOR(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		return int.Parse(enemiesData[Id]["armor"]);
	}
	public static float GetEnemyATACKDEALAY(EnemysNormalType NormalType, EnemyColorEnum ColorType)
	{
		if(Init == false)
		{
			Initialize();
		}
			
		int Id = (int)NormalType*5+(int)ColorType;
		return float.Parse(enemiesData[Id]["first_attack_delay"].Replace(',','.'), NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
