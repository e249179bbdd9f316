/*
 * Sells 3 medkits for 8 gold. The click checks the balance and opens a confirm popup. The
 * MedkitIIIBuy callback debits the gold, adds the medkits and refreshes the HUD counts.
 */
using UnityEngine;

public class Buy3Medkit : MonoBehaviour, IClickable {
	
	public BuyItemHUDController buyItemHUDController;
	public PopupController popupController;
	
	public float Clicked(){
				
		if(VirtualCurrencyManager.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 8){
			popupController.ShowBuyItemGoldPopup(8, MedkitIIIBuy, null);
		}
		else{
			popupController.ShowInfoPopup("Not enough Gold.", null);
		}	

		return 0;						
	}
	
	void MedkitIIIBuy(){
		VirtualCurrencyManager.DebitCurrencyBalance(CurrencyEnum.GoldCoins.ToString(), 8);			
		Global.Medkit+=3;
		buyItemHUDController.UpdateAmount();
		
	}
}
