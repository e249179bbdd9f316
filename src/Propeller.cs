using UnityEngine;

public class Propeller : MonoBehaviour {

    /// <summary>
    /// The rotation is applied every frame, not scaled by time, so the speed depends on frame rate.
    /// </summary>
    public float rotatin = 100;
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.Rotate(0, 0, rotatin);
	}
}
