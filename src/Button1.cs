/*
 * Click handler that forwards to PopupController.Button1 and returns 0.
 */
using UnityEngine;

public class Button1 : MonoBehaviour, IClickable {
	
	public PopupController popupController;	
	
	public float Clicked(){		
		
		popupController.Button1();		
		
		return 0;						
	}					
}
