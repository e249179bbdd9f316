/*
 * Inspector settings for mocked interstitial delivery, counter and show trigger names, custom
 * prefs and a mock locale.
 */
using UnityEngine;

public class ExampleSettings : ScriptableObject
{
	public float mockInterstitialReceiveDelay;
	public bool mockInterstitialReceiveResult;
    public string[] counterTriggers = { "counter_ingame_1" };
    public string[] showTriggers = { "trigger_ingame_1" };

    public bool usesCustomPrefs; //Should set to false when releasing!

	public string mockLocale;
}
