/*
 * Click handler that starts a boost purchase on MissionArmory and returns 0.
 */
using UnityEngine;

public class BuyBoostButton : MonoBehaviour, IClickable {
	
	public MissionArmory missionarmory;
	
	public float Clicked(){
		missionarmory.BuyBoost();
		return 0;						
	}
}
