/*
 * Moves the object back and forth around its start position forever. MoveIn eases 10 units right
 * in half a second, its oncomplete runs MoveOut to ease 10 units left, and that leg's oncomplete
 * runs StartAnim again.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour {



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
        // iTween calls the oncomplete methods by name, so renaming MoveOut or StartAnim breaks the
        // loop.
        iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(pos.x + distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint, "oncomplete", "MoveOut"));
    }

    public void MoveOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(pos.x - distance, pos.y, pos.z), "time", 0.5f, "easetype", iTween.EaseType.easeInQuint , "oncomplete", "StartAnim"));
    }




    // Update is called once per frame
    void Update () {
	
	}
}
