/*
 * Click handler that hires the focused mercenary through the panel controller.
 */
using UnityEngine;

public class MercenaryHireButton : MonoBehaviour , IClickable
{
    public MercenaryController mercenaryController;

    public float Clicked()
    {
        mercenaryController.HireMercenary ();
        return 0;
    }
}
