/*
 * Plays the object's Animation once, delay seconds after Start.
 */
using UnityEngine;

public class DelayAnim : MonoBehaviour {

    public float delay;
    private void Start() {
        Invoke("DelayedPlay", delay);
    }
    void DelayedPlay() {
        GetComponent<Animation>().Play();
    }
}
