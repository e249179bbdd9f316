/*
 * Click handler that forwards to WeaponController.UnlockGoldWeapon and returns 0.
 */
using UnityEngine;

public class WeaponGoldUnlockButton : MonoBehaviour, IClickable {

	public WeaponController weaponController;

	public float Clicked() {
		weaponController.UnlockGoldWeapon ();
		return 0;
	}
	
}
