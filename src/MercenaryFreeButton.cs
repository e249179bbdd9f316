/*
 * Click handler that tells the mercenary panel to release the hired mercenary.
 */
using UnityEngine;

public class MercenaryFreeButton : MonoBehaviour,IClickable
{
    public MercenaryController mercenaryController;

    public float Clicked()
    {
        mercenaryController.FreeMercenary ();
        return 0;
    }
}
