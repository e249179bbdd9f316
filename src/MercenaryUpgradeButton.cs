using UnityEngine;

/// <summary>
/// Click handler that starts the silver upgrade of the focused mercenary.
/// </summary>
public class MercenaryUpgradeButton : MonoBehaviour, IClickable
{
    public MercenaryController mercenaryController;

    public float Clicked()
    {
        mercenaryController.UpgradeMercenary ();
        return 0;
    }
}
