/*
 * Sells one grenade for 4 gold coins on a tap. If the balance covers the price, Clicked shows a
 * confirm popup that calls BuyGrenade. Otherwise it shows a popup that opens the gold shop. It
 * returns 0, so Clicker's lock time stays at zero.
 */
using UnityEngine;

public class BuyOneGrenade : MonoBehaviour, IClickable
{
    public PopupController popupController;
    public UpperBarcontroller upperBarcontroller;
    public MissionArmory missionArmory;
    public float Clicked()
    {
        // The price 4 appears here, in both popup calls and in the debit in BuyGrenade, so all
        // four must change together.
        if(VirtualCurrencyManager.GetCurrencyBalance("GoldCoins") >= 4)
        {
            popupController.ShowBuyItemGoldPopup(4,BuyGrenade,null, "你确定你\n 想要购买手榴弹?\n 这会花费");
        }      
        else
        {
            popupController.ShowBuyItemGoldPopup(4,() => {
                 StartCoroutine(MenuController.instance.ShowShop(ShopEnum.GOLD,true));
            },null,"你没有足够的金子!");
        }     
        return 0;    
    }

    void BuyGrenade()
    {
        VirtualCurrencyManager.DebitCurrencyBalance("GoldCoins",4);
        Global.Grenade = Global.Grenade + 1;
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
