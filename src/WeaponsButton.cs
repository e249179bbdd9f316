/*
 * Clickable that switches the WeaponsController to the Weapons tab, then returns 0.
 */
using UnityEngine;

public class WeaponsButton : MonoBehaviour, IClickable
{
    public WeaponsController controller;

    public float Clicked()
    {
        controller.SwitchEnum(WeaponsPaneEnum.Weapons);
        return 0;
    }
}
