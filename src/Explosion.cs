/*
 * On spawn, pushes every rigidbody whose collider lies within radius away from this object's
 * position, with an upward modifier of 3 that lifts the push.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float radius = 5.0f;
    public float power = 10.0f;
	
    void Start()
    {
        Vector3 explosionPos = transform.position;
        Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
        foreach (Collider hit in colliders)
        {
            if (hit && hit.GetComponent<Rigidbody>())
                hit.GetComponent<Rigidbody>().AddExplosionForce(power, explosionPos, radius, 3.0f);
        }
    }
}
