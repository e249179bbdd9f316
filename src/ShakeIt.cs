/*
 * Shakes the object's rotation around the Euler angles it had at Start. Every 4 to 8 seconds it
 * runs a shake of random direction, force and length. At the end of each shake it restores the
 * base rotation and schedules the next one.
 */
using UnityEngine;
using System.Collections;

public class ShakeIt : MonoBehaviour
{
  private Vector3 rot;
  private Vector3 direction;

  public float minTimeToShake = 4.0f;
  public float maxTimeToShake = 8.0f;
  public float minForce = 2.0f;
  public float maxForce = 5.0f;
  public float minDuration = 5.0f;
  public float maxDuration = 10.0f;
  public float SinFrequency = 3.0f;
  public float szybkoscchamowania = 2.0f;

  // Use this for initialization
  void Start ()
  {
    rot = transform.eulerAngles;
    Invoke("StartShake", Random.Range(minTimeToShake, maxTimeToShake));
  }
	
	// Update is called once per frame
	void Update ()
  {
    
  }

  public void StartShake()
  {
    StartCoroutine("Shake");
  }

  public IEnumerator HandIdle()
  {
    yield return null;

    while (true)
    {
      

      yield return null;
    }
  }

  //wstrząs ojego!
  public IEnumerator Shake()
  {
    // The components are not normalized, so the axis weights range from -1 to 1 each.
    direction = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f));
    float force = Random.Range(minForce, maxForce);
    float duration = Random.Range(minDuration, maxDuration);

    float time = 0;
    while (time <= duration)
    {
      time += Time.deltaTime;
      float temp =  Force(time, force, duration);
      transform.eulerAngles =  new Vector3(
        rot.x + direction.x * temp,
        rot.y + direction.y * temp,
        rot.z + direction.z * temp
        );

      yield return null;
    }

    // Snapping back to rot removes any offset left by the last frame.
    transform.eulerAngles = rot;
    Invoke("StartShake", Random.Range(minTimeToShake, maxTimeToShake));

    yield break;
  }
  
  private float Force(float time,float force,float duration)
  {
    // The offset is a sine wave that fades out. With exponent 2, at half the duration the fade
    // factor is 0.5^2 = 0.25. Clamp01 keeps the base from going negative when the last frame runs
    // past the duration, so the force there is 0.
    return force * Mathf.Sin(time * SinFrequency) * Mathf.Pow(Mathf.Clamp01(1 - time / duration), szybkoscchamowania);
  }
}
