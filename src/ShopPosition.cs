/*
 * Shared base for shop lists moved by ShopScrollBar. items is the number of whole-card stops past
 * the first, and actualPosition is the current offset: 0 at the start and negative when scrolled.
 */
using UnityEngine;

public abstract class ShopPosition : MonoBehaviour {
    [HideInInspector]
    public int items;
    [HideInInspector]
    public float actualPosition;
    [HideInInspector]
    public int LastItemsShowCount = 3;

    public abstract void SetPosition(float f);
}
