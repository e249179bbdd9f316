/*
 * Covers the whole screen with one IMGUI button showing the ad unit text, drawn at depth -1 so it
 * sits above other GUI, and destroys its own game object when tapped.
 */
using UnityEngine;

public class MockInterstitial : MonoBehaviour
{
    public string adUnit;

    void Start()
    {

    }

    void OnGUI()
    {
        var style = new GUIStyle(GUI.skin.button);
        style.fontSize = 30;
        style.fontStyle = FontStyle.Bold;

        GUI.depth = -1;
        if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "This is an interstitial\nAd unit: " + adUnit, style))
        {
            Destroy(this.gameObject);
        }
    }
}
