/*
 * Equips the boost on the linked MissionArmory when clicked, and returns 0.
 */
using UnityEngine;

public class EquipBoostButton : MonoBehaviour, IClickable {
	
	public MissionArmory missionarmory;
	
	public float Clicked()
	{
		missionarmory.EquipBoost();
		return 0f;
	}
}
