/*
 * Generic button that calls a method on another component by name.
 */
using UnityEngine;

public class Button : MonoBehaviour {

	public MonoBehaviour control;
	public string methodToCall;
	public AudioSource Click;
	public bool coins = false;
	public AudioSource Coins;
	public GameObject PlayCoins;

	public void OnTouchUp () {

        // These two checks advance the tutorial from page 4 to 5 and from 6 to 7. Page 4 becomes
        // 5, not 7, because the second check looks for 6.
        if (MenuController.IsTutorial && MenuController.TutorialPage == 4) {
            MenuController.TutorialPage = 5;
        }
        if (MenuController.IsTutorial && MenuController.TutorialPage == 6) {
            MenuController.TutorialPage = 7;
        }
        if (coins==true && Coins != null && PopupController.PlayCoins){
			Coins.Play();
		}
		if (Click != null) {
			Click.Play();
		} 
		// Runs the method named in methodToCall on control through MonoBehaviour.Invoke, with zero
		// delay.
		control.Invoke (methodToCall, 0);
	}

	void OnMouseUp () {
		// Mouse releases are ignored while Clicker.touchLock is set.
		if (!Clicker.touchLock) {
			OnTouchUp();
		}
	}
}
