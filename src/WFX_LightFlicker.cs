/*
 * Switches the attached Light on and off, holding each state for about `time` seconds, through a
 * coroutine started once in Start that runs for the object's lifetime.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    private float timer;
    public float time = 0.05f;

    void Start()
    {
        timer = time;
        StartCoroutine ("Flicker");
    }

    IEnumerator Flicker ()
    {
        while (true)
        {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
            do
            {
                // The countdown moves in frame steps, so each state lasts at least one frame; any
                // overshoot below zero is dropped when the timer is reset.
                timer -= Time.deltaTime;
                yield return null;
            } while (timer > 0);
            timer = time;
        } 
    }
}
