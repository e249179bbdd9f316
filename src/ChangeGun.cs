/*
 * Button shown only when both a primary and a secondary weapon are set above zero. A tap asks
 * GUIController to switch guns.
 */
using UnityEngine;

public class ChangeGun : MonoBehaviour, IClickable
{  
    public GUIController guiController;
    void Start()
    {
        if(GunData.GetPrimaryWeapon() > 0 && GunData.GetSecondaryWeapon() > 0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public float Clicked()
    {
        guiController.ChangeGun();
        return 0;
    }
}
