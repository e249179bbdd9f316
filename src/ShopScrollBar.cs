/*
 * Connects the scroll bar to one of several ShopPosition lists, indexed by ShopEnum value and
 * starting at index 2. Every frame it sets the bar from the list's position and hides the bar when
 * there is nothing to scroll. Moving the bar maps its percentage back to a list position.
 */
using UnityEngine;

public class ShopScrollBar : ScrollBar
{

    [HideInInspector]
    public ShopPosition item;

    public ShopPosition[] items;

    public void Start()
    {
        item = items[2];
    }

    public void Update()
    {
        // A position of -2 with items 4 puts the bar at 0.5.
        SetBarPosition((item.actualPosition / item.items) * -1f);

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
        // The inverse mapping: 50% with items 4 gives SetPosition(-2).
        item.SetPosition(item.items * GetBarPercentPos() / 100f * -1);
    }

    public void SwitchMenu(ShopEnum shopenum)
    {
        item = items[(int)shopenum];
    }

    public void ShowLastItem()
    {
        item.SetPosition(item.items * -1);
    }

    private void ShowLast()
    {

    }

}
