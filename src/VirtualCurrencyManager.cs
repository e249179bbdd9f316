/*
 * Keeps the NormalCoins and GoldCoins balances in obscured ints and writes every change to
 * ObscuredPrefs under Soft and Hard. Init must run before balances are read; it loads both saved
 * values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public  class VirtualCurrencyManager  {

	static ObscuredInt soft = 0;
	static ObscuredInt hard = 0;

	/// <summary>
	/// Any name other than the two currency strings yields 0.
	/// </summary>
	public static int GetCurrencyBalance(string currencyName){
		switch(currencyName){
			case "NormalCoins":
				return soft;
			case "GoldCoins":
				return hard;
		}
		return 0;
	}

	public static void AddCurrencyBalance(string currencyName, int value ){
		switch(currencyName){
			case "NormalCoins":
				soft += value;
				ObscuredPrefs.SetInt("Soft",soft);
				break;

			case "GoldCoins":
				hard  += value;
				ObscuredPrefs.SetInt("Hard",hard);
				break;
		}
	}

	public static void DebitCurrencyBalance(string currencyName, int value ){
		switch(currencyName){
			case "NormalCoins":
				// A debit larger than the balance is skipped silently, so a balance never goes
				// negative here and the caller gets no error.
				if(soft >= value){
					soft -=value ;
					ObscuredPrefs.SetInt("Soft",soft);
				}
				break;

			case "GoldCoins":
				if(hard  >= value){
					hard  -= value;
					ObscuredPrefs.SetInt("Hard",hard);
				}
				break;
		}
	}

	public static void Init(){

		int newSoft = PlayerPrefs.GetInt(string.Format("com.outlinegames.unibill.currencies.{0}.balance",CurrencyEnum.NormalCoins),0);
		int newHard = PlayerPrefs.GetInt(string.Format("com.outlinegames.unibill.currencies.{0}.balance",CurrencyEnum.GoldCoins),0);
		// Nonzero balances under the unibill PlayerPrefs keys overwrite both saved values. Zeroing
		// those keys afterwards stops the copy from happening again on the next Init.
		if(newHard  != 0 || newSoft != 0){
			ObscuredPrefs.SetInt("Soft",newSoft);
			ObscuredPrefs.SetInt("Hard",newHard);
			PlayerPrefs.SetInt(string.Format("com.outlinegames.unibill.currencies.{0}.balance",CurrencyEnum.NormalCoins),0);
			PlayerPrefs.SetInt(string.Format("com.outlinegames.unibill.currencies.{0}.balance",CurrencyEnum.GoldCoins),0);
		}

		soft = ObscuredPrefs.GetInt("Soft",0);
		hard  = ObscuredPrefs.GetInt("Hard",0);
	}

	static void SavePrefs(){
		ObscuredPrefs.SetInt("Soft",soft);
		ObscuredPrefs.SetInt("Hard",hard);
	}
}
