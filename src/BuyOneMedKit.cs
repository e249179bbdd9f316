/*
 * Sells one medkit for 3 gold coins on a tap. If the balance covers the price, Clicked shows a
 * confirm popup that calls BuyMedkit. Otherwise it shows a popup that opens the gold shop. It
 * returns 0, so taps stay unlocked.
 */
using UnityEngine;

public class BuyOneMedKit : MonoBehaviour, IClickable
{
    public PopupController popupController;
    public UpperBarcontroller upperBarcontroller;
    public MissionArmory missionArmory;

    public float Clicked()
    {
        // The price 3 appears here, in both popup calls and in the debit in BuyMedkit, so all four
        // must change together.
        if(VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 3)
        {
            popupController.ShowBuyItemGoldPopup(3,BuyMedkit,null, "你确定你\n 想要购买 医疗包?\n 这会花费");
        }      
        else
        {
            popupController.ShowBuyItemGoldPopup(3,() => {
                 StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD,true));
            },null,"你没有足够的金子!");
        }     
        return 0;    
    }

    void BuyMedkit()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins",3);
        Global.Medkit = Global.Medkit + 1;
        if(upperBarcontroller != null)
        {
            upperBarcontroller.UpdateStats();
        }
        if(missionArmory != null)
        {
            missionArmory.BoostUpdate();
        }
    }
}
