/*
 * Sells 10 medkits for 24 gold. The click checks the balance and opens a confirm popup. The
 * MedkitXBuy callback debits the gold, adds the medkits and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy10Medkit : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 24){
			popupController.ShowBuyItemGoldPopup(24, MedkitXBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}	
		return 0;						
	}
	
	void MedkitXBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 24);			
		Global.Medkit += 10;
		buyItemHUDController.UpdateAmount();
		
	}
}
