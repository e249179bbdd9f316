/*
 * A clickable that switches the weapons pane to bombs and returns 0.
 */
using UnityEngine;

public class BombsButton : MonoBehaviour, IClickable {

	public WeaponsController controller;

	public float Clicked()
	{
		controller.SwitchEnum (WeaponsPaneEnum.Bombs);

        return 0f;
	}
}
