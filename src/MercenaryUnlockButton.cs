using UnityEngine;

/// <summary>
/// Click handler that starts the silver unlock of the focused mercenary.
/// </summary>
public class MercenaryUnlockButton : MonoBehaviour, IClickable
{
    public MercenaryController mercenaryController;

    public float Clicked()
    {
        mercenaryController.UnlockMercenary ();
        return 0;
    }
}
