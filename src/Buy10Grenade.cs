/*
 * Sells 10 grenades for 33 gold. The click checks the balance and opens a confirm popup. The
 * GrenadeXBuy callback debits the gold, adds the grenades and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy10Grenade : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){	
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 33){
			popupController.ShowBuyItemGoldPopup(33, GrenadeXBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}
		return 0;
	}

	void GrenadeXBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 33);			
		Global.Grenade += 10;
		buyItemHUDController.UpdateAmount();
	}
}
