/*
 * Makes the object pulse endlessly: PulseIn scales it to 1.5 and on completion calls PulseOut,
 * which scales it to 1.1 and calls PulseIn again, each step taking 0.7 seconds.
 */
using UnityEngine;

public class PulseNote : MonoBehaviour {

    // Use this for initialization
    void Start () {
        PulseIn();
	}

    void PulseIn()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.5f, "time", 0.7f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseOut", "onupdatetarget", gameObject));

    }

    void PulseOut()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one * 1.1f, "time", 0.7f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "PulseIn", "onupdatetarget", gameObject));

    }
}
