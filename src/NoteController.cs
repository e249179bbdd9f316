/*
 * Sways this object about its z axis toward the gyro input, one step per frame, with a random
 * strength per object.
 */
using UnityEngine;
using System.Collections;

public class NoteController : MonoBehaviour
{
    float target;
    float current;
    float pinforce;
    float delay;

    void Start()
    {
        pinforce = UnityEngine.Random.Range(-0.3f, 0.3f);
        delay = UnityEngine.Random.Range(0.0f, 0.3f);
        this.StartCoroutine(CastMove);
    }

    void Update()
    {
    }

    IEnumerator CastMove()
    {
        if (this.gameObject.transform.eulerAngles.z > 180)
        {
            current = this.gameObject.transform.eulerAngles.z - 360;
        }
        else
        {
            current = this.gameObject.transform.eulerAngles.z;
        }

        // Angles over 180 read as negative. Example: at 350 (-10), with input 0 and target 0,
        // target becomes 0.11, clamps to 0.1, rises by a pinforce of 0.2 to 0.12 and halves to
        // 0.06, a 5.4 degree turn.
        target += (GyroControl.Instance.currentInput - (current / 90));
        target = Mathf.Clamp(target, -0.1f, 0.1f);

        target += pinforce * target;
        target /= 2;
        this.gameObject.transform.eulerAngles = new Vector3(0, 0, this.gameObject.transform.eulerAngles.z + (90 * target));

        yield return null;

        this.StartCoroutine(CastMove);
    }
}
