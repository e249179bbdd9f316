/*
 * Positions a dropped box: on start it hides the parachute by scaling it to zero, then casts a ray
 * straight down onto the object tagged Ground and records where it hits.
 */
using UnityEngine;

public class BoxController : MonoBehaviour {
	
	public GameObject Patachute;
	private Vector3 PointOnGround = Vector3.zero;
	private Collider Ground;
	
	public Animator AnimParachute;
	public Animator AnimBox;
	 
	// Use this for initialization
	void Start () {
		Patachute.gameObject.transform.localScale = Vector3.zero;	
		Ground = GameObject.FindGameObjectWithTag("Ground").GetComponent<Collider>();
		SetOnGround();
	}	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void SetOnGround(){
		Vector3 RayPosition = this.gameObject.transform.position;
		// Starting 2 units above the box means the ray still meets the ground when the box sits on
		// or slightly below it.
		RayPosition.y += 2;
		Ray LandOfDestiny = new Ray(RayPosition, Vector3.down);
		RaycastHit hit;
		
		if(Ground.Raycast(LandOfDestiny, out hit, 50f)){		
			// With no hit within 50 units, PointOnGround keeps Vector3.zero.
			PointOnGround = hit.point;
		}
	}
}
