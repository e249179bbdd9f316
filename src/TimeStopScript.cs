/*
 * After timetostop seconds, sets Time.timeScale each frame from curve, sampled at the time since
 * the stop began.
 */
using UnityEngine;

public class TimeStopScript : MonoBehaviour {


    public AnimationCurve curve;
    public float timetostop;
    private bool isStopping = false;
    public float timeinstop = 0;


	// Use this for initialization
	void Start ()
	{
	    Invoke("StopTime", timetostop);
	}

    void StopTime()
    {
        isStopping = true;
    }
	// Update is called once per frame
	void Update () {

	    if (isStopping)
	    {
	        // Unscaled time keeps the curve advancing even as timeScale falls toward zero.
	        timeinstop += Time.unscaledDeltaTime;
            
	        Time.timeScale = curve.Evaluate(timeinstop);
	    }
     

	}
}
