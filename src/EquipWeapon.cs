/*
 * Switches the linked MissionArmory to this button's weapon when clicked, and returns 0.
 */
using UnityEngine;

public class EquipWeapon : MonoBehaviour, IClickable {
	
	public MissionArmory missionarmory;
	public WeaponEnum weaponenum;
	
	public float Clicked()
	{
		missionarmory.ChangeGun(weaponenum);
		return 0f;
	}
}
