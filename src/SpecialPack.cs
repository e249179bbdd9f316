/*
 * Builds and rotates the list of special packs on offer, and grants a pack's contents once it is
 * bought. CreateSpecialPacks rebuilds the static specialPacks list from SpecialPacksData, then
 * asks the shop and the active-pack display to rebuild. The active pack is an index into that list
 * stored under "ActiveSpecialPack". The first request picks it at random, and ShowTimeToEnd
 * advances it when the end time has passed. SpecialPackItem copies one data row and, in AddReward,
 * adjusts the index, marks the pack bought, rebuilds the list and grants the rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SpecialPack : MonoBehaviour {
    private static int id = 0;
    /// <summary>
    /// The getter rereads PlayerPrefs each time and maps an index past the end to 0. The setter
    /// wraps anything above the last index to 0 and saves it; with 3 packs, setting 3 stores 0.
    /// </summary>
    public static int SpecialPackId
    {
        get
        {
            id = PlayerPrefs.GetInt("ActiveSpecialPack");
            if (id >= specialPacks.Count)
                id = 0;
            return id;
        }

        set {
            if (value > specialPacks.Count - 1) {
                id = 0;
            } else {
                id = value;
            }
            PlayerPrefs.SetInt("ActiveSpecialPack", id);
            PlayerPrefs.Save();           
        }
    }

    public static List<SpecialPackItem> specialPacks = new List<SpecialPackItem>();    

    public SpecialPack() {
        
    }

	/// <summary>
	/// Old shop entry objects are hidden and destroyed first, and the shop's Init at the end works
	/// from the rebuilt list.
	/// </summary>
	public static void CreateSpecialPacks(){
        if (SpecialPackShopController.instance != null)
        {
            for (int i = 0; i < SpecialPackShopController.instance.Items.Length; i++)
            {
                SpecialPackShopController.instance.Items[i].gameObject.SetActive(false);
                Destroy(SpecialPackShopController.instance.Items[i].gameObject);
            }
        }

        specialPacks = new List<SpecialPackItem>();
		
		for(int i=0; i< SpecialPacksData.GetSpecialPacksLength(); i++){
            // A row qualifies when its PackBought flag is unset or it is repeatable, and its
            // rotation value is 1.
            if (PlayerPrefs.GetInt("PackBought" + i, 0) == 0 || SpecialPacksData.GetIsRepetable(i)){
                if (SpecialPacksData.GetRotation(i) == 1) {
                    bool isAllowed = true;
                    // While KillSwitchManager.newWeapon is false, a pack listing any weapon id of
                    // 16 or higher is left out.
                    if (!KillSwitchManager.newWeapon)
                    {
                        for (int k = 0; k < SpecialPacksData.GetWeapons(i).Length; k++)
                        {
                            if (SpecialPacksData.GetWeapons(i)[k] >= 16)
                                isAllowed = false;
                        }
                    }
                    if(isAllowed) specialPacks.Add(new SpecialPackItem(i));
                }
            }
		}

        if (SpecialPackShopController.instance != null)
        {
            SpecialPackShopController.instance.Init();
        }

        if (ShowActiveSpecialPack.instance != null)
        {
            ShowActiveSpecialPack.instance.Init();
        }  

	}

	public static SpecialPackItem GetSpecialPackById(int id){
		for(int i=0;i<specialPacks.Count;i++){
			if(specialPacks[i].GetId() == id)
				return specialPacks[i];
		}
		return null;
	}

    /// <summary>
    /// Returns 0 when the id is absent, the same value as the first position.
    /// </summary>
    public static int GetSpecialPackNumber(int id)
    {
        for (int i = 0; i < specialPacks.Count; i++)
        {
            if (specialPacks[i].GetId() == id)
                return i;
        }
        return 0;
    }

    /// <summary>
    /// Runs before the bought pack is dropped from the list. If that pack sits before the active
    /// one, the index moves down one so the same pack stays active. If it is the active pack and
    /// the last one, the index wraps to 0. A repeatable pack stays in the list, so the index stays.
    /// </summary>
    public static void SetNextSpecialPack(int id, bool isRepeatable){ 
        if (isRepeatable)
            return;
        int activeIndex = GetSpecialPackNumber(GetActiveSpecialPack().GetId());
        int boughtIndex = GetSpecialPackNumber(id);

        // With packs [4, 7, 9] and 9 active at index 2, buying 4 (index 0) moves the index to 1,
        // which points at 9 once 4 is removed.
        if (boughtIndex < activeIndex)
        {
            SpecialPackId--;
        }
        else if (boughtIndex == activeIndex && activeIndex == specialPacks.Count - 1)
        {
            SpecialPackId = 0;
        }
    }	

	/// <summary>
	/// When no index is stored yet, Random.Range picks one in [0, Count) with the upper bound
	/// excluded. The setter saves it, and that pack's countdown is started.
	/// </summary>
	public static SpecialPackItem GetActiveSpecialPack(){
        SpecialPacksData.Initialize();
        if (PlayerPrefs.HasKey("ActiveSpecialPack"))
        {
            return specialPacks[SpecialPackId];
        }
        else {
            SpecialPackId = UnityEngine.Random.Range(0, specialPacks.Count);
            specialPacks[SpecialPackId].SetEndTime();
            return specialPacks[SpecialPackId];
        }
	}

	public static TimeSpan ShowTimeToEnd(){

		TimeSpan res = GetActiveSpecialPack().GetEndTime().Subtract(DateTime.Now);
		// Once the end has passed, the index advances and wraps to 0 past the end via the setter.
		// The list is rebuilt, the new active pack's timer restarts, and the remaining time is
		// computed again.
		if (res.Ticks <= 0) {
			SpecialPackId++;
            CreateSpecialPacks();
			specialPacks[SpecialPackId].SetEndTime();
			res = GetActiveSpecialPack().GetEndTime() - DateTime.Now;
		}
        return res;
	}	
}

/// <summary>
/// Copy of one SpecialPacksData row, keyed by its row index. The end time lives in a single
/// "SpecialPackEndTime" key that every item reads and writes.
/// </summary>
public class SpecialPackItem{
	public int[] weaponId;
	private string name;
	private string price;
    private string desc;
	private TimeSpan timeAmount;
	private TimeSpan timeCooldown;
	private DateTime endTime;
	private int id;
	private int soft;
	private int hard;
	private int grenade;
	private int medkit;	
	private string bundleId;
	private bool isRepeatable;
	
	/// <summary>
	/// Boost amounts in data order, from infinite bullets at 0 to double fatal at 7; AddReward maps
	/// index i to BoostEnum i+1.
	/// </summary>
	private int[] boosts = new int[8];
	
	public SpecialPackItem(int id){
		weaponId = SpecialPacksData.GetWeapons(id);
		name = SpecialPacksData.GetPackName(id);
		price = SpecialPacksData.GetPrice(id);
		timeAmount = SpecialPacksData.GetTimeAmount(id);
		timeCooldown = SpecialPacksData.GetTimeCooldown(id);
		
		this.id = id;
		soft = SpecialPacksData.GetSoftAmount(id);
		hard = SpecialPacksData.GetHardAmount(id);
		grenade = SpecialPacksData.GetGrenadeAmount(id);
		medkit = SpecialPacksData.GetMedikitAmount(id);
		boosts[0] = SpecialPacksData.GetInfiniteBullets_Amount(id);
		boosts[1] = SpecialPacksData.GetNoReloadAmount(id);
		boosts[2] = SpecialPacksData.GetArmorPierceAmount(id);
		boosts[3] = SpecialPacksData.GetPowerUpAmount(id);
		boosts[4] = SpecialPacksData.GetFireRateAmount(id);
		boosts[5] = SpecialPacksData.GetDoubleCashAmount(id);
		boosts[6] = SpecialPacksData.GetDoubleExpAmount(id);
		boosts[7] = SpecialPacksData.GetDoubleFatalAmount(id);
		isRepeatable = SpecialPacksData.GetIsRepetable(id);

        bundleId = SpecialPacksData.GetBundleId(id);
        desc = SpecialPacksData.GetDescription(id);

        // Each new item loads the one stored end time, so every pack built afterwards reports the
        // same end.
        LoadEndTime();
	}
    public void SetEndTime(){
		endTime = DateTime.Now.Add(timeAmount);
		PlayerPrefs.SetString("SpecialPackEndTime", endTime.ToString());
	}
    public DateTime GetEndTime() {
		return endTime;
	}
    public void SetNotificationEndTime(DateTime notifTime) {
        endTime = notifTime.AddHours(1);
        PlayerPrefs.SetString("SpecialPackEndTime", endTime.ToString());
    }
    /// <summary>
    /// Takes endTime minus hourToDecrement hours, with fractions of a second dropped, and moves it
    /// into the 8:00 to 21:00 window; the end time then becomes that result plus one hour. For
    /// example, an end of 23:30 with a decrement of 1 gives 22:30. Because that is at or after 21,
    /// it becomes 8:00 the next day, and the end moves to 9:00.
    /// </summary>
    public DateTime GetNotificationTime(int hourToDecrement) {

        DateTime notifFireDate = SetDateOfNotif(21, 8, new DateTime(endTime.Year, endTime.Month, endTime.Day, endTime.Hour, endTime.Minute, endTime.Second).AddHours(-hourToDecrement));

        SetNotificationEndTime(notifFireDate);
        return notifFireDate;
	}

    DateTime SetDateOfNotif(int maxHour, int minHour, DateTime notifFireDate)
    {
        DateTime date = notifFireDate;
        if (date.Hour >= maxHour)
        {
            date = new DateTime(date.Year, date.Month, date.Day, minHour, 0, 0).AddDays(1);
        }
        else if (date.Hour < minHour)
        {
            date = new DateTime(date.Year, date.Month, date.Day, minHour, 0, 0);
        }
        return date;
    }

	public void LoadEndTime(){
        if (PlayerPrefs.HasKey("SpecialPackEndTime")) {
			endTime = Convert.ToDateTime(PlayerPrefs.GetString("SpecialPackEndTime"));
		}
	}
	/// <summary>
	/// The index is adjusted while the bought pack is still listed. Only then is the bought flag
	/// saved, so the rebuild drops the pack unless it is repeatable. Rewards come from this item's
	/// own fields afterwards.
	/// </summary>
	public void AddReward(){
        SpecialPack.SetNextSpecialPack(id, isRepeatable);
        PlayerPrefs.SetInt("PackBought" + id, 1);
        PlayerPrefs.Save();

        SpecialPack.CreateSpecialPacks();

        // Indexes 0 to 2 call SetBoostAmountICloude with -1 only when their amount is exactly 1;
        // any other amount there grants nothing. Indexes 3 to 7 add their amount as BoostEnum i+1
        // when it is positive.
        for (int i = 0; i < boosts.Length; i++)
        {
            if (i <= 2) //Какая-то магия просходит с бустами. Прилпось сделать проверку, что бы кидать одного ИФ
            {
                if (boosts[i] == 1)
                {
                    Global.SetBoostAmountICloude((BoostEnum)(i + 1), -1);
                }

            }else
            {
                AddBoost(i + 1, boosts[i]);
            }
            
        }

        if (soft > 0)
        {
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), soft);
        }
        if (hard > 0)
        {
            VirtualCurrencyManager.AddCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), hard);
        }

        if(grenade > 0)
        {
            Global.Grenade += grenade;
        }

        if(medkit > 0)
        {
            Global.Medkit += medkit;
        }
		// A first entry of -1 skips all weapon grants; otherwise every listed id goes through
		// GunData.GunBuy.
		if(weaponId [0] != -1){
			for(int i=0; i<weaponId.Length; i++){	
				GunData.GunBuy (weaponId [i]);
			}

			if (WeaponController.instance != null) {
				WeaponController.instance.UpdateStats();
			}
		}

        UpperBarcontroller.UpdateUpperBarStats();
		PopupController.instance.ShowInfoPopup("Thanks for purchasing\n" + name, null);	
	}
	public void AddBoost(int enumInt, int amount){			
		if(amount > 0)
			Global.AddBoostAmount((BoostEnum)enumInt, amount);	
	}
	
	public string GetName(){
		return name;
	}
	public string GetPrice(){
		return price;
	}
	public int[] GetBoosts(){
		return boosts;
	}
    public int GetId() {
        return id;
    }
	public int GetGrenades() {
		return grenade;
	}
	public int GetMedkit() {
		return medkit;
	}
	public int GetSoft() {
		return soft;
	}
	public int GetHard() {
		return hard;
	}
	public string GetBundle() {		
		return bundleId;
	}
    public string GetDesc()
    {
        return desc;
    }
}
