/*
 * A click flips the global notification option, and the No object is shown while the option is
 * off.
 */
using UnityEngine;

public class NotificationButton : MonoBehaviour, IClickable
{

    public GameObject No;

    void Start ()
    {
        No.SetActive(!Global.Notyfication);
    }

    public float Clicked()
    {
        Global.Notyfication = !Global.Notyfication;
        No.SetActive(!Global.Notyfication);
        return 0.0f;
    }
}
