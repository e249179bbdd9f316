/*
 * Serves gun stats from the "GUNS" table loaded through TSVManager and keeps per-gun player state
 * (purchase, upgrade level, ammo, heat, equipped slots) in PlayerPrefs. Most table getters call
 * Initialize on first use and find the gun's first row by its "id" column. Stats that depend on
 * the upgrade level are read from the row at that level's offset from the first row, so each gun's
 * rows must be contiguous and ordered by level. The number of rows per gun also sets how many
 * upgrades it has. KillSwitchManager.newWeapon switches the roster between 15 and 18 guns and
 * turns on the "order" column for display order.
 */
using System;
using MIVEFEN.GoogleDriveAccess;
using MIVEFEN.GoogleDriveAccess.Internal;
using UnityEngine;

public class GunData : MonoBehaviour
{
	/// <summary>
	/// TSVManager.Load has to run before LoadTSV reads the "GUNS" sheet. Init is set only after the
	/// table is loaded, so later calls skip the reload.
	/// </summary>
	public static void Initialize()
	{
		if (!GunData.Init)
		{
			MonoSingleton<TSVManager>.Instance.Load();
			GunData.data = MonoSingleton<TSVManager>.Instance.LoadTSV("GUNS");
			GunData.Init = true;
		}
	}

	/// <summary>
	/// The upper clamp matches GetGunCount, so a stored ID from the larger roster reads as 15 when
	/// newWeapon is off.
	/// </summary>
	public static int GetPrimaryWeapon()
	{
		if (!KillSwitchManager.newWeapon)
		{
			return Mathf.Clamp(PlayerPrefs.GetInt("PrimaryWeapon", 0), 0, 15);
		}
		return Mathf.Clamp(PlayerPrefs.GetInt("PrimaryWeapon", 0), 0, 18);
	}

	public static int GetSecondaryWeapon()
	{
		return PlayerPrefs.GetInt("SecondaryWeapon", 0);
	}

	public static void SetPrimaryWeapon(int ID)
	{
		PlayerPrefs.SetInt("PrimaryWeapon", ID);
	}

	public static void SetSecondaryWeapon(int ID)
	{
		PlayerPrefs.SetInt("SecondaryWeapon", ID);
	}

	public static void SecondaryGunUnlock()
	{
		PlayerPrefs.SetInt("SecondaryWeaponUnlocked", 1);
	}

	public static bool SecondaryGunIsUnlocked()
	{
		return PlayerPrefs.GetInt("SecondaryWeaponUnlocked", 0) == 1;
	}

	/// <summary>
	/// Maps the "skill" column to the enum. An empty cell, "AUTO AIM" and any unlisted text all
	/// give NORMAL.
	/// </summary>
	public static GunsSkill GetGunSkill(int gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(gun);
		TSVData.Row row = GunData.data[rowIndex];
		switch (row["skill"])
		{
		case "":
			return GunsSkill.NORMAL;
		case "SHOTGUN":
			return GunsSkill.SHOTGUN;
		case "MASS DESTRUCTION":
			return GunsSkill.MASSDESTRUCTION;
		case "AUTO AIM":
			return GunsSkill.NORMAL;
		}
		return GunsSkill.NORMAL;
	}

	public static bool GunIsBought(int Gun)
	{
		return PlayerPrefs.GetInt("Gun" + Gun.ToString() + "IsBought", 0) == 1;
	}

	public static void GunBuy(int Gun)
	{
		PlayerPrefs.SetInt("Gun" + Gun.ToString() + "IsBought", 1);
	}

	public static int GetGunLevelLock(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["level_lock"]);
	}

	public static string GetGunName(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return row["name"];
	}

	/// <summary>
	/// The table stores line breaks as the two characters backslash and n, and they are turned into
	/// real newlines here.
	/// </summary>
	public static string GetGunDesc(int Gun)
	{
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];		
		return row["desc"].Replace("\\n", "\n");
	}

	public static int GetGunGoldUnlock(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["hard_amount"]);
	}

	public static int GetGunUpgradeLv(int Gun)
	{
		return PlayerPrefs.GetInt("Gun" + Gun.ToString() + "UpgradeLv", 0);
	}

	/// <summary>
	/// Reports achievement progress as a percentage of the gun's upgrade count before the level is
	/// checked: Lv 2 of 4 gives 50. A level above the count is not stored, but its progress is
	/// still reported, clamped to 100.
	/// </summary>
	public static void SetGunUpgradeLv(int Gun, int Lv)
	{
		AchievementData.SetAchievementCompleteProgress(Gun, (int)Mathf.Clamp(1f * Lv / GunData.GetGunUpgradeCount(Gun) * 100f, 0f, 100f));
		if (GunData.GetGunUpgradeCount(Gun) < Lv)
		{
			return;
		}	
		PlayerPrefs.SetInt("Gun" + Gun.ToString() + "UpgradeLv", Lv);
	}

	public static int GetGunUpgrade(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["upgrade"]);
	}

	public static int GetGunCS(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["cs"]);
	}

	public static void SetGunAmmo(int Gun, int Ammo)
	{
		PlayerPrefs.SetInt("Gun" + Gun.ToString() + "Ammo", Ammo);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// A gun whose ammo was never saved starts with two clips' worth, which is twice its "cs"
	/// value.
	/// </summary>
	public static int GetGunAmmo(int Gun)
	{
		return PlayerPrefs.GetInt("Gun" + Gun.ToString() + "Ammo", GunData.GetGunCS(Gun) * 2);
	}

	/// <summary>
	/// Adds one clip (the "cs" value) to the current count, which may itself be the two-clip
	/// default.
	/// </summary>
	public static void BuyCS(int Gun)
	{
		PlayerPrefs.SetInt("Gun" + Gun.ToString() + "Ammo", GunData.GetGunAmmo(Gun) + GunData.GetGunCS(Gun));
		PlayerPrefs.Save();
	}

	public static int GetGunAmmmoCost(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["ammo_cost_soft"]);
	}

	public static int GetGunCost(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["buy_item_q"]);
	}

	public static int GetGunDMG(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["dmg"]);
	}

	public static int GetGunACC(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["acc"]);
	}

	public static int GetGunFRATE(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["fite_rate"]);
	}

	public static int GetGunRELOAD(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["reload"]);
	}

	public static int GetGunFATAL(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["fatal"]);
	}

	public static int GetGunOVERHEAT(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		return int.Parse(row["ammo_overheat"]);
	}

	public static int GetGunOVERHEATCost(int Gun, int Upgrade)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, Upgrade);
		TSVData.Row row = GunData.data[rowIndex];
		// Scales the full repair cost by how hot the gun is: heat 40 of a maximum 100 with a full
		// cost of 50 gives 20.
		return (int)((float)GunData.GetGunOVERHEATED(Gun) / GunData.GetGunOVERHEAT(Gun, Upgrade) * int.Parse(row["full_cash_repair_cost"]));
	}

	/// <summary>
	/// Heat cools linearly, losing the upgrade-0 maximum over 15 minutes. With a maximum of 100,
	/// stored heat 80 and 6 minutes elapsed, 100*6/15 = 40 is removed, which leaves 40. The result
	/// is clamped to 0..maximum.
	/// </summary>
	public static int GetGunOVERHEATED(int Gun)
	{
		int heat = PlayerPrefs.GetInt("GunOVERHEATED" + Gun.ToString(), 0);
		DateTime heatTime;
		// One timestamp is shared by all guns, so saving any gun's heat restarts the cooling clock
		// for every gun. A missing key reads as now, so nothing has cooled.
		DateTime.TryParse(PlayerPrefs.GetString("TimeOVERHEATED", DateTime.Now.ToString()), out heatTime);
		float minutes = (float)DateTime.Now.Subtract(heatTime).TotalSeconds / 60f;
		heat -= (int)(GunData.GetGunOVERHEAT(Gun, 0) * minutes / 15f);
		return Mathf.Clamp(heat, 0, GunData.GetGunOVERHEAT(Gun, 0));
	}

	public static bool GunIsPremium(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int rowIndex = GunData.GetGunRow(Gun, 0);
		TSVData.Row row = GunData.data[rowIndex];
		return row["premium"] == "1";
	}

	public static void SetGunOVERHEATED(int Gun, int OVERHEATED)
	{
		PlayerPrefs.SetInt("GunOVERHEATED" + Gun.ToString(), OVERHEATED);
		PlayerPrefs.SetString("TimeOVERHEATED", DateTime.Now.ToString());
		PlayerPrefs.Save();
	}

	/// <summary>
	/// GunSelect builds one entry per gun, with ids 1 to this count.
	/// </summary>
	public static int GetGunCount()
	{
		if (!KillSwitchManager.newWeapon)
		{
			return 15;
		}
		return 18;
	}

	/// <summary>
	/// Uses equality, which relies on SetGunUpgradeLv never storing a level above the count.
	/// </summary>
	public static bool GunIsFullUpgrade(int Gun)
	{
		return GunData.GetGunUpgradeCount(Gun) == GunData.GetGunUpgradeLv(Gun);
	}

	/// <summary>
	/// Counts the rows whose id matches and subtracts one, since the first row is the base gun:
	/// four rows for id 3 give 3 upgrades. A gun with no rows gives -1.
	/// </summary>
	public static int GetGunUpgradeCount(int Gun)
	{
		if (!GunData.Init)
		{
			GunData.Initialize();
		}
		int count = -1;
		for (int i = 0; i < GunData.data.Count; i++)
		{
			if (GunData.data[i]["id"] != string.Empty && GunData.data[i]["id"] == Gun.ToString())
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the gun's first row. An unknown id yields 0, the first row of the table.
	/// </summary>
	public static int GetGunRow(int Gun)
	{
		for (int i = 0; i < GunData.data.Count; i++)
		{
			TSVData.Row row = GunData.data[i];
			if (row["id"] == Gun.ToString())
			{
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// The row for upgrade level n is the gun's first row plus n, so first row 8 and upgrade 2 give
	/// row 10. An unknown gun returns 0 whatever the upgrade.
	/// </summary>
	private static int GetGunRow(int Gun, int Upgrade)
	{
		for (int i = 0; i < GunData.data.Count; i++)
		{
			TSVData.Row row = GunData.data[i];
			if (row["id"] == Gun.ToString())
			{
				return i + Upgrade;
			}
		}
		return 0;
	}

	/// <summary>
	/// Takes a row index, not a gun id, and returns that row's gun id.
	/// </summary>
	public static int GetRowId(int id)
	{
		return int.Parse(GunData.data[id]["id"]);
	}

	/// <summary>
	/// With newWeapon on, returns the "order" column of the gun's first row, which is its 1-based
	/// slot in the selection grid. Otherwise, or if no row matches, the id itself is the slot.
	/// </summary>
	public static int GetGunOrder(int id)
	{
		if (KillSwitchManager.newWeapon)
		{
			for (int i = 0; i < GunData.data.Count; i++)
			{
				TSVData.Row row = GunData.data[i];
				if (row["id"] == id.ToString())
				{
					return int.Parse(row["order"]);
				}
			}
		}
		return id;
	}

	/// <summary>
	/// Set by Initialize and guards the one-time table load.
	/// </summary>
	private static bool Init;

	private static TSVData data;
}
