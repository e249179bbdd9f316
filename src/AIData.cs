using MIVEFEN.GoogleDriveAccess;
using System.Globalization;

/// <summary>
/// Per-mission enemy AI chances of the normal missions, read from the AI sheet; the twin of
/// BossMissionAIData. The sheet loads lazily, once, and missions are 1-based row indices.
/// </summary>
public static class AIData
{
	private static bool Init;
	private static TSVData data;

	public static void Initialize()
	{
		if (!Init)
		{
			data = TSVManager.Instance.LoadTSV("AI");

			Init = true;
		}
	}

	public static float GetAIWalkChance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		// Parsed with the invariant culture, as in BOSS_AI: "0.5" reads the same on every locale.
		return float.Parse(rowToSee["normal"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIWalkZChance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["drunken"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump1Chance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["jump_1"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump2Chance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["jump_2"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIJump3Chance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["jump_3"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAIThrowChance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["throw"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAINormalMoveChance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["chance_standard_move"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}

	public static float GetAISpecialMoveChance(int mission)
	{
		if (!Init)
			Initialize();

		TSVData.Row rowToSee = data[mission - 1];
		return float.Parse(rowToSee["chance_unique_move"], NumberStyles.Float, CultureInfo.InvariantCulture);
	}
}
