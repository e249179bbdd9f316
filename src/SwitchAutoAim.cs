/*
 * Toggles between the auto-aim and normal viewfinders on click, starting with auto-aim on. Over
 * half a second, the button fades to full opacity when auto-aim is on and to half when it is off.
 */
using UnityEngine;

public class SwitchAutoAim : MonoBehaviour, IClickable {
    public GameController gameController;

    bool AutoAimIsOn = true;

	public float Clicked() {
		AutoAimIsOn = !AutoAimIsOn;
		UpdateAutoAim ();
		return 0;
	}

	void Start() {
		UpdateAutoAim ();
	}

	void UpdateAutoAim() {
		gameController.autoAimViewFinder.gameObject.SetActive (AutoAimIsOn);
		gameController.NormalViewFinder.SetActive (!AutoAimIsOn);
		if (AutoAimIsOn) {
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		} else {
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad));
		}
	}
}
