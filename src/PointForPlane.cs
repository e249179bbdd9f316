using UnityEngine;

/// <summary>
/// Invisible marker for a plane path; its renderer is hidden at start while the transform stays
/// usable.
/// </summary>
public class PointForPlane : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.GetComponent<Renderer>().enabled = false;
	}
}
