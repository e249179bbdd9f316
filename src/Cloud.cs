/*
 * Drifts a cloud diagonally in local space with iTween. MoveTo heads 1200 units up and right over
 * Time seconds. Reset shifts the cloud back 1200 on both axes and starts the move again.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

	public float Time = 20f;

	void Start()
	{
		MoveTo ();
	}

	private void MoveTo()
	{
		Vector3 moveTo = new Vector3(this.gameObject.transform.localPosition.x + 1200f , this.gameObject.transform.localPosition.y + 1200f, this.gameObject.transform.localPosition.z);

		iTween.MoveTo(this.gameObject, iTween.Hash("position", moveTo, "islocal", true, "time", Time, "easetype", iTween.EaseType.linear, "oncomplete", "Reset"));
	}

	private void Reset()
	{
		this.gameObject.transform.localPosition = new Vector3(this.gameObject.transform.localPosition.x - 1200f , this.gameObject.transform.localPosition.y - 1200f, this.gameObject.transform.localPosition.z);

		MoveTo();
	}

	void Update()
	{
		// Once x or y passes 700, the tween is stopped early and the cloud wraps back. For
		// example, an x of 701 becomes -499.
		if (this.gameObject.transform.localPosition.x > 700 || this.gameObject.transform.localPosition.y > 700) {
			iTween.Stop (this.gameObject);

			Reset ();
		}

	}

}
