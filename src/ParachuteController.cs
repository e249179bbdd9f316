/*
 * Slows a falling crate with a parachute according to its height above the ground and removes it
 * once it has rested long enough. Start finds the collider tagged Ground and casts a ray down to
 * find the landing point. Each Update sets the drag and the parachute and box animations from the
 * distance to that point, then counts down TimeOnGround while the rigidbody is still.
 */
using UnityEngine;

public class ParachuteController : MonoBehaviour
{

    public float DistanceOnGround = 0;
    public float TimeOnGround = 5;
    public GameObject Parachute;
    Rigidbody rig;
    Vector3 PointOnGround = Vector3.zero;
    Collider Ground;
    public Animator AnimParachute;
    public Animator AnimBox;

    void Start()
    {
        rig = gameObject.GetComponent<Rigidbody>();
        Parachute.gameObject.transform.localScale = Vector3.zero;
        Ground = GameObject.FindGameObjectWithTag("Ground").GetComponent<Collider>();
        SetOnGround();
    }

    void Update()
    {
        // Above 40 units the crate falls with little drag. Between 10 and 40 the chute opens with
        // drag 3. Within 10 the chute shrinks and drag nearly vanishes, so the crate drops the
        // last stretch.
        if (Vector3.Distance(PointOnGround, gameObject.transform.position) > 40)
        {
            rig.drag = 0.1f;
        }
        else if (Vector3.Distance(PointOnGround, gameObject.transform.position) > 10)
        {
            AnimParachute.Play("Anim");
            AnimBox.Play("Anim");
            rig.drag = 3;
            iTween.ScaleTo(Parachute, iTween.Hash("scale", Vector3.one, "time", .5f));
        }
        else
        {
            AnimParachute.Play("Empty");
            AnimBox.Play("Empty");
            rig.drag = 0.01f;
            rig.angularDrag = 0.001f;
            iTween.ScaleTo(Parachute, iTween.Hash("scale", Vector3.zero, "time", .5f));
        }

        // Only a velocity of exactly zero counts, and the timer is never reset, so the frames at
        // rest add up: with TimeOnGround at 5 the crate is removed after 5 seconds of rest in
        // total.
        if (rig.velocity == Vector3.zero)
            TimeOnGround -= Time.deltaTime;

        if (TimeOnGround < 0)
            Destroy(gameObject);
    }

    void SetOnGround()
    {
        Vector3 StartPoint = gameObject.transform.position;
        // The ray starts 2 units above the crate and reaches 50 units, testing only the ground
        // collider; on a miss PointOnGround stays at the origin.
        StartPoint.y += 2;
        Ray ray1 = new Ray(StartPoint, Vector3.down);
        RaycastHit hit1;
        if (Ground.Raycast(ray1, out hit1, 50))
        {
            PointOnGround = hit1.point;
        }
    }
}
