/*
 * Runs the armory pane where the player picks guns, boosts and armor before a mission. Show slides
 * two book panels into view with iTween and refreshes every display from saved data, and Hide
 * slides them off screen. ChangeGun records which slot is being edited in weaponFocus and opens
 * the gun selector, and SetGun later writes the chosen ID into that slot. Boost holds the focused
 * boost that equip and buy actions use, and those actions fill BoostSlots, which PlayMission saves
 * before loading the "LoadGame" scene. Armor purchases debit currency, then FillArmor blocks
 * MenuController.CanPlayMission until armor reaches its cap.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MissionArmory : MonoBehaviour, IPane
{
	public static MissionArmory instance;

	public MenuController menucontroller;
	public PopupController popupcontroller;
	public UpperBarcontroller upperBarcontroller;
	public GunSelect gunselect;
	/// <summary>
	/// Slot that SetGun writes to. It is set only by ChangeGun, so ChangeGun must run before the
	/// selector calls SetGun.
	/// </summary>
	public WeaponEnum weaponFocus;
	/// <summary>
	/// Focused boost used by SetBoost, EquipBoost, BuyBoost, BoostBought and BoostDoubleClick; it
	/// must match an entry in Boosts, because GetBoost returns null otherwise.
	/// </summary>
	public BoostEnum Boost = BoostEnum.INFINITE_BULLETS;
	/// <summary>
	/// Copies of the chosen IDs, updated only in SetGun; UpdateGun reads GunData instead of these
	/// fields.
	/// </summary>
	public int PrimaryGun;
	public int SecondaryGun;
	
	public SpriteRenderer PrimaryGunPlaceHolder;
	public SpriteRenderer SecondaryGunPlaceHolder;
	public GameObject SecondaryGunLock;

	public TextMesh PrimaryGunName;
	public TextMesh SecondaryGunName;

	public GameObject LeftBook;
	public GameObject RightBook;

	public GameObject PlayButton;
	public GameObject SelectMissionButton;

	public SpriteRenderer BoostPlaceHolder;
	public TextMesh BoostDesc;

	public TextMesh Medkit;
	public TextMesh Grenade;

	public GameObject ArmorUpgradeButton;
	public GameObject ArmorRepairButton;
	public SpriteRenderer ArmorUpgradeButtonSR;
	public SpriteRenderer ArmorRepairButtonSR;
	public TextMesh ArmorDesc;

	public GameObject[] BoostSlotTextures;
	public GameObject[] BoostIcons;
	/// <summary>
	/// Loadout shown on the pane; an entry holds NOPE when empty and LOCK when its slot is not
	/// unlocked.
	/// </summary>
	public BoostSlot[] BoostSlots;
	/// <summary>
	/// Catalogue searched by GetBoost; BoostSlotUpdate indexes it directly with saved values and
	/// with index 9, so it needs at least ten entries.
	/// </summary>
	public Boost[] Boosts;

	public GameObject Fade;
	/// <summary>
	/// Sprite given to a slot when it is emptied.
	/// </summary>
	public Sprite Nope;
	public AudioSource ShowHideAudio;

	// Use this for initialization
	public void Start ()
	{
		instance = this;
		PlayButton.SetActive (false);
		SelectMissionButton.SetActive (true);

	}

	/// <summary>
	/// Returns 1f, the length of the one-second book tweens, so the caller can wait for the slide
	/// to end. The four refreshes run before the tween starts, so the panels arrive already up to
	/// date.
	/// </summary>
	public float Show ()
	{
		ShowHideAudio.Play ();
		Fade.SetActive (true);

		PlayButton.SetActive (true);
		SelectMissionButton.SetActive (false);
		BoostSlotUpdate ();
		BoostUpdate ();
		ArmorUpdate ();
		UpdateGun ();
		iTween.MoveTo (LeftBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (-175, 105, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo (RightBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (Vector3.zero, UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));

		return 1f;
	}
	
	public float Hide ()
	{
		ShowHideAudio.Play ();
		Fade.SetActive (false);

		PlayButton.SetActive (false);
		SelectMissionButton.SetActive (true);
		// Moves the books to ±1000 on x, relative to the screen sides, which places them outside
		// the view used in Show.
		iTween.MoveTo (LeftBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (-1000, 105, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo (RightBook, iTween.Hash ("position", UIFloatingElement.AdjustPosition (new Vector3 (1000, 0, 0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));

		return 1f;
	}

	public void PlayMission ()
	{
		// Gun IDs start at 1, so 0 or less means nothing is equipped; in that case the player is
		// sent to the primary selector and the mission does not start.
		if (GunData.GetPrimaryWeapon () <= 0 && GunData.GetSecondaryWeapon () <= 0) {
			popupcontroller.ShowInfoPopup ("你需要装备枪!", null);
			this.ChangeGun (WeaponEnum.Primary);
			return;	
		}

		for (var i = 0; i < BoostSlots.Length; i++) {
			// Every slot index is saved, including slots that hold NOPE or LOCK.
			BoostData.SetBoostEquiped (BoostSlots [i].BoostEnum, i);

			if (BoostSlots [i].BoostEnum == BoostEnum.INFINITE_BULLETS) {
				AchievementData.SetAchievementCompleteProgress (33, 100);
			}

			if (BoostSlots [i].BoostEnum == BoostEnum.NO_RELOAD) {
				AchievementData.SetAchievementCompleteProgress (31, 100);
			}

			if (BoostSlots [i].BoostEnum == BoostEnum.ARMOR_PIERCING_BULLET) {
				AchievementData.SetAchievementCompleteProgress (32, 100);
			}
		}

		// Nothing here waits for a FillArmor run to finish; MenuController.CanPlayMission is only
		// set, not read, in this class.
		SceneManager.LoadScene ("LoadGame");


	}

	public void ChangeGun (WeaponEnum weapon)
	{
		// The secondary slot must be unlocked first. If it is not, the player is offered the
		// unlock for 25 gold when the balance covers it, or else a prompt whose accept action
		// opens the gold shop.
		if (weapon == WeaponEnum.Secondary) {
			if (GunData.SecondaryGunIsUnlocked ()) {
				Global.BackAction += CloseChangeGun;
				this.weaponFocus = weapon;
				this.gunselect.gameObject.SetActive (true);
				this.gunselect.UpdateGunSelect ();
			} else if (VirtualCurrencyManager.GetCurrencyBalance ("GoldCoins") >= 25) {
				popupcontroller.ShowBuyItemGoldPopup (25, UnlockSecondaryAction, () => {
				}, "你想买副插槽吗?");
			} else {
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (25, () => {
					StartCoroutine (MenuController.instance.ShowShop (ShopEnum.GOLD, true));
				}, () => {
				}, "你没有足够的金子!");
			}
		} else {
			// The primary path assigns BackAction, which replaces any handler, while the secondary
			// path above adds CloseChangeGun to it.
			Global.BackAction = CloseChangeGun;
			this.weaponFocus = weapon;
			this.gunselect.gameObject.SetActive (true);
			this.gunselect.UpdateGunSelect ();
		}

	}

	void CloseChangeGun ()
	{
		// Clears every back handler, not only CloseChangeGun.
		Global.BackAction = null;
		this.gunselect.gameObject.SetActive (false);
	}

	void UnlockSecondaryAction ()
	{
		// Debits the same 25 gold that ChangeGun showed in the popup. The secondary placeholder
		// still stays hidden until a secondary gun with an ID above 0 is chosen.
		VirtualCurrencyManager.DebitCurrencyBalance ("GoldCoins", 25);
		if (UpperBarcontroller.instance != null) {
			UpperBarcontroller.instance.UpdateStats ();
		}
		GunData.SecondaryGunUnlock ();
		UpdateGun ();
	}

	public void SetGun (int ID)
	{

		// No case is listed for values other than Primary and Secondary; for those, nothing is
		// saved but the selector still closes and the view redraws.
		switch (this.weaponFocus) {
		case WeaponEnum.Primary:
			{                
				GunData.SetPrimaryWeapon(ID);
				this.PrimaryGun = ID;
				break;
			}
		case WeaponEnum.Secondary:
			{
				GunData.SetSecondaryWeapon(ID);
				this.SecondaryGun = ID;
				break;
			}
		}
		this.gunselect.gameObject.SetActive (false);
		UpdateGun ();
	}

	private void UpdateGun ()
	{
		// Sprites are indexed from 0 and IDs from 1. For example, ID 3 shows weaponSprites(2) and
		// GunData.GetGunName(3). With ID 0 the earlier sprite and name stay on screen.
		if (GunData.GetPrimaryWeapon () - 1 >= 0) {
			PrimaryGunPlaceHolder.sprite = WeaponSpriteController.instance.weaponSprites (GunData.GetPrimaryWeapon () - 1);

			PrimaryGunName.text = GunData.GetGunName (GunData.GetPrimaryWeapon ());
		}

		// The secondary gun appears only when the slot is unlocked and a gun with an ID above 0 is
		// set; otherwise the lock overlay is shown.
		if (GunData.SecondaryGunIsUnlocked () && GunData.GetSecondaryWeapon () > 0) {
			SecondaryGunPlaceHolder.gameObject.SetActive (true);
			SecondaryGunName.gameObject.SetActive (true);
			SecondaryGunPlaceHolder.sprite = WeaponSpriteController.instance.weaponSprites (GunData.GetSecondaryWeapon () - 1);
			SecondaryGunName.text = GunData.GetGunName (GunData.GetSecondaryWeapon ());
			SecondaryGunLock.SetActive (false);
		} else {
			SecondaryGunPlaceHolder.gameObject.SetActive (false);
			SecondaryGunName.gameObject.SetActive (false);
			SecondaryGunLock.SetActive (true);
		}
	}

	public void SetBoost (BoostEnum boost, Sprite sprite)
	{
		this.Boost = boost;
		this.BoostPlaceHolder.sprite = sprite;
		// Looks up the name through GetBoost, so a boost missing from Boosts throws here.
		this.BoostDesc.text = GetBoost (boost).name;
	}

	public void EquipBoost ()
	{
		// A locked boost shows the level it needs next to the player's current level; a boost with
		// a count of 0 does nothing.
		if (GetBoost (Boost).GetLock ()) {
			string message = "这个额外的项目是 \n 解锁在等级 " + GetBoost (Boost).LvToUnlock.ToString () + ".\n你现在的等级是 " + Global.Lvl.ToString () + ".";
			popupcontroller.ShowInfoPopup (message, null);
		} else if (GetBoost (Boost).GetCount () != 0) {
			// Scans the slots in order and stops at the first slot that already holds this boost,
			// so the same boost is never equipped twice. Otherwise it fills the first NOPE slot,
			// and LOCK slots are skipped. For example, with [POWER_UP, NOPE, LOCK], equipping
			// DOUBLE_CASH fills slot 1. If no slot is free, nothing changes.
			for (int i = 0; i < this.BoostSlots.Length; i++) {
				if (BoostSlots [i].BoostEnum == this.Boost) {
					break;
				}
				if (BoostSlots [i].BoostEnum == BoostEnum.NOPE) {
					BoostSlots [i].BoostTexture.sprite = BoostPlaceHolder.sprite;
					BoostSlots [i].BoostEnum = this.Boost;
					break;		
				}
			}
		}
	}

	public void UnequipBoost (int i)
	{
		// i must be a valid index into BoostSlots, because it is used without a bounds check.
		BoostSlots [i].BoostTexture.sprite = Nope;
		BoostSlots [i].BoostEnum = BoostEnum.NOPE;
	}

	public void BuyBoost ()
	{
		if (GetBoost (Boost).GetLock ()) {
			string message = "这个额外的项目是 \n 解锁在等级 " + GetBoost (Boost).LvToUnlock.ToString () + ".\n你现在的等级是 " + Global.Lvl.ToString () + ".";
			popupcontroller.ShowInfoPopup (message, null);
		} else if (GetBoost (Boost).PriceGold <= VirtualCurrencyManager.GetCurrencyBalance ("GoldCoins")) {
			// On confirm, BoostBought grants the boost and only then debits PriceGold.
			popupcontroller.ShowBuyItemGoldPopup (GetBoost (Boost).PriceGold, BoostBought, null);
		} else {
			// When the player cannot afford the boost, INFINITE_BULLETS shows a popup whose accept
			// action does nothing, and the other purchasable boosts open the gold shop. Values not
			// listed, such as NOPE, show no popup.
			switch (Boost) {
			case BoostEnum.INFINITE_BULLETS:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
				}, () => {
				});
				break;
			case BoostEnum.NO_RELOAD:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;

			case BoostEnum.ARMOR_PIERCING_BULLET:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;

			case BoostEnum.POWER_UP:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;

			case BoostEnum.FIRE_RATE_UP:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;
				
			case BoostEnum.DOUBLE_CASH:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;
				
			case BoostEnum.DOUBLE_EXPERIENCE:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;
				
			case BoostEnum.DOUBLE_FATAL:
				popupcontroller.ShowBuyItemNoEnoughtGoldPopup (GetBoost (Boost).PriceGold, () => {
					menucontroller.ShowShopGold ();
				}, () => {
				});
				break;
			}
		}
	}
	
	public void BoostBought ()
	{
		Boost boost = GetBoost (Boost);
		// INFINITE_BULLETS, NO_RELOAD and ARMOR_PIERCING_BULLET call BuyInfi, and the consumable
		// boosts each add 2 uses.
		switch (boost.BoostEnum) {
		case BoostEnum.INFINITE_BULLETS:
			boost.BuyInfi ();
			break;

		case BoostEnum.NO_RELOAD:
			boost.BuyInfi ();
			break;

		case BoostEnum.ARMOR_PIERCING_BULLET:
			boost.BuyInfi ();
			break;

		case BoostEnum.POWER_UP:
			boost.AddBoosts (2);
			break;

		case BoostEnum.FIRE_RATE_UP:
			boost.AddBoosts (2);
			break;

		case BoostEnum.DOUBLE_CASH:
			boost.AddBoosts (2);
			break;

		case BoostEnum.DOUBLE_EXPERIENCE:
			boost.AddBoosts (2);
			break;

		case BoostEnum.DOUBLE_FATAL:
			boost.AddBoosts (2);
			break;
		}

		// The price is read from the boost again, so it matches the amount shown in the confirm
		// popup.
		VirtualCurrencyManager.DebitCurrencyBalance ("GoldCoins", boost.PriceGold);
		BoostUpdate ();
	}
	
	public void BoostDoubleClick ()
	{
		// Sends a double click to the lock message, to a purchase when none are owned, or to
		// equipping.
		if (GetBoost (Boost).GetLock ()) {
			string message = "这个额外的项目是 \n 解锁在等级 " + GetBoost (Boost).LvToUnlock.ToString () + ".\n你现在的等级是 " + Global.Lvl.ToString () + ".";
			popupcontroller.ShowInfoPopup (message, null);
		} else if (GetBoost (Boost).GetCount () == 0) {
			BuyBoost ();
		} else {
			EquipBoost ();
		}
	}

	public void BoostUpdate ()
	{
		Grenade.text = "手榴弹 x" + Global.Grenade;
		Medkit.text = "健康 x" + Global.Medkit;
		for (int i = 0; i < Boosts.Length; i++) {
			// The return values are discarded, so this loop matters only for what these calls do
			// inside Boost.
			Boosts [i].GetCount ();
			Boosts [i].GetLock ();
		}
	}

	public void BoostSlotUpdate ()
	{
		// A missing "BoostSlot0" key reads as the default 9, and so does a stored 9; either way it
		// is stored as 8 before the slots load.
		if (PlayerPrefs.GetInt ("BoostSlot0", 9) == 9) {
			PlayerPrefs.SetInt ("BoostSlot0", 8);
		}

		for (int i = 0; i < BoostSlots.Length; i++) {
			// Each slot i loads the Boosts index saved under "BoostSlot"+i, which defaults to 8.
			// For example, slot 2 with no key shows Boosts[8].
			BoostSlots [i].BoostEnum = Boosts [PlayerPrefs.GetInt ("BoostSlot" + (i).ToString (), 8)].BoostEnum;
			BoostSlots [i].BoostTexture.sprite = Boosts [PlayerPrefs.GetInt ("BoostSlot" + (i).ToString (), 8)].BoostTexture;
			// Slot 0 always counts as unlocked. Any other slot that BoostData reports locked is
			// overwritten with LOCK and the texture of Boosts[9], whatever was saved for it.
			if (!BoostData.GetBoostSlotUnlocked (i) && i != 0) {
				BoostSlots [i].BoostEnum = BoostEnum.LOCK;
				BoostSlots [i].BoostTexture.sprite = Boosts [9].BoostTexture;
			}
		}
	}

	public void ArmorUpdate ()
	{
		// Armor actions open at player level 5. Below that level, both buttons are greyed; from
		// level 5 on, they are green and the text shows current and maximum armor.
		if (Global.Lvl < 5) {
			ArmorDesc.text = "5级解锁。";
			ArmorRepairButtonSR.color = new Color (0.5f, 0.5f, 0.5f);
			ArmorUpgradeButtonSR.color = new Color (0.5f, 0.5f, 0.5f);
		} else {

			ArmorDesc.text = "健康 " + Global.Armor.ToString () + "/" + Global.ArmorMAX.ToString ();
			ArmorRepairButtonSR.color = new Color (0.45f, 0.6f, 0.01f);
			ArmorUpgradeButtonSR.color = new Color (0.45f, 0.6f, 0.01f);
		}
		// From ArmorLv 10 the upgrade button is hidden; nothing in this class shows it again.
		if (Global.ArmorLv >= 10) {
			ArmorUpgradeButton.SetActive (false);
		}
		// This check runs last, so full armor greys the repair button even after the green colour
		// above was set.
		if (Global.Armor == Global.ArmorMAX) {
			ArmorRepairButtonSR.color = new Color (0.5f, 0.5f, 0.5f);
		}
	}

	public void ArmorUpgrade ()
	{
		// Uses the same limits as ArmorUpdate, so a greyed or hidden button does nothing.
		if (Global.ArmorLv >= 10 || Global.Lvl < 5) {
			return;
		}
		// An upgrade costs as much gold as the current ArmorLv; for example, ArmorLv 3 costs 3
		// gold.
		int price = Global.ArmorLv;
		if (VirtualCurrencyManager.GetCurrencyBalance ("GoldCoins") >= price) {
			popupcontroller.ShowBuyItemGoldPopup (price, ArmorUpgradeConfirm, null, "你确定\n 想要升级装甲?\n 这会花费");
		} else {
			popupcontroller.ShowBuyItemNoEnoughtGoldPopup (price, () => {
				StartCoroutine (MenuController.instance.ShowShop (ShopEnum.GOLD, true));
			}, null);
		}
	}

	void ArmorUpgradeConfirm ()
	{
		MenuController.CanPlayMission = false;
		// The debit comes before the increment, so the charge matches the price shown in the
		// popup.
		VirtualCurrencyManager.DebitCurrencyBalance ("GoldCoins", Global.ArmorLv);
		Global.ArmorLv++;
		// Each upgrade raises the cap by 10, and FillArmor then tops armor up to it. For example,
		// 40/40 becomes 50/50 over 10 frames.
		Global.ArmorMAX += 10;
		upperBarcontroller.UpdateStats ();
		MonoBehExtensions.StartCoroutine (this, new MonoBehExtensions.CoroutineTask (FillArmor));
	}

	public void ArmorRepair ()
	{
		if (Global.Armor != Global.ArmorMAX && Global.Lvl >= 5) {
			// Repair costs silver (NormalCoins): 20 per missing point plus 50 per armor level. For
			// example, Armor 30, ArmorMAX 50 and ArmorLv 2 give 20*20 + 2*50 = 500.
			int price = (Global.ArmorMAX - Global.Armor) * 20 + Global.ArmorLv * 50;
			if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.NormalCoins.ToString ()) >= price) {

				popupcontroller.ShowBuyItemNormalPopup (price, ArmorRepairConfirm, null, "你确定\n 想要修复护甲?\n 这会花费");
			} else {
				popupcontroller.ShowBuyItemNoEnoughtNormalPopup (price, () => {
					StartCoroutine (MenuController.instance.ShowShop (ShopEnum.SILVER, true));
				}, null, "你没有足够的银币!");
			}
		}
	}

	public void ArmorRepairConfirm ()
	{
		MenuController.CanPlayMission = false;
		// Recomputes the same formula as ArmorRepair at debit time, so the two must stay
		// identical.
		VirtualCurrencyManager.DebitCurrencyBalance (CurrencyEnum.NormalCoins.ToString (), (Global.ArmorMAX - Global.Armor) * 20 + Global.ArmorLv * 50);
		upperBarcontroller.UpdateStats ();
		MonoBehExtensions.StartCoroutine (this, new MonoBehExtensions.CoroutineTask (FillArmor));
	}

	private IEnumerator FillArmor ()
	{
		// Adds one point per frame and redraws after each point. If armor is already at or above
		// the cap, the loop is skipped and the flag is restored at once.
		while (Global.Armor<Global.ArmorMAX) {
			Global.Armor++;
			ArmorUpdate ();
			yield return null;
		}
		MenuController.CanPlayMission = true;
	}

	public Boost GetBoost (BoostEnum boost)
	{
		// Returns the first entry with a matching BoostEnum, or null when there is none; most
		// callers use the result without a null check.
		for (int i = 0; i < Boosts.Length; i++) {
			if (Boosts [i].BoostEnum == boost) {
				return Boosts [i];
			}
		}
		return null;
	}
}
