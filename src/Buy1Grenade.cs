/*
 * Sells one grenade for 4 gold. The click checks the balance and opens a confirm popup. The
 * GrenadeIBuy callback debits the gold, adds the grenade and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy1Grenade : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){		
		
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 4){
			popupController.ShowBuyItemGoldPopup(4, GrenadeIBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}		

		return 0;						
	}
	
	void GrenadeIBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 4);			
		Global.Grenade+=1;
		buyItemHUDController.UpdateAmount();
	}
}
