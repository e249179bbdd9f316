/*
 * Sets the object at local (0, 50, 0) and starts a two-second iTween rise toward (0, 350, 0). It
 * fades the object to 0.8 alpha, then to clear from 0.4 s, and destroys it after one second,
 * before the rise completes.
 */
using UnityEngine;

public class MoveUpAndFadeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		MoveUp();
	}

	void MoveUp () {
		gameObject.transform.localPosition = new Vector3(0,50,0);
		iTween.MoveTo (gameObject, iTween.Hash("position", new Vector3(0,350,0), "time", 2f, "easetype",iTween.EaseType.easeOutQuad));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.8f, "time", 0.3f));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.3f, "delay", 0.4f));
		Invoke("End", 1);
	}

	void End(){
		Destroy(gameObject);
	}
}
