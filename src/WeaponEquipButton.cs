/*
 * Click handler that sets tutorial page 9 during the tutorial, then opens the equip overlay.
 */
using UnityEngine;

public class WeaponEquipButton : MonoBehaviour, IClickable {

	public WeaponController weaponController;
	
	public float Clicked()
    {
        if (MenuController.IsTutorial)
        {
            MenuController.TutorialPage = 9;
        }
        weaponController.EquipWeapon ();
		return 0;
	}

}
