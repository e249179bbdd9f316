/*
 * Portrait click handler that makes its mercenary the panel focus; the panel uses the placeholder
 * and lock to show focus and ownership.
 */
using UnityEngine;

public class MercenaryPhoto : MonoBehaviour, IClickable
{
    public MercenaryController mercenaryController;
    public GameObject MercenaryPlaceHolder;
    public GameObject Lock;

    public MercenaryEnum mercenaryEnum;

    public float Clicked()
    {
        mercenaryController.SetFocus (mercenaryEnum);
        return 0;
    }
}
