/*
 * Click handler that starts the gold purchase of the focused mercenary.
 */
using UnityEngine;

public class MercenaryGoldUnlock : MonoBehaviour, IClickable
{
    public MercenaryController mercenaryController;

    public float Clicked()
    {
        mercenaryController.GoldUnlockMercenary ();
        return 0;
    }
}
