/*
 * Tests read the shipped balance sheets through the static *Data accessors and check their shape:
 * row layout, growth from one level or mission to the next, and the index at which a read throws
 * or falls back. Each test starts from a fresh world, and only the gun test calls
 * GunData.Initialize first.
 */
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The balance sheets as shipped, read through the *Data classes the jobs call.
/// </summary>
public class SheetsTests
{
	public SheetsTests() { TestWorld.Fresh(); }

	[Fact]
	public void EachGunHasFourLevelRowsThatGetBetter()
	{
		GunData.Initialize();
		for (int gun = 1; gun <= GunData.GetGunCount(); gun++)
		{
			// Each gun owns four rows starting at (gun - 1) * 4, so gun 3 starts at row 8, and
			// levels 0 to 3 give it 3 upgrades.
			Assert.Equal(3, GunData.GetGunUpgradeCount(gun));
			Assert.Equal((gun - 1) * 4, GunData.GetGunRow(gun));
			// In game every stat is read at the row offset "upgrade".
			Assert.Equal(0, GunData.GetGunUpgrade(gun));
			for (int lv = 1; lv <= 3; lv++)
			{
				Assert.True(GunData.GetGunDMG(gun, lv) > GunData.GetGunDMG(gun, lv - 1));
				Assert.True(GunData.GetGunCost(gun, lv) > 0);
				Assert.InRange(GunData.GetGunACC(gun, lv), 1, 16);
			}
		}
		// Sorting GetGunOrder over guns 1 to 18 must give 1 to 18 back, so no order value repeats
		// or is missing.
		Assert.Equal(Enumerable.Range(1, 18), Enumerable.Range(1, 18).Select(GunData.GetGunOrder).OrderBy(o => o));
		// The fatal stat has its own column: the Scout Rifle's is 1 to 4, its reload 0 to 6.
		Assert.Equal(new[] { 1, 2, 3, 4 }, Enumerable.Range(0, 4).Select(lv => GunData.GetGunFATAL(1, lv)));
		// An unknown gun counts no upgrades and falls back to row 0.
		Assert.Equal(-1, GunData.GetGunUpgradeCount(19));
		Assert.Equal(0, GunData.GetGunRow(19));
	}

	[Fact]
	public void MissionsOneToNinetyGetHarderAndNinetyOneIsPastTheSheet()
	{
		Assert.Equal("Mission 1", MissionData.GetMissionName(1));
		for (int m = 1; m <= 90; m++)
		{
			Assert.Equal(0, MissionData.GetKillBossChance(m));
			Assert.True(MissionData.GetKillModeChance(m) + MissionData.GetSurviveChance(m) > 0);
			Assert.True(MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Easy, m) < MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Hard, m));
			Assert.True(MissionData.GetMinNormZ(m) <= MissionData.GetMaxNormZ(m));
			// WeatherData is read at m - 1 for mission m, and every stage up to mission 90 is 0.
			Assert.Equal(0, WeatherData.GetWeatherStage(m - 1));
			Assert.True(AIData.GetAINormalMoveChance(m) + AIData.GetAISpecialMoveChance(m) > 0);
			// Growth checks start at mission 2 because each compares with the mission before, and
			// only Medium is checked for growth, while Easy below Hard holds for every mission.
			if (m > 1)
			{
				Assert.True(MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Medium, m) > MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Medium, m - 1));
				Assert.True(MissionData.GetConditionToPassSurvive(GameDifficultyEnum.Medium, m) > MissionData.GetConditionToPassSurvive(GameDifficultyEnum.Medium, m - 1));
				Assert.True(MissionData.GetNormalCoinsReward(GameDifficultyEnum.Medium, m) > MissionData.GetNormalCoinsReward(GameDifficultyEnum.Medium, m - 1));
				Assert.True(MissionData.GetMaxNormZ(m) >= MissionData.GetMaxNormZ(m - 1));
			}
		}
		// Mission 91 is past the sheet, and names, pass conditions and AI chances all throw there
		// instead of falling back to a row as an unknown gun does.
		Assert.Throws<ArgumentOutOfRangeException>(() => MissionData.GetMissionName(91));
		Assert.Throws<ArgumentOutOfRangeException>(() => MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Easy, 91));
		Assert.Throws<ArgumentOutOfRangeException>(() => AIData.GetAIWalkChance(91));
	}

	[Fact]
	public void BossSheetsHoldBossesOneToSix()
	{
		for (int boss = 1; boss <= 6; boss++)
		{
			if (boss > 1)
				Assert.True(BossData.GetBossHP(boss) > BossData.GetBossHP(boss - 1));
			Assert.True(BossMovesData.GetBossMovesAmount(boss) >= 1);
			Assert.Equal(BossAI.Atack, BossMovesData.GetBossMoves(boss).Last());
			// MISSIONS_BOSS reads row "boss", the colours too: bosses 4 to 6 also send green zombies.
			Assert.Equal("Boss " + boss, BossMissionsData.GetMissionName(boss));
			Assert.True(BossMissionsData.GetColorChance(boss, EnemyColorEnum.Normal) > 0);
			// The green chance must be positive exactly when boss >= 4, so bosses 1 to 3 have
			// none.
			Assert.Equal(boss >= 4, BossMissionsData.GetColorChance(boss, EnemyColorEnum.Green) > 0);
			Assert.True(BossMissionAIData.GetAINormalMoveChance(boss) + BossMissionAIData.GetAISpecialMoveChance(boss) > 0);
			// A boss run still reads its loader zombie from MISSIONS.
			MissionData.GetZombieIDinLoader(boss);
		}
		// A short row ends at its first empty column.
		Assert.Equal(5, BossMovesData.GetBossMovesAmount(1));
		Assert.Throws<ArgumentOutOfRangeException>(() => BossData.GetBossHP(7));
	}

	[Fact]
	public void SlotRowsMapToEveryItemOnThreeWheels()
	{
		// Rows 1 to count - 1 are read, and row 0 sits on wheel 0, so it is in no wheel's sum.
		ItemEnum[] items = Enumerable.Range(1, SlotsData.GetSlotsCount() - 1).Select(SlotsData.GetSlotITEMENUM).Distinct().ToArray();
		ItemEnum[] all = { ItemEnum.CASH, ItemEnum.GOLD, ItemEnum.GRANADE, ItemEnum.MEDKIT, ItemEnum.INFINITE_BULLETS,
			ItemEnum.NO_RELOAD, ItemEnum.ARMOR_PIERCING_BULLET, ItemEnum.POWER_UP, ItemEnum.FIRE_RATE_UP,
			ItemEnum.DOUBLE_CASH, ItemEnum.DOUBLE_EXPERIENCE, ItemEnum.DOUBLE_FATAL };
		Assert.Equal(all.OrderBy(i => i), items.OrderBy(i => i));
		Assert.Equal(0, SlotsData.GetSlotSPINWHEEL(0));
		for (int wheel = 1; wheel <= 3; wheel++)
		{
			Assert.True(SlotsData.GetSlotsCountOnSPINWHEEL(wheel) > 0);
			float sum = Enumerable.Range(1, SlotsData.GetSlotsCount() - 1).Where(i => SlotsData.GetSlotSPINWHEEL(i) == wheel).Sum(SlotsData.GetSlotCHANCE);
			// On each wheel the slot chances must add up to 1 within three decimal places.
			Assert.Equal(1f, sum, 3);
		}
		int infinite = Enumerable.Range(1, SlotsData.GetSlotsCount() - 1).First(i => SlotsData.GetSlotITEMENUM(i) == ItemEnum.INFINITE_BULLETS);
		Assert.Equal(-1, SlotsData.GetSlotQUANTITY(infinite));
	}

	[Fact]
	public void SensitivityMatchesTheRoundedDiagonalElseRowZero()
	{
		// Diagonal 4.1 matches row 1, while 5.6 matches no row and gets row 0, so its maximum
		// equals the one for diagonal 0.
		Assert.Equal(1, SensitivityData.FindRowByDiagonal(4.1f));
		Assert.Equal(0, SensitivityData.FindRowByDiagonal(5.6f));
		Assert.Equal(SensitivityData.FindMaxSensitivityByDiagonal(0f), SensitivityData.FindMaxSensitivityByDiagonal(5.6f));
		Assert.True(SensitivityData.FindMinSensitivityByDiagonal(5.6f) <= SensitivityData.FindMaxSensitivityByDiagonal(5.6f));
	}

	[Fact]
	public void BankPacksAreFoundByIdAndByStoreId()
	{
		string[] gold = ShopGold.InAppsGold.Keys.ToArray();
		string[] silver = ShopGold.InAppsSilver.Keys.ToArray();
		for (int i = 0; i < 5; i++)
		{
			// Keys hold their amount after a fixed prefix: Substring(4) of "GOLD75" is "75",
			// silver keys drop six characters, and the shop name begins with that amount and a
			// space.
			Assert.Equal(int.Parse(gold[i].Substring(4)), PurchaseData.GetRealGold(gold[i]));
			Assert.Equal(int.Parse(silver[i].Substring(6)), PurchaseData.GetRealSilver(silver[i]));
			Assert.StartsWith(gold[i].Substring(4) + " ", ShopData.GetGoldNames(i));
			Assert.StartsWith(silver[i].Substring(6) + " ", ShopData.GetSilverNames(i));
		}
		foreach (var pack in ShopGold.InAppsGold.Concat(ShopGold.InAppsSilver))
		{
			// Store ids map both ways, from pack key to store id and back, for every gold and
			// silver pack.
			Assert.Equal(pack.Value, PurchaseData.GetIAPID(pack.Key));
			Assert.Equal(pack.Key, PurchaseData.GetIDByIAPID(pack.Value));
			Assert.True(PurchaseData.GetRealPriceInUSD(pack.Key) > 0);
		}
		Assert.True(PurchaseData.GetRealPriceInUSD("GOLD7200") > PurchaseData.GetRealPriceInUSD("GOLD75"));
	}

	[Fact]
	public void MercenariesHaveLevelsZeroToFiveAndTheTopUpgradePriceReads()
	{
		for (int id = 1; id <= 5; id++)
		{
			for (int lv = 1; lv <= 5; lv++)
				Assert.True(MercenaryData.GetDamage(id, lv) > MercenaryData.GetDamage(id, lv - 1));
			// MercenaryController reads the upgrade price of level lv + 1, also at the top level 5.
			MercenaryData.GetMercenaryCost(id, 6);
		}
	}
}
