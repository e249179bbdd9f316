/*
 * Clickable that tells the assigned WeaponController to unequip the weapon, then returns 0.
 */
using UnityEngine;

public class WeaponUnequipButton : MonoBehaviour, IClickable
{
    public WeaponController weaponController;

    public float Clicked()
    {
        weaponController.UnequipWeapon();
        return 0;
    }
}
