/*
 * Plays "Throw", spawns ThrowObject at ThrowPosition 1.15 seconds in, waits 3 seconds and starts a
 * new cycle, so a projectile appears every 4.15 seconds while this object lives.
 */
using UnityEngine;
using System.Collections;

public class ThrowPrototype : MonoBehaviour
{
    public Animator anim;
    public GameObject target;
    public GameObject ThrowObject;
    public GameObject ThrowPosition;

    // Use this for initialization
    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine (Throw());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Throw()
    {
        anim.Play("Throw");
        yield return new WaitForSeconds(1.15f);

        Instantiate(ThrowObject, ThrowPosition.transform.position, gameObject.transform.rotation);
    
        yield return new WaitForSeconds(3);
        StartCoroutine(Throw());
    }
}
