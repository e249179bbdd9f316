/*
 * Tweens its own object to the inspector-set in or out position. Each direction has its own
 * duration and easing, and both positions default to the world origin.
 */
using UnityEngine;

public class TrainMoving : MonoBehaviour {

    public float TrainInTime;
    public iTween.EaseType TrainInEaseType;
    public Vector3 TrainInPosition = Vector3.zero;
    public float TrainOutTime;
    public iTween.EaseType TrainOutEaseType;
    public Vector3 TrainOutPosition = Vector3.zero;

    void Start () {
	
	}
    void MoveIn()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", TrainInPosition, "time", TrainInTime, "easetype", TrainInEaseType));
    }
    void MoveOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", TrainOutPosition, "time", TrainOutTime, "easetype", TrainOutEaseType));
    }

}
