/*
 * KillSwitchManager.SetConfig reads a JSON config into five static fields. A complete config is
 * applied, IsReady becomes true, and at least starterGift is saved to PlayerPrefs. The second test
 * shows that a config missing a key is not applied: the values from the earlier full config stay
 * in force.
 */
using UnityEngine;
using Xunit;

public class KillSwitchTests
{
	const string Full = "{\"tutorial\": false, \"newMap\": false, \"starterGift\": 2, \"showEntry\": false, \"privacyPolicy\": 1}";

	public KillSwitchTests() { TestWorld.Fresh(); }

	[Fact]
	public void AFullConfigIsAppliedAndSaved()
	{
		KillSwitchManager.SetConfig(Full);

		Assert.False(KillSwitchManager.tutorial);
		Assert.False(KillSwitchManager.newMap);
		Assert.Equal(2, KillSwitchManager.starterGift);
		Assert.False(KillSwitchManager.showEntry);
		Assert.Equal(1, KillSwitchManager.privacyPolicy);
		Assert.True(KillSwitchManager.IsReady());
		Assert.Equal(2, PlayerPrefs.GetInt("starterGift", 0));
	}

	[Fact]
	public void AConfigWithAKeyMissingBringsBackTheSavedCopy()
	{
		KillSwitchManager.SetConfig(Full);
		// This config lacks privacyPolicy. Even its four present keys are not taken, so every
		// field keeps the value from Full.
		KillSwitchManager.SetConfig("{\"tutorial\": true, \"newMap\": true, \"starterGift\": 0, \"showEntry\": true}");

		Assert.False(KillSwitchManager.tutorial);
		Assert.False(KillSwitchManager.newMap);
		Assert.Equal(2, KillSwitchManager.starterGift);
		Assert.False(KillSwitchManager.showEntry);
		Assert.Equal(1, KillSwitchManager.privacyPolicy);
	}
}
