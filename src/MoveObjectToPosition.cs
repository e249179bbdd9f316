/*
 * After startTimeDelay, either on Start or when ForceStart is called, snaps ObjectToMove to
 * StartPosition and tweens it to EndPosition with iTween over time seconds using the chosen ease.
 * With IsLoop, each cycle restarts from the start point time plus timeBetweenLoop seconds later.
 */
using UnityEngine;

public class MoveObjectToPosition : MonoBehaviour {

	public float startTimeDelay;
	public  GameObject ObjectToMove;
	public  GameObject StartPosition;
	public  GameObject EndPosition;
    public bool IsLoop;
    public float timeBetweenLoop;
	public float time = 3f;
	public iTween.EaseType EaseType;
	public bool PlayOnStart = true;
	// Use this for initialization
	void Start () {
		if(PlayOnStart){
			Invoke("Move", startTimeDelay);
		}
	}
	
	public void ForceStart (){
		Invoke("Move", startTimeDelay);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Move is called by name through Invoke, so renaming it stops both the first move and the
	/// loop.
	/// </summary>
	void Move (){
		ObjectToMove.transform.position= StartPosition.transform.position;
		iTween.MoveTo(ObjectToMove, iTween.Hash("position", EndPosition.transform.position, "time", time, "easetype",EaseType));
        if ( IsLoop )
        {
            Invoke("Move", time + timeBetweenLoop);
        }
	}
}
