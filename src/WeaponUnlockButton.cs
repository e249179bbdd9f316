/*
 * Clickable that unlocks the weapon; while the tutorial runs, it first sets the tutorial page to
 * 4.
 */
using UnityEngine;

public class WeaponUnlockButton : MonoBehaviour, IClickable
{
    public WeaponController weaponController;

    public float Clicked()
    {
        if (MenuController.IsTutorial)
            MenuController.TutorialPage = 4;

        weaponController.UnlockWeapon();
        return 0;
    }
}
