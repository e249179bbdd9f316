/*
 * Passes a click on to GameController.ExitButton and returns 0.
 */
using UnityEngine;

public class ExitButton : MonoBehaviour, IClickable {
	public GameController gameController;
	
	public float Clicked()
	{	
		gameController.ExitButton();
		return 0f;
	}
}
