/*
 * Keeps a scroll bar in step with a ShopPosition: Update moves the bar from the list position and
 * hides the bar when items is zero or less, and dragging the bar moves the list back.
 */
using UnityEngine;

public class WeaponsScrollBar : ScrollBar
{

    public ShopPosition item;

    public void Update()
    {
        this.SetBarPosition(item.actualPosition / item.items * -1);
        if (item.items <= 0)
        {
            ChangeRenderersState(false);
        }
        else
        {
            ChangeRenderersState(true);
        }
    }

    public override void OnBarStateChanged()
    {
        this.item.SetPosition(item.items * GetBarPercentPos() / 100f * -1);
    }
}
