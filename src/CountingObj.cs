/*
 * Keeps a text object invisible until Show flashes it. It fades in over 0.1 seconds, then after a
 * 0.5-second delay fades out over 0.5 seconds.
 */
using UnityEngine;

public class CountingObj : MonoBehaviour
{
    public TextMesh text;

    // Use this for initialization
    void Start()
    {
        // A time of zero makes the object transparent at once.
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0f, "easetype", iTween.EaseType.easeInCubic));
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Show()
    {
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.1f, "easetype", iTween.EaseType.easeInCubic));
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.5f, "delay", 0.5f, "easetype", iTween.EaseType.easeInCubic));
    }
}
