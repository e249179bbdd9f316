/*
 * Makes a sentry model look around at random. Each call of RotationRandomizer schedules itself
 * again 2 seconds later, starting from OnEnable. On each call it tweens the head about z, tilts
 * the neck about x, or does nothing.
 */
using UnityEngine;

public class SentryDemoController : MonoBehaviour
{
  public GameObject Head;
  public GameObject Neck;
  // Use this for initialization
  void Start ()
  {

  }	
	
	// Update is called once per frame
  void Update()
  {

  }

  void OnEnable()
  {
    RotationRandomizer();
  }

  private void RotationRandomizer()
  {
    // Returning here without scheduling another Invoke ends the chain once the object is inactive.
    if (!gameObject.activeSelf)
      return;

    float choice = UnityEngine.Random.Range(0.0f, 100.0f);

    if (choice < 33)
    {
      Invoke("RotationRandomizer", 2.0f);
      RotateHead(new Vector3(0.0f, 0.0f, UnityEngine.Random.Range(-45.0f, 45.0f)), UnityEngine.Random.Range(.75f, 1.5f));
    }
    else
    {
      // Subtracting 33 lets the second test cover the original range 33 to 66; values from 66 to
      // 100 do nothing.
      choice -= 33;

      if (choice < 33)
      {
        Invoke("RotationRandomizer", 2.0f);
        RotateNeck(new Vector3(UnityEngine.Random.Range(-15.0f, 5.0f), 0.0f, 0.0f), UnityEngine.Random.Range(.75f, 1.5f));
      }
      else
      {
        Invoke("RotationRandomizer", 2.0f);
      }
    }
  }

  /// <summary>
  /// Tweens in local space over 0.75 to 1.5 seconds, which is shorter than the 2-second reroll
  /// interval.
  /// </summary>
  public void RotateHead(Vector3 rotate, float time)
  {
    iTween.RotateTo(Head, iTween.Hash(
              "rotation", rotate,     
              "time", time,          
              "easetype", iTween.EaseType.easeInOutQuad,
              "isLocal", true)
      );  
  }

  public void RotateNeck(Vector3 rotate, float time)
  {
    iTween.RotateTo(Neck, iTween.Hash(
              "rotation", rotate,
              "time", time,
              "easetype", iTween.EaseType.easeInOutQuad,
              "isLocal", true)
      );
  }
}
