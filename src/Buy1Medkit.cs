/*
 * Sells one medkit for 3 gold. The click checks the balance and opens a confirm popup. The
 * MedkitIBuy callback debits the gold, adds the medkit and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy1Medkit : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 3){
			popupController.ShowBuyItemGoldPopup(3, MedkitIBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}			

		return 0;						
	}
	
	void MedkitIBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 3);			
		Global.Medkit+=1;
		buyItemHUDController.UpdateAmount();
		
	}
}
