/*
 * Same looping motion as TutorialArrow but leftward first: it eases 10 units left of its start,
 * then 10 units right, each leg half a second, chained through oncomplete callbacks.
 */
using UnityEngine;

public class TutorialArrowLeft : MonoBehaviour
{



    /// <summary>
    /// Captured once in Start, so every leg is measured from the original spot and the motion does
    /// not drift.
    /// </summary>
    private Vector3 pos;
    private int distance = 10;

    // Use this for initialization
    void Start()
    {
        pos = transform.position;
        StartAnim();
    }

    void StartAnim()
    {
        MoveIn();
    }

    void MoveIn()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos.x - distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "MoveOut"));
    }

    public void MoveOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos.x + distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeInQuint, "oncomplete", "StartAnim"));
    }




    // Update is called once per frame
    void Update()
    {

    }
}
