/*
 * Pulses the object's scale between 1 and 1.7 with iTween, each tween's completion starting the
 * other, until StopPulse clears the flag.
 */
using UnityEngine;

public class IconPulse : MonoBehaviour 
{
    private bool pulse = false;
    
	public void StartPulse()
    {
        pulse = true;

        PulseIn();
    }


    void PulseIn()
    {
        // Only the grow step checks the flag, so after StopPulse a running tween still finishes
        // and the shrink returns the icon to scale 1 before the loop ends.
        if (pulse)
        {
            iTween.ScaleTo
            (
                gameObject,
                iTween.Hash
                (
                    "scale", Vector3.one*1.7f, 
                    "time", 0.3f,
                    "easetype", iTween.EaseType.easeInCubic,
                    "oncomplete", "PulseOut" ,
                    "onupdatetarget", gameObject
            )
            );
        }
    }

    void PulseOut()
    {
        iTween.ScaleTo
        (
            gameObject,
            iTween.Hash
            (
                "scale", Vector3.one,
                "time", 0.3f,
                "easetype", iTween.EaseType.easeInCubic,
                "oncomplete", "PulseIn" ,
                "onupdatetarget", gameObject
            )
        );
    }

    public void StopPulse()
    {
        pulse = false;
    }
    
    
}
