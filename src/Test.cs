/*
 * Sets shooting from the touches each frame. A touch counts when it lies right of and above a
 * point taken from the screen center, offset by ShootSpritePosition and pulled back 160 pixels.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    public GameObject ShootSpritePosition;
    public bool shooting = false;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // Each qualifying touch overwrites shooting, so the last one in Input's order decides, and
        // touches outside the region leave it unchanged. For example, on a 1080-wide screen with
        // an x offset of 20 the threshold is 540 + 20 − 160 = 400.
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).position.x > Screen.width/2 + ShootSpritePosition.transform.position.x - 160)
            {
                if (Input.GetTouch(i).position.y > Screen.height/2 + ShootSpritePosition.transform.position.y -160)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved ||
                        Input.GetTouch(i).phase == TouchPhase.Stationary)
                    {
                        shooting = true;
                    }
                    else
                    {
                        shooting = false;
                    }
                }
            }
        }
    }
}
