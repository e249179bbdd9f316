/*
 * A projectile that flies toward the object tagged "Player" along an arc for 2.5 seconds, spinning
 * each frame. It then calls Hit with DMG and destroys itself. Shot ends it early with a particle
 * effect, and destroying the object also stops both coroutines.
 */
using UnityEngine;
using System.Collections;

public class ThrowObject : MonoBehaviour,IShootingDown
{

    public GameObject Object;
    public GameObject target;
    public AnimationCurve animationCurve;
    public GameObject DestroyParticle;
    public float DMG;
    private float time;
	// Use this for initialization
	void Start ()
	{
	    target = GameObject.FindGameObjectWithTag("Player");
        StartCoroutine("Position");
        StartCoroutine("Rotation");
	}

    // Update is called once per frame
    void Update()
    {
        
    }
    IEnumerator Rotation()
    {
        while (true)
        {
            
            yield return null;
            Object.transform.Rotate(new Vector3(20,10,10));
        }
    }
    public void Shot(float dmg)
    {  
        Instantiate(DestroyParticle, gameObject.transform.position, gameObject.transform.rotation);
        DestroyObject(gameObject);
    }
    IEnumerator Position()
    {
        // Direction and distance are fixed at launch, so the projectile heads for where the player
        // stood then, stopping 1 unit short.
        Vector3 rotVec = target.transform.position - transform.position;
        rotVec.Normalize();
        float distance = Vector3.Distance(target.transform.position, transform.position) - 1;
        float oryginalY = transform.position.y;
        // oryginalY equals the current height here, so YDiff is always −2. The base line sinks 2
        // units over the flight while the curve, scaled by 2.5, adds the arc. For example, a
        // distance of 11 gives 10 units of travel, 4 per second.
        float YDiff = oryginalY - gameObject.transform.position.y - 2;
        time = 0;
        while (time <= 2.5f)
        {      
            time += Time.deltaTime;
            oryginalY += (YDiff/2.5f)*Time.deltaTime;
            transform.position += (distance/2.5f)*Time.deltaTime*rotVec;
            transform.position = new Vector3(transform.position.x,oryginalY + animationCurve.Evaluate(time/2.5f)*2.5f,transform.position.z);
            yield return null;
        }
        target.GetComponent<PlayerController>().Hit(DMG);
        DestroyObject(gameObject);
    }
}
