/*
 * A clickable whose Clicked does nothing and returns 0.
 */
using UnityEngine;

public class TwitterButton : MonoBehaviour,IClickable
{
    public float Clicked()
    {
        return 0;
    }
}
