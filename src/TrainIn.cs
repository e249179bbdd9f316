/*
 * Play tweens Train to the world origin over 12 seconds with sine easing in and out.
 */
using UnityEngine;

public class TrainIn : MonoBehaviour,IAnimation
{
    public GameObject Train;

    public void Play()
    {        
        iTween.MoveTo(Train, iTween.Hash("position", Vector3.zero, "time", 12f, "easetype", iTween.EaseType.easeInOutSine));   
    }
}
