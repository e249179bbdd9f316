/*
 * Moves this object toward the Player-tagged object in a fixed number of hops. Each hop plays a
 * jump animation while a second coroutine slides the object forward and lifts it along a curve.
 * Start splits the distance, less 3 units, evenly over the hop count. Jump then blocks further
 * hops until the animation coroutine finishes.
 */
using System.Collections;
using UnityEngine;

public class JumperPrototype : MonoBehaviour
{
    public Animator anim;
    public AnimationCurve loop;
    public GameObject target;
    private float time;
    private float DistanceToJump;
    private bool JumpIsLocked;
    public int JumpToTarget = 3;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        // For example, a target 15 units away with 3 hops gives (15 - 3) / 3 = 4 units per hop.
        DistanceToJump = (Vector3.Distance(target.transform.position, transform.position) - 3) / JumpToTarget;
    }

    private void Jump()
    {
        // The lock is cleared only at the end of JumpAnim, 5 seconds after the hop starts.
        if (!JumpIsLocked && JumpToTarget > 0)
        {
            JumpToTarget--;
            JumpIsLocked = true;
            StartCoroutine(JumpAnim());
            StartCoroutine(JumpPos());
        }
    }

    private IEnumerator JumpAnim()
    {
        anim.Play("Jump");
        yield return new WaitForSeconds(1.45f);
        anim.speed = 0.2f;
        yield return new WaitForSeconds(2.15f);
        anim.speed = 1f;
        yield return new WaitForSeconds(1.4f);
        JumpIsLocked = false;
    }

    private IEnumerator JumpPos()
    {
        var oryginalY = transform.position.y;
        yield return new WaitForSeconds(1.1f);
        time = 0;
        while (time < 2.5f)
        {
            time += Time.deltaTime;
            // Moving at DistanceToJump / 2.5 per second for 2.5 seconds covers one hop's share
            // along the local forward axis.
            transform.position += (DistanceToJump / 2.5f) * Time.deltaTime * transform.TransformDirection(Vector3.forward);
            // Height is the starting Y plus the curve value at normalized time 0 to 1, scaled by
            // 5.
            transform.position = new Vector3(transform.position.x, oryginalY + loop.Evaluate(time /2.5f) * 5, transform.position.z);
            yield return null;
        }
    }
}
