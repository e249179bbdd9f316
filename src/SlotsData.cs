/*
 * Reads slot reward rows from the "SLOTS" TSV table, which is loaded at most once and cached in
 * static fields. Each getter first calls Initialize if needed, then takes the row at the slot
 * index and parses one named column: quantity, chance, item or spin_wheel.
 */
using UnityEngine;
using System.Collections.Generic;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;

public class SlotsData : MonoBehaviour {
	static bool Init = false;
	private static TSVData data;
	public static Sprite[] Sprites;
	private static Dictionary<string, int> nb;
	public static void Initialize(){
		if(!Init){
			data = MonoSingleton<TSVManager>.Instance.LoadTSV("SLOTS");
			Init = true;
		}
	}
	public static int GetSlotsCount(){
		if(!Init)
			Initialize();
		return data.Count;
	}
    public static int GetSlotQUANTITY(int slot) {
		if(!Init)
			Initialize();
        TSVData.Row line = data [slot];
		// The text "n/a" yields -1; any other text must parse as an integer, or int.Parse throws.
		if (line ["quantity"] == "n/a")
			return -1;
		return int.Parse(line ["quantity"]);
    }
	public static float GetSlotCHANCE(int slot) {
		if(!Init)
			Initialize();
		TSVData.Row line = data [slot];
		// Commas become dots before an invariant-culture parse, so "0,25" and "0.25" both give
		// 0.25.
		return float.Parse(line ["chance"].Replace(',','.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
	}
	public static ItemEnum GetSlotITEMENUM(int slot) {
		if(!Init)
			Initialize();
		TSVData.Row line = data [slot];
		switch(line["item"]){
			case "CASH": return ItemEnum.CASH;
			case "GOLD": return ItemEnum.GOLD;
			case "GRENADE": return ItemEnum.GRANADE;
			case "MEDKIT": return ItemEnum.MEDKIT;
			case "INFINITE BULLETS": return ItemEnum.INFINITE_BULLETS;
			case "NO RELOAD": return ItemEnum.NO_RELOAD;
			case "ARMOR PIERCING BULLET": return ItemEnum.ARMOR_PIERCING_BULLET;
			case "50% POWER UP": return ItemEnum.POWER_UP;
			case "30% FIRE RATE UP": return ItemEnum.FIRE_RATE_UP;
			case "DOUBLE CASH": return ItemEnum.DOUBLE_CASH;
			case "DOUBLE EXPERIENCE": return ItemEnum.DOUBLE_EXPERIENCE;
			case "DOUBLE FATAL": return ItemEnum.DOUBLE_FATAL;
		}
		// Item text not matched above falls back to CASH.
		return ItemEnum.CASH;
	}
	
	public static int GetSlotSPINWHEEL(int slot) {
		if(!Init)
			Initialize();
		TSVData.Row line = data [slot];
		return int.Parse(line ["spin_wheel"]);
	}
	public static int GetSlotsCountOnSPINWHEEL(int SPINWHEEL){
		int n = 0;
		// Counting starts at row 1, so row 0 is never counted. For example, rows 0 to 2 holding
		// wheels 1, 2, 2 give 2 for wheel 2 and 0 for wheel 1.
		for (int i = 1; i < GetSlotsCount (); i++) {
			if (GetSlotSPINWHEEL(i) == SPINWHEEL )
				n += 1;
		}
		return n;
	}
}
