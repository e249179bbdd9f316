/*
 * When enabled, pauses the game by setting the time scale to zero and writes the magazine cost of
 * the player's current gun into SliverCSCost.
 */
using UnityEngine;

public class BuySilverHUDController : MonoBehaviour
{
    public TextMesh SilverAmount;
    public TextMesh SliverCSCost;

    void OnEnable()
    {  
        Time.timeScale = 0f;
        UpdateCSCost();
        UpdateSilverAmount();   
    }
          
    void OnDiasable()
    {
    }  

    private void UpdateSilverAmount()
    {
    }

    private void UpdateCSCost()
    {
        // Any weapon state other than Primary shows the secondary gun's cost.
        if(GameController.instance.playercontroller.weaponenum == WeaponEnum.Primary)
        {
            SliverCSCost.text = "I magazine cost : " + GameController.instance.playercontroller.PrimaryGun.CsCost.ToString();
        }
        else
        {
            SliverCSCost.text = "I magazine cost : " + GameController.instance.playercontroller.SecondaryGun.CsCost.ToString();
        }
    }
}
