using UnityEngine;

/// <summary>
/// Holds two object slots and a counter, but has no behaviour.
/// </summary>
public class MisssionButtonAnimator : MonoBehaviour {

	public GameObject Center;
	public GameObject Border;

	int counter;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
