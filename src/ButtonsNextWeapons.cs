/*
 * Click handler that asks the guns menu for the next page.
 */
using UnityEngine;

public class ButtonsNextWeapons : MonoBehaviour, IClickable {
	
	public GunsMenuController controller;
	
	public float Clicked(){		
		
		controller.NextPage();
				
		return 0;						
	}					
}
