/*
 * Slides the options pane in from the left when shown and back out when hidden, playing a sound
 * each time; Start hides it.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour,IPane
{

    public AudioSource ShowHideSound;

    void Start()
    {
        Hide();
    }

    public float Show()
    {
        ShowHideSound.Play();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-330, 0, 0), UIFloatingElement.UIFloatSide.Left), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
        // Returns the 0.5 second tween time, as Hide also does.
        return 0.5f;
    }

    public float Hide()
    {
        ShowHideSound.Play();
        iTween.MoveTo(this.gameObject, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-550, 0, 0), UIFloatingElement.UIFloatSide.Left), "time", 0.5f, "easetype", iTween.EaseType.easeOutCubic));
        return 0.5f;
    }
}
