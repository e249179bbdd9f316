/*
 * Click handler that moves tutorial page 7 to 10, plays the purchase sound if one is assigned,
 * asks WeaponController to buy ammo, and returns 0.
 */
using UnityEngine;

public class WeaponAmmoButton : MonoBehaviour, IClickable {

	public WeaponController weaponController;
    public AudioSource BuyAmmo;

    public float Clicked() {
        if (MenuController.IsTutorial && MenuController.TutorialPage == 7)
        {
            MenuController.TutorialPage = 10;
        }
        if (BuyAmmo != null)
        {
            BuyAmmo.Play();

        }
        weaponController.AmmoWeapon();
        return 0;
    }
	
}
