/*
 * Drives the equip panel for the focused weapon. It shows sprites of the equipped primary and
 * secondary guns, switches the secondary slot between its locked and unlocked views, and lets the
 * player buy that slot for 25 gold. Equipping writes WeaponController.IDFocus into GunData and
 * refreshes the view. Half a second later, Close updates the weapon stats and hides the panel.
 */
using UnityEngine;

public class EquipGunController : MonoBehaviour {
	
	public WeaponController weaponController;
	public PopupController popupController;
	public GameObject WeaponSecondary;
	public GameObject SecondaryUnlock;
	public SpriteRenderer PrimaryGunPlaceHolder;
	public SpriteRenderer SecondaryGunPlaceHolder;
	
	void Start () {
		Init();
	}
	
	private void Init()
	{
		UpdateView();
	}
	
	public void UpdateView()
	{
		// Stored weapon IDs start at 1, and 0 means an empty slot; the sprite index is the ID
		// minus one, so ID 3 shows sprite 2.
		if(GunData.GetPrimaryWeapon() - 1 >= 0)
		{
			PrimaryGunPlaceHolder.gameObject.SetActive(true);
			PrimaryGunPlaceHolder.sprite = WeaponSpriteController.instance.weaponSprites(GunData.GetPrimaryWeapon()-1);
		}
		else
		{
			PrimaryGunPlaceHolder.gameObject.SetActive(false);
		}
		if(GunData.GetSecondaryWeapon() - 1 >= 0)
		{
			SecondaryGunPlaceHolder.gameObject.SetActive(true);
			SecondaryGunPlaceHolder.sprite = WeaponSpriteController.instance.weaponSprites(GunData.GetSecondaryWeapon()-1);
		}
		else
		{
			SecondaryGunPlaceHolder.gameObject.SetActive(false);
		}
		if(GunData.SecondaryGunIsUnlocked() == true)
		{
			SecondaryUnlock.SetActive(false);
			WeaponSecondary.SetActive(true);
		}
		else
		{
			SecondaryUnlock.SetActive(true);
			WeaponSecondary.SetActive(false);
		}
	}
	public void PrimaryGun()
	{
		if(MenuController.IsTutorial == true)
		{
			// During the tutorial, equipping a primary gun moves the tutorial to page 10.
			MenuController.TutorialPage = 10;
		}
		GunData.SetPrimaryWeapon(WeaponController.IDFocus);
		UpdateView();
		// Invoke finds "Close" by name, so renaming that method silently stops the stats refresh and
		// close.
		Invoke("Close",0.5f);
	}
	public void SecondaryGun()
	{
		GunData.SetSecondaryWeapon(WeaponController.IDFocus);
		UpdateView();
		Invoke("Close",0.5f);
	}
	public void Close()
	{	
		weaponController.UpdateStats();
		gameObject.SetActive(false);
	}
	
	public void UnlockSecondary()
	{
		int gold = VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString());
		if(gold >= 25)
		{
			// Confirming this popup runs UnlockSecondaryAction; cancelling does nothing.
			popupController.ShowBuyItemGoldPopup(25, UnlockSecondaryAction, () => { }, "Do you want buy secondary slot?");
		}
		else
		{
			// When gold is short, confirming closes this panel and opens the gold shop.
			popupController.ShowBuyItemNoEnoughtGoldPopup(25, () =>
			{
				Close();
				MenuController.instance.ShowShopGold();
			}, () => { }, "你没有足够的金子!");
		}
	}
	
	private void UnlockSecondaryAction()
	{
		// Debits the 25 gold and marks the slot unlocked in GunData, then redraws so the slot
		// switches to its unlocked view.
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 25);
		GunData.SecondaryGunUnlock();
		UpdateView();
	}
}
