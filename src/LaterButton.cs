/*
 * Handles the rate-later button: it counts the skip when skips are capped above zero, tells the
 * rater no action was taken, and closes the rater popup.
 */
using MIVEFEN.Rater.Controller;
using MIVEFEN.Rater.Standard;
using UnityEngine;

public class LaterButton : MonoBehaviour, IClickable
{
    public PopupController popupController;

    public float Clicked()
    {
        if (AppRaterController.maxSkipsToDisable > 0)
        {
            Global.RateLaterClicked++;
        }

        StandardRaterBase<StandartAppRaterNew>.Instance.NoAction();
        PopupController.instance.CloseRater();

        return 0;
    }
}
