using UnityEngine;

/// <summary>
/// Holds no logic; attached only as a component.
/// </summary>
public class BoostController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
