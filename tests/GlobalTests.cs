/*
 * Covers Global's experience-to-level rule and its change hook, boost counts stored in
 * PlayerPrefs, the daily-task flag, and VirtualCurrencyManager's balances and key migration. Each
 * class calls TestWorld.Fresh in its constructor, so every test starts from emptied prefs and
 * statics.
 */
using UnityEngine;
using Xunit;

public class GlobalTests
{
	public GlobalTests() { TestWorld.Fresh(); }

	[Fact]
	public void OneGainOfExperienceRaisesSeveralLevels()
	{
		int raised = 0;
		// ChangeExp is a static hook. It counts calls here and is set back to null at the end so
		// it does not reach later tests.
		Global.ChangeExp = () => raised++;
		Global.Exp = 49;
		Assert.Equal(1, Global.Lvl);
		// Going from 49 to 600 experience crosses two levels in one assignment (1 to 3). The hook
		// fires twice, and the next threshold becomes 1050.
		Global.Exp = 600;
		Assert.Equal(3, Global.Lvl);
		Assert.Equal(1050, Global.ExpToLvlUp);
		Assert.Equal(2, raised);
		Global.ChangeExp = null;
	}

	[Fact]
	public void BoostAmountStoredAsMinusOneStays()
	{
		Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, 3);
		Assert.Equal(3, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
		// Writes the stored key directly under the name SetBoostAmount uses. After that, a later
		// SetBoostAmount(5) leaves -1 in place, and the test pins this behaviour.
		PlayerPrefs.SetInt("BoostDOUBLE_CASHAmount", -1);
		Global.SetBoostAmount(BoostEnum.DOUBLE_CASH, 5);
		Assert.Equal(-1, Global.GetBoostAmount(BoostEnum.DOUBLE_CASH));
	}

	[Fact]
	public void TheDailyTaskMarkedDoneIsDoneToday()
	{
		Assert.False(Global.DoneTaskForDailyTask());
		// Passing true marks today's task as done. The overload without an argument only reads
		// that state.
		Global.DoneTaskForDailyTask(true);
		Assert.True(Global.DoneTaskForDailyTask());
	}
}

public class VirtualCurrencyTests
{
	public VirtualCurrencyTests() { TestWorld.Fresh(); }

	[Fact]
	public void AddsAndSpendsAndRefusesADebitPastTheBalance()
	{
		VirtualCurrencyManager.Init();
		VirtualCurrencyManager.AddCurrencyBalance("GoldCoins", 30);
		VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 12);
		// With 18 left, a debit of 100 is refused as a whole, so nothing is taken. The second Init
		// then shows that the 18 was stored rather than kept only in memory.
		VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins", 100);
		Assert.Equal(18, VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"));
		VirtualCurrencyManager.Init();
		Assert.Equal(18, VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"));
	}

	[Fact]
	public void InitMovesTheOldCurrencyKeysOnce()
	{
		// Balances seeded under the old-format keys. Init copies them into the current balances
		// and zeroes the old key.
		PlayerPrefs.SetInt("com.outlinegames.unibill.currencies.NormalCoins.balance", 700);
		PlayerPrefs.SetInt("com.outlinegames.unibill.currencies.GoldCoins.balance", 9);
		VirtualCurrencyManager.Init();
		Assert.Equal(700, VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"));
		Assert.Equal(9, VirtualCurrencyManager.GetCurrencyBalance("GoldCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("com.outlinegames.unibill.currencies.NormalCoins.balance"));
		VirtualCurrencyManager.AddCurrencyBalance("NormalCoins", 5);
		// After 5 more coins are added, a second Init gives 705 rather than 1405 or 700. The
		// zeroed old key is not moved again and does not overwrite the new balance.
		VirtualCurrencyManager.Init();
		Assert.Equal(705, VirtualCurrencyManager.GetCurrencyBalance("NormalCoins"));
	}
}
