/*
 * Counts the public delay down by each frame's time and destroys the game object once the delay
 * drops below zero.
 */
using UnityEngine;

public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
    public float delay = 1.0f;
    void Update () {
        delay -= Time.deltaTime;
        if (delay < 0) Destroy(gameObject);
    }
}
