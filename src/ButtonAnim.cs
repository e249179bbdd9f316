/*
 * Press feedback for a button. The target shrinks on mouse down and returns to its recorded scale
 * on mouse up, with both tweens ignoring time scale so they work while paused.
 */
using UnityEngine;

public class ButtonAnim : MonoBehaviour {
	
	/// <summary>
	/// The target's resting scale, recorded by Start or Init. It is zero until one of them runs.
	/// </summary>
	private Vector3 scaleFrom;
	public GameObject target;
	public float scaleTo = 0.9f;
	public bool isActive = true;

	public bool DontRescaleOnEnable;

	
	// Use this for initialization
	public void Start () {
		if (target == null) {
			target = gameObject;
		}
		
		scaleFrom = target.transform.localScale;
	}

	public void Init(GameObject target){
		this.target = target;
		scaleFrom = target.transform.localScale;
	}
	
	void OnMouseUp () {
		if (isActive) {
			iTween.ScaleTo(target, iTween.Hash("scale", scaleFrom, 
			                                   "time", 0.05f,
			                                   "delay", 0f,
			                                   "easetype", iTween.EaseType.easeOutCubic,
			                                   "ignoretimescale", true));
		}
	}
	
	void OnMouseDown () {

		if (!Clicker.touchLock) {
			if(isActive)
				iTween.ScaleTo(target, iTween.Hash("scale", scaleFrom * scaleTo, 
				                                   "time", 0.05f,
				                                   "delay", 0f,
				                                   "easetype", iTween.EaseType.easeOutCubic,
				                                   "ignoretimescale", true));
		}
	}
	
	public void OnEnable()
	{
		if (isActive && !DontRescaleOnEnable) {
			// Skipped while scaleFrom is still zero, which holds on an enable that comes before
			// Start has recorded the scale.
			if(scaleFrom!=Vector3.zero)
				target.transform.localScale = scaleFrom;
		}
	}
}
