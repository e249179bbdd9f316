/*
 * Runs the menu's weapon pane, showing the focused gun's state and performing purchases, upgrades,
 * ammo buys, equipping and cooldowns. The static IDFocus is the gun every action applies to;
 * GoToWeapon or UpdateDesc set it, and UpdateStats rebuilds each label and button from GunData.
 * Paid actions check the currency balance, then show either a confirm popup, whose callback does
 * the debit and the GunData change, or a not-enough popup that can open the shop. State changes
 * end with UpdateStats so the pane matches the saved data.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponController : MonoBehaviour, IPane {

    /// <summary>
    /// Assigned only when Start runs, so code that reads it earlier does not see this object.
    /// </summary>
    public static WeaponController instance;
    /// <summary>
    /// Static, so the focused gun is shared by all code and outlives any one instance; it starts at
    /// gun 1.
    /// </summary>
    public static int IDFocus = 1;

    public MenuController menuController;
    public PopupController popupController;
    public GunSwipe gunSwipe;
    public GunDesc gunDesc;
    public WeaponStatisticsController statisticsController;
    public EquipGunController equipGunController;
    public UpperBarcontroller upperBarcontroller;
    public GameObject UpgradeButton;
    public GameObject EquipButton;
    public GameObject UnequipButton;
    public GameObject AmmoButton;
    public GameObject UnlockButton;
    public GameObject UnlockGoldButton;
    public GameObject LeftBook;
    public GameObject RightBook;
    public GameObject Equipped;
    public GameObject Locked;
    public TextMesh UnlockGoldCost;
    public TextMesh UnlockCost;
    public TextMesh UpgradeCost;
    public TextMesh AmmoCost;
    public TextMesh Ammo;
    public TextMesh Lv;

    public AudioSource ShowHideSound;

    public GameObject IsPremium;

    public CoolDownWeaponButton coolDownWeaponButton;
    public GameObject Fade;

    /// <summary>
    /// Cooldown price quoted by CoolDownWeapon and charged by CoolDownWeaponAction, so the amount
    /// confirmed is the amount debited.
    /// </summary>
    float money;
    
    public void Start() {
		instance = this;
	}
	
	public void GoToWeapon(int ID)
	{
		IDFocus = ID;
        gunSwipe.SetFocus(ID);
		menuController.ShowWeaponPane();
	}

	public void UpdateDesc(int ID, Sprite sprite)
	{
		gunDesc.UpdateDesc(ID, sprite);
		// IDFocus must change before UpdateStats, which reads it for every label and button.
		IDFocus = ID;
		UpdateStats();
	}
	
	public void UpdateStats()
	{
		gunSwipe.UpdateData();

		upperBarcontroller.UpdateStats();

		statisticsController.SetStats(IDFocus);
		gunDesc.UpdateStars(IDFocus);

		// Every optional button and badge is hidden first, so only those the branch below turns on
		// stay visible.
		UnlockGoldButton.SetActive(false);
		EquipButton.SetActive(false);
		UnequipButton.SetActive(false);
		UpgradeButton.SetActive(false);
		UnlockButton.SetActive(false);
		AmmoButton.SetActive(false);
		Locked.SetActive(false);
		Equipped.SetActive(false);

        IsPremium.SetActive(GunData.GunIsPremium(IDFocus));
        coolDownWeaponButton.UpdateCoolDown();
		// There are three cases. A gun that is below its level lock and not owned offers only the
		// gold unlock. An owned gun shows its equip state, upgrade and ammo. Any other gun offers
		// the silver unlock. For example, player level 3 with lock 5 and the gun not owned gives
		// the gold button, while level 5 gives the silver one.
		if (Global.Lvl < GunData.GetGunLevelLock(IDFocus) && !GunData.GunIsBought (IDFocus)) {
			UnlockGoldButton.SetActive(true);
			Locked.SetActive(true);
		} else if (GunData.GunIsBought (IDFocus)) {
			// Counts as equipped when it is in the primary slot, or in the secondary slot while
			// that slot is unlocked; otherwise the equip button is offered.
			if (GunData.GetPrimaryWeapon() == IDFocus) {
                Equipped.SetActive(true);
                UnequipButton.SetActive(true);
			} else 
            if (GunData.GetSecondaryWeapon() == IDFocus && GunData.SecondaryGunIsUnlocked())
            {
                Equipped.SetActive(true);
                UnequipButton.SetActive(true);
            }
            else
            {
                EquipButton.SetActive(true);
            }


			// Upgrade is offered while the upgrade level is below the gun's upgrade count; for
			// example, level 2 of 3 shows it and level 3 of 3 hides it.
			if (GunData.GetGunUpgradeLv (IDFocus) < GunData.GetGunUpgradeCount (IDFocus)) {
				UpgradeButton.SetActive(true);
			}
			AmmoButton.SetActive(true);
		} else {
			UnlockButton.SetActive(true);
			Locked.SetActive(true);
		}

		Ammo.text = GunData.GetGunAmmo (IDFocus).ToString ();
        Lv.text = "在等级. " + GunData.GetGunLevelLock(IDFocus).ToString();
        // The upgrade price is refreshed only when the next level is below 4, that is for current
        // levels 0 to 2; at higher levels the label keeps its old text.
        if (GunData.GetGunUpgradeLv (IDFocus)+1 < 4) {
			UpgradeCost.text = GunData.GetGunCost (IDFocus, GunData.GetGunUpgradeLv (IDFocus) + 1).ToString ();
		}
		
		UnlockGoldCost.text = GunData.GetGunGoldUnlock (IDFocus).ToString ();
		// Entry 0 of GetGunCost is the silver unlock price, while upgrades use the next level's
		// entry.
		UnlockCost.text = GunData.GetGunCost (IDFocus, 0).ToString ();
		AmmoCost.text = GunData.GetGunAmmmoCost (IDFocus).ToString ();
	}

	/// <summary>
	/// Slides both book panels on screen over one second, closes any open equip overlay and shows
	/// the fade; the return value 1 matches the tween time.
	/// </summary>
	public float Show()
    {
        ShowHideSound.Play();
		equipGunController.gameObject.SetActive (false);
		iTween.MoveTo (LeftBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (-280, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo (RightBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (83, 70, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Fade.SetActive(true);

        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 5;
        }
        return 1;
    }

	/// <summary>
	/// Slides the panels to off-screen positions over the same one second and removes the fade.
	/// </summary>
	public float Hide()
    {
        ShowHideSound.Play();
        iTween.MoveTo (LeftBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (-530, 0, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo (RightBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (890, 70, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
        Fade.SetActive(false);
        return 1;
	}

	/// <summary>
	/// The price is the next upgrade level's cost, and the confirm path defers the purchase to
	/// UpgradeWeaponAction; the UpdateStats below runs at once, before the player answers.
	/// </summary>
	public void UpgradeWeapon()
	{
		if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= GunData.GetGunCost(IDFocus, GunData.GetGunUpgradeLv(IDFocus) + 1))
		{
			popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(IDFocus, GunData.GetGunUpgradeLv(IDFocus) + 1), UpgradeWeaponAction, delegate { }, "您确定要升级吗?");
		}
		else
		{
			popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(IDFocus, GunData.GetGunUpgradeLv(IDFocus) + 1), delegate {StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER, true)); },delegate { }, "你没有足够的银币!");
		}
		UpdateStats();
	}

	private void UpgradeWeaponAction()
	{
		// Debits before raising the level because the cost expression reads the current level;
		// swapping these lines would charge the price of the level after the one bought.
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins .ToString(), GunData.GetGunCost (IDFocus, GunData.GetGunUpgradeLv (IDFocus) + 1));
		GunData.SetGunUpgradeLv (IDFocus, GunData.GetGunUpgradeLv (IDFocus) + 1);
		UpdateStats ();
	}

	public void EquipWeapon()
	{
		// Opens the equip overlay and installs a back action that closes it and then clears
		// itself, so one back press closes only this overlay.
		equipGunController.gameObject.SetActive (true);
		equipGunController.UpdateView ();
		UpdateStats ();
        Global.BackAction = delegate
        {
            equipGunController.gameObject.SetActive(false);
            Global.BackAction = null;
        };
    }

	public void UnequipWeapon()
	{
        // Both slots are checked separately, so a gun held in both is cleared from both by setting
        // the slot to 0.
        if(GunData.GetPrimaryWeapon() == IDFocus)
        {

            GunData.SetPrimaryWeapon(0);
        }
        if (GunData.GetSecondaryWeapon() == IDFocus)
		{
			GunData.SetSecondaryWeapon (0);
		}
		UpdateStats ();
	}

	public void AmmoWeapon()
	{
		// Ammo has no confirm popup, so the debit and BuyCS happen on the click itself.
		if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins .ToString ()) >= GunData.GetGunAmmmoCost (IDFocus)) {
			VirtualCurrencyManager.DebitCurrencyBalance (CurrencyEnum.NormalCoins .ToString (), GunData.GetGunAmmmoCost (IDFocus));
			GunData.BuyCS (IDFocus);
			UpdateStats ();
		} else {
			popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunAmmmoCost(IDFocus), delegate { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER, true)); }, delegate { }, "你没有足够的银币!");
		}
		
		UpdateStats ();
	}

	public void UnlockWeapon()
	{
		// Confirming runs UnlockWeaponAction, which marks the gun bought and then charges; without
		// enough funds, a popup offers the silver shop instead.
		if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= GunData.GetGunCost(IDFocus, GunData.GetGunUpgradeLv(IDFocus)))
		{
			popupController.ShowBuyItemNormalPopup(GunData.GetGunCost(IDFocus, 0), UnlockWeaponAction, delegate { }, "你确定想要购买?");
		}
		else
		{

            var atributes = new System.Collections.Generic.Dictionary<string, string>();
            atributes.Add("weapon", GunData.GetGunName(IDFocus));
            atributes = new System.Collections.Generic.Dictionary<string, string>();
            atributes.Add("mission", MissionData.MissionToRun.ToString());

            popupController.ShowBuyItemNoEnoughtNormalPopup(GunData.GetGunCost(IDFocus, 0), delegate { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER, true)); }, delegate { }, "你没有足够的银币!");
		}
		UpdateStats();
	}

	private void UnlockWeaponAction()
	{


        // Balances are read here, before the purchase and the debit, so they hold the pre-purchase
        // amounts.
        Firebase.Analytics.Parameter[] param = {
            new Firebase.Analytics.Parameter("soft_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())),
            new Firebase.Analytics.Parameter("hard_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())),
            new Firebase.Analytics.Parameter("weapon_id", IDFocus)
        };

        // GunBuy comes before UpdateStats, so the refreshed pane already shows the gun as owned.
        GunData.GunBuy(IDFocus);
		
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), GunData.GetGunCost(IDFocus, GunData.GetGunUpgradeLv(IDFocus)));

        UpdateStats();
        if (!MenuController.IsTutorial)
        {
            EquipWeapon();
        }
        


    }

    /// <summary>
    /// Gold-price version of UnlockWeapon: confirming runs UnlockGoldWeaponAction, and otherwise a
    /// popup's first choice opens the gold shop.
    /// </summary>
    public void UnlockGoldWeapon()
    {
        if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= GunData.GetGunGoldUnlock(IDFocus))
        {
            popupController.ShowBuyItemGoldPopup(GunData.GetGunGoldUnlock(IDFocus), UnlockGoldWeaponAction, delegate { }, "你确定想要购买?");
        }
        else
        {

            var atributes = new System.Collections.Generic.Dictionary<string, string>();
            atributes.Add("weapon", GunData.GetGunName(IDFocus));
            atributes = new System.Collections.Generic.Dictionary<string, string>();
            atributes.Add("mission", MissionData.MissionToRun.ToString());

            popupController.ShowBuyItemNoEnoughtGoldPopup(GunData.GetGunGoldUnlock(IDFocus), delegate {

                atributes = new System.Collections.Generic.Dictionary<string, string>();
                atributes.Add("hard_price", GunData.GetGunGoldUnlock(IDFocus).ToString());
                atributes.Add("hard_owned_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins .ToString()).ToString());

                StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD, true)); }, delegate {

                    atributes = new System.Collections.Generic.Dictionary<string, string>();
                    atributes.Add("hard_price", GunData.GetGunGoldUnlock(IDFocus).ToString());
                    atributes.Add("hard_owned_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()).ToString());

                }, "你没有足够的金子!");
        }
    }

	private void UnlockGoldWeaponAction()
	{

        Firebase.Analytics.Parameter[] param = {
            new Firebase.Analytics.Parameter("soft_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString())),
            new Firebase.Analytics.Parameter("hard_amount", VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString())),
            new Firebase.Analytics.Parameter("weapon_id", IDFocus)
        };


        GunData.GunBuy(IDFocus);

        Dictionary<string, string> atributes = new Dictionary<string, string>();
        atributes.Add("weapon", GunData.GetGunName(IDFocus));
        atributes = new Dictionary<string, string>();
        atributes.Add("mission", MissionData.MissionToRun.ToString());

        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), GunData.GetGunGoldUnlock(IDFocus));

        UpdateStats();
        // Unlike the silver path, this opens the equip overlay whether or not the tutorial is
        // running.
        EquipWeapon();
    }

    public void CoolDownWeapon()
    {
        money = 0;
        // Cooldown is offered only at half heat or more, and the 1f factor forces float division.
        // For example, 30 of 50 gives 0.6 and offers it, while 20 of 50 gives 0.4 and the click
        // does nothing.
        if (((1f * GunData.GetGunOVERHEATED(IDFocus)) / GunData.GetGunOVERHEAT(IDFocus, 0)) >= 0.5f)
        {
            // The price is kept in the field so the confirm callback charges the quoted amount;
            // the int casts drop any fraction.
            money = GunData.GetGunOVERHEATCost(IDFocus, 0);
            if (VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (int) money)
            {
                popupController.ShowBuyItemNormalPopup((int)money, CoolDownWeaponAction, delegate { }, "你确定\n 想要冷却缩减?");
            }
            else
            {
                popupController.ShowBuyItemNoEnoughtNormalPopup((int)money, delegate { StartCoroutine(MenuController.instance.ShowShop(ShopEnum.SILVER, true)); }, delegate { }, "你没有足够的银币!");
            }
            
        }
    }

    private void CoolDownWeaponAction()
    {
        // Charges the amount stored by CoolDownWeapon, then sets the heat back to 0.
        VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.NormalCoins.ToString(), (int)money);
        GunData.SetGunOVERHEATED(IDFocus, 0);
        UpdateStats();
    }
}
