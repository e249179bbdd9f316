/*
 * Click handler that forwards to PopupController.Button2 and returns 0.
 */
using UnityEngine;

public class Button2 : MonoBehaviour, IClickable {
	
	public PopupController popupController;	
	
	public float Clicked(){		
		
		popupController.Button2();		
		
		return 0;						
	}					
}
