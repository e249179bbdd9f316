/*
 * On click, deactivates every object in Hide, then activates every object in Show, so an object
 * listed in both ends up active.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class SimpleButton : MonoBehaviour, IClickable
{
    public GameObject[] Hide;
    public GameObject[] Show;

    public float Clicked()
    {
        for (int i = 0; i < Hide.Length; i++)
        {
            Hide[i].SetActive(false);
        }
        for (int i = 0; i < Show.Length; i++)
        {
            Show[i].SetActive(true);
        }
        return 0;
    }
}
