/*
 * Keeps the game's settings, progress and inventory in PlayerPrefs behind static properties, so
 * any script reads and writes them through Global without an instance. Most setters write one key
 * and call PlayerPrefs.Save at once, and getters supply a default when the key is missing. A few
 * members add logic: LastGameStatus updates win and loss streaks here and in the rater session
 * info, Exp drives level-ups through CheckLvl and LvlUp, Sensitivity clamps to a range loaded once
 * from screen size, and ZombieKilledToday resets when the date changes. Static Action fields let
 * UI react to music, sound and experience changes.
 */
using UnityEngine;
using System;

// game-global persistence and state manager
public class Global : MonoBehaviour
{
	public const bool forceAdsAlways = false;
	public const float AplicationVersion=1.20f;
	public static System.Action BackAction;
	public static string SceneName;
	
	public static int RateLaterClicked {
		get{ return PlayerPrefs.GetInt ("RateLaterClicked",0); }
		set { PlayerPrefs.SetInt ("RateLaterClicked",value++); PlayerPrefs.Save (); }
	}
	static LastGame lastGameStatus;
	/// <summary>
	/// These streak and balance counters, like lastGameStatus, live only in memory, unlike the
	/// PlayerPrefs-backed properties, so they start at zero each time the app starts.
	/// </summary>
	public static int WinGameCounterInRow;
	public static int LostGameCounterInRow;
	public static int GameCounterInRow;
	public static int GameBalance;
	/// <summary>
	/// Setting the status updates the counters before storing it. WIN raises GameBalance and the
	/// win streak and zeroes the loss streak; LOST lowers GameBalance, raises the loss streak and
	/// zeroes the win streak; any other value zeroes both streaks. Example: win, win, loss leaves
	/// WinGameCounterInRow 0, LostGameCounterInRow 1, GameBalance 1.
	/// </summary>
	public static LastGame LastGameStatus  {
		get{ return lastGameStatus; }
		set{ 
					if (value==LastGame.WIN)
					{
						GameBalance++;		
						WinGameCounterInRow++;
									
						// The rater session counters move in step with the local ones; its
						// GameCounter counts wins and losses alike.
						MIVEFEN.Rater.Example.SessionInfo.GameCounter++;
						MIVEFEN.Rater.Example.SessionInfo.GameBalance++;
						MIVEFEN.Rater.Example.SessionInfo.WonInARow++;
					}else
					{
						WinGameCounterInRow=0;
					}
					if (value==LastGame.LOST)
					{
						GameBalance--;
						LostGameCounterInRow++;

						MIVEFEN.Rater.Example.SessionInfo.GameCounter++;
						MIVEFEN.Rater.Example.SessionInfo.GameBalance--;
						// The session balance is floored at zero, while GameBalance here can go
						// negative.
						if (MIVEFEN.Rater.Example.SessionInfo.GameBalance<0) MIVEFEN.Rater.Example.SessionInfo.GameBalance = 0;
						MIVEFEN.Rater.Example.SessionInfo.WonInARow = 0;
					}else
					{
						LostGameCounterInRow=0;
					}
						lastGameStatus=value;
		}
	}
	/// <summary>
	/// Held in memory only, so it counts losses since the app started.
	/// </summary>
	static int lostGameCounterInSesion;
	public static int LostGameCounterInSesion {
		get{ return lostGameCounterInSesion; }
		set { lostGameCounterInSesion = value; }
	}
	public static int ShopEntry {
		get{ return PlayerPrefs.GetInt ("ShopEntry",0); }
		set { PlayerPrefs.SetInt ("ShopEntry",value); PlayerPrefs.Save (); }
	}
	
	public static int SesionCounter {
		get{ return PlayerPrefs.GetInt ("SesionCounter",0); }
		set { PlayerPrefs.SetInt ("SesionCounter",value); PlayerPrefs.Save (); }
	}
	
	/// <summary>
	/// Bools are stored as 1 or 0; any stored value other than 1 reads as false.
	/// </summary>
	public static bool NoAds {
		get{ return PlayerPrefs.GetInt ("NoAds",0)==1; }
		set { if (value) PlayerPrefs.SetInt ("NoAds",1); else PlayerPrefs.SetInt ("NoAds",0); PlayerPrefs.Save (); }
	}
	public static bool GetStarterPack {
		get{ return PlayerPrefs.GetInt ("GetStarterPack",0)==1; }
		set { if (value) PlayerPrefs.SetInt ("GetStarterPack",1); else PlayerPrefs.SetInt ("GetStarterPack",0); PlayerPrefs.Save (); }
	}
	/// <summary>
	/// Defaults to 1, so music is on until turned off. The value is saved before ChangeMusicVolume
	/// runs, so listeners read the new setting.
	/// </summary>
	public static bool MusicVolume {
		get{ return PlayerPrefs.GetInt ("MusicVolume",1)==1; }
		set { if (value) PlayerPrefs.SetInt ("MusicVolume",1); else PlayerPrefs.SetInt ("MusicVolume",0); PlayerPrefs.Save ();
			if (ChangeMusicVolume!=null) ChangeMusicVolume(); }
	}
	/// <summary>
	/// Null while nobody listens; the volume setters check for null before invoking.
	/// </summary>
	public static System.Action ChangeMusicVolume;
	public static System.Action ChangeSoundVolume;
	public static bool SoundVolume {
		get{ return PlayerPrefs.GetInt ("SoundVolume",1)==1; }
		set { if (value) PlayerPrefs.SetInt ("SoundVolume",1); else PlayerPrefs.SetInt ("SoundVolume",0); PlayerPrefs.Save ();
			if (ChangeSoundVolume!=null) ChangeSoundVolume(); }
	}
	public static bool Notyfication {
		get{ return PlayerPrefs.GetInt ("Notyfication",1)==1; }
		set { if (value) PlayerPrefs.SetInt ("Notyfication",1); else PlayerPrefs.SetInt ("Notyfication",0); PlayerPrefs.Save (); }
	}
	
	static int senscounter;
	/// <summary>
	/// MaxX and MinX stay zero until Sensitivity is first read.
	/// </summary>
	public static int MaxX;
	public static int MinX;
	
	/// <summary>
	/// The range is loaded once from the screen diagonal on first read and cached in MaxX and MinX.
	/// With nothing stored the midpoint is the default: MinX 10 and MaxX 30 give (30-10)/2+10 = 20.
	/// Clamping happens on read only, so the setter keeps an out-of-range value but reads report it
	/// within bounds.
	/// </summary>
	public static int Sensitivity {
		get{
			if (!DiagonalLoaded) {
				// Setting DiagonalLoaded back to false makes the next read reload the range.
				DiagonalLoaded=true;
				MaxX = SensitivityData.FindMaxSensitivityByDiagonal(DisplayMetricsAndroid.screenInches);
				MinX = SensitivityData.FindMinSensitivityByDiagonal(DisplayMetricsAndroid.screenInches);	
			}
			return Mathf.Clamp(PlayerPrefs.GetInt("Sensitivity", ((MaxX-MinX)/2)+MinX),MinX,MaxX );
		}
		set { PlayerPrefs.SetInt ("Sensitivity",value); PlayerPrefs.Save (); }
	}
	public static bool DiagonalLoaded;
	public static int BossKilled {
		get{ return PlayerPrefs.GetInt ("BossKilled",0); }
		set { PlayerPrefs.SetInt ("BossKilled",value); PlayerPrefs.Save (); }
	}
	public static int MissionToBoss {
		get{ return PlayerPrefs.GetInt ("MissionToBoss",5); }
		set { PlayerPrefs.SetInt ("MissionToBoss",value); PlayerPrefs.Save (); }
	}
	
	/// <summary>
	/// Assigning false does nothing, so once true the flag stays true.
	/// </summary>
	public static bool FirstPurchaseBonusRewarded {
		get{ return PlayerPrefs.GetInt ("FirstPurchaseBonusReward",0)==1; }
		set { if (value) {PlayerPrefs.SetInt ("FirstPurchaseBonusReward",1);PlayerPrefs.Save ();} }
	}



	
	public static int Lvl {
		get{ return PlayerPrefs.GetInt ("PlayerLevel",1); }
		set { PlayerPrefs.SetInt ("PlayerLevel",value); PlayerPrefs.Save ();}
	}
	
	public static int LvlShowPopup {
		get{ return PlayerPrefs.GetInt ("LvlShowPopup",1); }
		set { PlayerPrefs.SetInt ("LvlShowPopup",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionsOnMap {		
		get{ return 3; }
		set { PlayerPrefs.SetInt ("MissionsOnMap",value); PlayerPrefs.Save ();}
	}
	public static System.Action ChangeExp;
	/// <summary>
	/// The value is saved, then CheckLvl runs before ChangeExp, so listeners already see any new
	/// Lvl.
	/// </summary>
	public static int Exp {
		get{ return PlayerPrefs.GetInt ("PlayerExp",0); }
		set{ PlayerPrefs.SetInt ("PlayerExp",value); PlayerPrefs.Save ();CheckLvl(); if (ChangeExp!=null) ChangeExp();}
	}
	
	/// <summary>
	/// A cumulative Exp threshold, not the amount still needed; it starts at 50 and LvlUp raises
	/// it.
	/// </summary>
	public static int ExpToLvlUp {
		get{ return PlayerPrefs.GetInt ("ExpToLvlUp",50); }
		set { PlayerPrefs.SetInt ("ExpToLvlUp",value); PlayerPrefs.Save ();}
	}
	
	/// <summary>
	/// The step added to the threshold, from the current Lvl: 50, plus 300 once Lvl is at least 2,
	/// plus 100 per level above 1. Level 1 gives 50, level 2 gives 450, level 3 gives 550.
	/// </summary>
	public static int ExpForNextLv() {
		int count = 50;
		if (Lvl>=2) count+=300;
		return count + ((Lvl-1)*100);
		
	}

	/// <summary>
	/// LvlUp calls back into this check, so one large gain can raise several levels.
	/// </summary>
	static void CheckLvl() {
		if (ExpToLvlUp <= Exp) LvlUp ();
	}
	
	/// <summary>
	/// Lvl rises before ExpForNextLv reads it, so the step uses the new level. From a fresh start
	/// with Exp set to 600: Lvl 2, threshold 50+450=500; 600 is at least 500, so Lvl 3, threshold
	/// 500+550=1050, and the loop stops.
	/// </summary>
	static void LvlUp() {
		Lvl++;
		ExpToLvlUp+= ExpForNextLv ();
		CheckLvl ();
	}
	
	public static int PurchaseCounter {
		get{ return PlayerPrefs.GetInt ("PurchaseCounter",0); }
		set { PlayerPrefs.SetInt ("PurchaseCounter",value); PlayerPrefs.Save ();}
	}
	
	public static int TotalGameCounter {
		get{ return PlayerPrefs.GetInt ("TotalGameCounter",0); }
		set { PlayerPrefs.SetInt ("TotalGameCounter",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionDone{
		get{ return PlayerPrefs.GetInt ("MissionDone",0); }
		set { PlayerPrefs.SetInt ("MissionDone",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionSDone{
		get{ return PlayerPrefs.GetInt ("MissionSDone",0); }
		set { PlayerPrefs.SetInt ("MissionSDone",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionADone{
		get{ return PlayerPrefs.GetInt ("MissionADone",0); }
		set { PlayerPrefs.SetInt ("MissionADone",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionBDone{
		get{ return PlayerPrefs.GetInt ("MissionBDone",0); }
		set { PlayerPrefs.SetInt ("MissionBDone",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionCDone{
		get{ return PlayerPrefs.GetInt ("MissionCDone",0); }
		set { PlayerPrefs.SetInt ("MissionCDone",value); PlayerPrefs.Save ();}
	}
	
	public static int MissionDDone{
		get{ return PlayerPrefs.GetInt ("MissionDDone",0); }
		set { PlayerPrefs.SetInt ("MissionDDone",value); PlayerPrefs.Save ();}
	}
	
	public static int HealthLeft {
		get{ return PlayerPrefs.GetInt ("HealthLeft",0); }
		set { PlayerPrefs.SetInt ("HealthLeft",value); PlayerPrefs.Save ();}
	}
	
	public static int ZombieKilledTotal {
		get{ return PlayerPrefs.GetInt ("ZombieKilledTotal",0); }
		set { PlayerPrefs.SetInt ("ZombieKilledTotal",value); PlayerPrefs.Save ();}
	}
	
	public static int Headshots {
		get{ return PlayerPrefs.GetInt ("Headshots",0); }
		set { PlayerPrefs.SetInt ("Headshots",value); PlayerPrefs.Save ();}
	}
	
	public static int Shots {
		get{ return PlayerPrefs.GetInt ("Shots",0); }
		set { PlayerPrefs.SetInt ("Shots",value); PlayerPrefs.Save ();}
	}
	
	public static int Hits{
		get{ return PlayerPrefs.GetInt ("Hits",0); }
		set { PlayerPrefs.SetInt ("Hits",value); PlayerPrefs.Save ();}
	}

	public static int RevivePurchased{
		get{ return PlayerPrefs.GetInt ("RevivePurchased",0); }
		set { PlayerPrefs.SetInt ("RevivePurchased",value); PlayerPrefs.Save ();}
	}
	
	public static int CriticalHits {
		get{ return PlayerPrefs.GetInt ("CriticalHits",0); }
		set { PlayerPrefs.SetInt ("CriticalHits",value); PlayerPrefs.Save ();}
	}
	
	public static int ArmorLv {
		get{ return PlayerPrefs.GetInt ("ArmorLv",1); }
		set { PlayerPrefs.SetInt ("ArmorLv",value); PlayerPrefs.Save ();}
	}
	
	public static int Armor {
		get{ return PlayerPrefs.GetInt ("Armor",0); }
		set { PlayerPrefs.SetInt ("Armor",value); PlayerPrefs.Save ();}
	}
	
	public static int ArmorMAX {
		get{ return PlayerPrefs.GetInt ("ArmorMAX",60); }
		set { PlayerPrefs.SetInt ("ArmorMAX",value); PlayerPrefs.Save ();}
	}
	
	/// <summary>
	/// The key is built from the enum name as Boost, the name, then Amount.
	/// </summary>
	public static int GetBoostAmount(BoostEnum boost){
		return PlayerPrefs.GetInt ("Boost"+boost.ToString()+"Amount",0);
	}
	
	/// <summary>
	/// A stored -1 blocks writes through this method, so that value stays fixed here;
	/// AddBoostAmount has no such check.
	/// </summary>
	public static void SetBoostAmount(BoostEnum boost, int amount){
		if (PlayerPrefs.GetInt ("Boost"+boost.ToString()+"Amount",0)!=-1)
		{
			PlayerPrefs.SetInt ("Boost"+boost.ToString()+"Amount",amount);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Uses the same key as GetBoostAmount, so both read the same count.
	/// </summary>
	public static int GetBoostAmountICloude(BoostEnum boost){
		return PlayerPrefs.GetInt ("Boost"+boost.ToString()+"Amount",0);
	}
	
	/// <summary>
	/// Same key and the same -1 rule as SetBoostAmount.
	/// </summary>
	public static void SetBoostAmountICloude(BoostEnum boost, int amount){
		if (PlayerPrefs.GetInt ("Boost"+boost.ToString()+"Amount",0)!=-1)
		{
			PlayerPrefs.SetInt ("Boost"+boost.ToString()+"Amount",amount);
			
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// Adds with no bound or -1 check; a negative amount subtracts.
	/// </summary>
	public static void AddBoostAmount(BoostEnum boost, int amount){
		int total = PlayerPrefs.GetInt ("Boost"+boost.ToString()+"Amount",0);
		total+=amount;
		PlayerPrefs.SetInt ("Boost"+boost.ToString()+"Amount",total);
		PlayerPrefs.Save ();
		

	}
	
	public static int Grenade {
		get{ return PlayerPrefs.GetInt ("Grenade",0); }
		set { PlayerPrefs.SetInt ("Grenade",value); PlayerPrefs.Save (); }
	}
	
	public static int Medkit {
		get{ return PlayerPrefs.GetInt ("Medkit",0); }
		set { PlayerPrefs.SetInt ("Medkit",value); PlayerPrefs.Save (); }
	}
	
	public static int WIDTH=1024;
	public static int HEIGHT=768;
	
	public static int ContentMileStoneVersion{
		get{ return PlayerPrefs.GetInt ("ContentMileStoneVersion",1); }
		set { PlayerPrefs.SetInt ("ContentMileStoneVersion",value); PlayerPrefs.Save (); }
	}
	
	public static string UDeviceId {
		get{ return PlayerPrefs.GetString ("UDeviceId",string.Empty); }
		set { PlayerPrefs.SetString ("UDeviceId",value); PlayerPrefs.Save ();}
	}
	
	/// <summary>
	/// Getter and setter both compare the stored LastClean string with today's date; on a mismatch
	/// the count is zeroed and today stored, so the first access on a new day starts at 0. The date
	/// string comes from DateTime.ToString with the current culture, so a culture change also
	/// triggers a reset.
	/// </summary>
	public static int ZombieKilledToday{
		get{
			if (PlayerPrefs.GetString ("LastClean",string.Empty) != System.DateTime.Now.Date.ToString()) {
				PlayerPrefs.SetInt ("GetZombieKilledToday",0);
				PlayerPrefs.SetString ("LastClean",System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save ();
			}
			return PlayerPrefs.GetInt ("GetZombieKilledToday",0); }
		set { 
			// Repeating the reset here means a plain assignment on a new day also records today in
			// LastClean.
			if (PlayerPrefs.GetString ("LastClean",string.Empty) != System.DateTime.Now.Date.ToString()) {
				PlayerPrefs.SetInt ("GetZombieKilledToday",0);
				PlayerPrefs.SetString ("LastClean",System.DateTime.Now.Date.ToString());
				PlayerPrefs.Save ();
			}
			PlayerPrefs.SetInt ("GetZombieKilledToday",value); 
			PlayerPrefs.Save (); }
	}
	/// <summary>
	/// The key includes today's date string, so each day starts unflagged and earlier days' keys
	/// stay stored.
	/// </summary>
	public static bool DoneTaskForDailyTask() {
		return PlayerPrefs.GetInt ("DoneTaskForDailyTask"+System.DateTime.Now.Date.ToString(),0)==1;
	}
	public static void TakeTaskForDailyTask() {
		PlayerPrefs.SetInt ("DoneTaskForDailyTask"+System.DateTime.Now.Date.ToString(),1);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Passing false leaves the flag unchanged; nothing here clears it.
	/// </summary>
	public static void DoneTaskForDailyTask(bool done) {
		if (done) {
			PlayerPrefs.SetInt ("DoneTaskForDailyTask"+System.DateTime.Now.Date.ToString(),1);
			PlayerPrefs.Save ();
		}
	}
	
	/// <summary>
	/// FirstRun is set and saved before the grants, so later calls skip them. Grenade and Medkit go
	/// through their setters, so each grant is saved.
	/// </summary>
	public static void Init() {
		if (PlayerPrefs.GetInt("FirstRun", 0)!=1){
			PlayerPrefs.SetInt("FirstRun", 1);
			PlayerPrefs.Save();
			
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), StartValuesData.GetStartSoft());
			VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), StartValuesData.GetStartHard());
			Grenade+=StartValuesData.GetStartGranade();
			Medkit+=StartValuesData.GetStartMedkit();
		}
	}

	public static bool no_soft_no_ammo_primary
	{
		get{ return PlayerPrefs.GetInt ("no_soft_no_ammo_primary",0)==1; }
		set { if (value) PlayerPrefs.SetInt ("no_soft_no_ammo_primary",1); else PlayerPrefs.SetInt ("no_soft_no_ammo_primary",0); PlayerPrefs.Save (); }
	}
	
	/// <summary>
	/// Assigning adds to the stored total instead of replacing it: with 4 stored, gameCounter = 1
	/// stores 5. No Save follows the write.
	/// </summary>
	public static int gameCounter {
		get{ return PlayerPrefs.GetInt ("gameCounter",0); }
		set { PlayerPrefs.SetInt ("gameCounter",(PlayerPrefs.GetInt ("gameCounter",0)+ value)); }
	}
	
}
