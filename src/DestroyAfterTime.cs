/*
 * Counts time down each frame, destroying its GameObject at or below zero.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float time;
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
            DestroyObject(gameObject);


    }
}
