/*
 * On click, an unlocked boost slot is emptied through the armory. A locked slot offers a gold
 * unlock costing 5 * 2^(slot-1): 5 for slot 1 and 20 for slot 3. If the gold balance is short, it
 * offers the gold shop instead.
 */
using UnityEngine;

public class UnequipBoost : MonoBehaviour, IClickable {

	public int slot;
	public MissionArmory missionArmory;

	public float Clicked ()
	{
		if (BoostData.GetBoostSlotUnlocked (slot)) {
			missionArmory.UnequipBoost (slot);
		} else {
			int cost = (int)(5f * Mathf.Pow(2f,slot-1)); 
			if (VirtualCurrencyManager.GetCurrencyBalance (CurrencyEnum.GoldCoins.ToString ()) >= cost) {
				missionArmory.popupcontroller.ShowBuyItemGoldPopup (cost, UnlockBoostSlot, null, "Unlock extra boost slot?");
			} else {
				missionArmory.popupcontroller.ShowBuyItemNoEnoughtGoldPopup (cost, () => {
					MenuController.instance.ShowShopGold ();
				}, null);
			}
		}
		return 0;
	}

	void UnlockBoostSlot(){
		BoostData.BoostSlotUnlock(slot);
		// The cost is computed again with the same formula as in Clicked.
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(),(int)(5f * Mathf.Pow(2f,slot-1)));
		missionArmory.BoostSlotUpdate();
		missionArmory.upperBarcontroller.UpdateStats();
	}
}
