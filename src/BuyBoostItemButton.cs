using UnityEngine;

/// <summary>
/// Holds no behavior; Start and Update are empty.
/// </summary>
public class BuyBoostItemButton : MonoBehaviour{
	
	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
