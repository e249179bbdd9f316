/*
 * Shakes an object in the XY plane along a random direction for a random span between Mintime and
 * MaxTime seconds, then stops.
 */
using UnityEngine;

public class Wiggle : MonoBehaviour {

    private Vector3 target;

    public float Mintime = 1;

    public float MaxTime = 2;

    public float forcepos = 3;

    private float temptime;
    private float time = 5;
    private float sintime;

    private Vector3 startpos;
    private Vector3 startrot;

    void Start()
    {
        time = Random.Range(Mintime, MaxTime);
        target = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0);
        // One full sine period spans the chosen time; for a time of 2, sintime is pi, so the sine
        // peaks at 0.5 s and returns to zero at 2 s.
        sintime = (Mathf.PI * 2) / time;
        temptime = 0;
    }

    void Update()
    {
        temptime += Time.deltaTime;

        if (temptime <= time)
        {
            this.transform.position = new Vector3(this.transform.position.x + forcepos * Mathf.Sin(temptime * sintime) * target.x, this.transform.position.y + forcepos * Mathf.Sin(temptime * sintime) * target.y, this.transform.position.z);
        }
    }
}
