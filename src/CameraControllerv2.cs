/*
 * Plays cameras on a timeline. Start hides every camera and schedules one SwitchCamera call per
 * entry at that entry's time, counted from Start. Each call hides the previous camera and shows
 * the next one in array order.
 */
using UnityEngine;

public class CameraControllerv2 : MonoBehaviour
{
    public CameraWithTime[] CameraWithTime;

    int index = 0;

    void Start()
    {
        for (int i = 0; i < CameraWithTime.Length; i++)
        {
            CameraWithTime[i].camera.gameObject.SetActive(false);
        }

        for (int i = 0; i < CameraWithTime.Length; i++)
        {
            Invoke("SwitchCamera", CameraWithTime[i].time);
        }
    }

    void SwitchCamera()
    {
        if (index > 0)
        {
            CameraWithTime[index - 1].camera.gameObject.SetActive(false);
        }

        CameraWithTime[index].camera.gameObject.SetActive(true);
        index++;
    }
}

[System.Serializable]
public class CameraWithTime
{
    public Camera camera;
    public float time;
}
