/*
 * Click handler that asks the guns menu to switch to weapon Index.
 */
using UnityEngine;

public class ButtonSwitchWeapon : MonoBehaviour, IClickable {
	
	public GunsMenuController controller;
	public int Index;
	
	public float Clicked(){		
		
		controller.SwitchWeapon(Index);
		
		return 0;						
	}					
}
