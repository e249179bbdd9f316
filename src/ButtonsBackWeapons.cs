/*
 * Click handler that asks the guns menu for the previous page.
 */
using UnityEngine;

public class ButtonsBackWeapons : MonoBehaviour, IClickable {
	
	public GunsMenuController controller;
	
	public float Clicked(){		
		
		controller.BackPage();	
		
		return 0;						
	}					
}
