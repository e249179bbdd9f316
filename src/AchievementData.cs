using UnityEngine;

/// <summary>
/// Achievement progress kept in PlayerPrefs: "Achievement{id}Progress" holds the percent done
/// (0..100), "Achievement{id}Taken" is 1 once its reward has been claimed. Ids: 1..18 the guns'
/// full upgrades (GunData), 16..30 kills, bosses and levels (MenuController), 31..33 the boosts
/// (MissionArmory).
/// </summary>
public static class AchievementData
{
	/// <summary>
	/// Highest achievement id the game writes.
	/// </summary>
	const int MaxAchievementID = 33;

	/// <summary>
	/// Callers pass raw ratios (e.g. kills * 100 / goal), so the percent is clamped to 0..100.
	/// </summary>
	public static void SetAchievementCompleteProgress(int id, int percent)
	{
		PlayerPrefs.SetInt("Achievement" + id.ToString() + "Progress", Mathf.Clamp(percent, 0, 100));
		PlayerPrefs.Save();
	}

	/// <summary>
	/// True when some achievement is at 100 % and its reward has not been taken; drives the
	/// profile's "new" icon.
	/// </summary>
	public static bool AnyAchievementToTake()
	{
		for (int id = 1; id <= MaxAchievementID; id++)
		{
			if (PlayerPrefs.GetInt("Achievement" + id.ToString() + "Progress", 0) >= 100
				&& PlayerPrefs.GetInt("Achievement" + id.ToString() + "Taken", 0) != 1)
			{
				return true;
			}
		}
		return false;
	}
}
