/*
 * Turns this object to face the target every frame, skipping frames where both positions coincide.
 */
using UnityEngine;

public class CameraLooksAtTarget : MonoBehaviour
{
    public GameObject target;	



	void Update () {
		Vector3 pos = target.transform.position - transform.position;

		if (pos != Vector3.zero) {
			transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
		}
	}
}
