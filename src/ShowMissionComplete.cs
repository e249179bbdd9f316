/*
 * Moves this object to position (0, 0, -14) over one second with a cubic ease-out whenever Show is
 * called.
 */
using UnityEngine;

public class ShowMissionComplete : MonoBehaviour
{

    public void Show()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0, 0, -14),
            "time", 1f,
            "easetype", iTween.EaseType.easeOutCubic));

    }
}
