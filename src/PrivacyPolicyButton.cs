/*
 * Clicking opens the privacy policy address through Application.OpenURL and returns 0.
 */
using UnityEngine;

public class PrivacyPolicyButton : MonoBehaviour, IClickable
{
    string url = "http://privacy.example/privacy_policy.txt";

    public float Clicked()
    {
        Application.OpenURL(url);
        return 0;
    }
}
