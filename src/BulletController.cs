using UnityEngine;

public class BulletController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		MovingBullet();
	}

	void CheckCollision(){
	}

	void MovingBullet(){
		Vector3 direction =transform.forward;
		
		direction.Normalize();	
		// Moves along the negative forward axis at 50 units per second, independent of frame rate.
		transform.Translate(direction * Time.deltaTime* -50f, Space.World);
	}
}
