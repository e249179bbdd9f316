/*
 * Sells 3 grenades for 11 gold. The click checks the balance and opens a confirm popup. The
 * GrenadeIIIBuy callback debits the gold, adds the grenades and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy3Grenade : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){		
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 11){
			popupController.ShowBuyItemGoldPopup(11, GrenadeIIIBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}		
		return 0;						
	}
	
	void GrenadeIIIBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 11);			
		Global.Grenade+=3;
		buyItemHUDController.UpdateAmount();
	}
}
