/*
 * Shows a short floating label that starts at the right-side anchor, rises 125 units over 2
 * seconds, fades in and then out, and is destroyed after 1 second.
 */
using UnityEngine;

public class OverHeatCostMoveUp : MonoBehaviour {

    void Start()
    {
        transform.localPosition = UIFloatingElement.AdjustPosition(new Vector3(370, 155, -4), UIFloatingElement.UIFloatSide.Right);
        Ammo();
    }

    void Ammo()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(370, 280, -4), UIFloatingElement.UIFloatSide.Right), "time", 2f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.8f, "time", 0.3f));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.0f, "time", 0.3f, "delay", 0.4f));
        // End is invoked by its name, so renaming the method stops the object from being removed.
        Invoke("End", 1);
    }
	
    void End()
    {
        Destroy(gameObject);
    }

}
