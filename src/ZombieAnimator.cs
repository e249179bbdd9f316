/*
 * Keeps a zombie on the ground and turned toward the player while its walk animation plays. Start
 * finds the objects tagged Player and Ground, so both must exist in the scene.
 */
using UnityEngine;

public class ZombieAnimator : MonoBehaviour {

    public GameObject target;

    public string walkanim = "SlowWalk";

    public Collider Ground;

    private Animator anim;

	private void Start () 
	{
        target = GameObject.FindGameObjectWithTag("Player");
        Ground = GameObject.FindGameObjectWithTag("Ground").GetComponent<Collider>();
        anim = this.gameObject.GetComponent<Animator>();
	}
	
	private void Update () 
	{
        SetOnGround();
        Vector3 delta = target.transform.position - this.transform.position;
        if (delta != Vector3.zero)
        {
            Quaternion rot = Quaternion.LookRotation(target.transform.position - this.transform.position);
            rot.x = 0;
            rot.z = 0;
            this.transform.rotation = rot;
            anim.Play(walkanim);
        }
	}

    private void SetOnGround()
    {
        Vector3 newpos = this.gameObject.transform.position;
        newpos.y += 2;

        // The ray starts 2 units above the zombie and reaches 5 units down, so only Ground
        // surfaces between 2 units above and 3 units below the zombie snap it into place.
        Ray ray = new Ray(newpos, Vector3.down);
        RaycastHit hit;
        if (Ground.Raycast(ray, out hit, 5))
        {
            this.transform.position = hit.point;
        }
    }
}
