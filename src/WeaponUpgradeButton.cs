/*
 * Clickable that upgrades the weapon through WeaponController; while the tutorial runs, it first
 * moves the tutorial to page 6.
 */
using UnityEngine;

public class WeaponUpgradeButton : MonoBehaviour, IClickable
{
    public WeaponController weaponController;
    public float Clicked()
    {

        if (MenuController.IsTutorial)
            MenuController.TutorialPage = 6;
        

        weaponController.UpgradeWeapon();
        return 0;
    }

    
}
