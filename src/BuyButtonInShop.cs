using UnityEngine;

public class BuyButtonInShop : MonoBehaviour, IClickable {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Reports no delay and does nothing else.
	/// </summary>
	public float Clicked(){		
		return 0;						
	}	
}
