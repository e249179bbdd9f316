/*
 * One card in the swipeable item shop. It holds the sprite and text slots that ShopItemController
 * fills, and it forwards mouse press, drag and release to that controller. On release it passes
 * its ID, so a quick tap can become a purchase. All input is ignored while Clicker.touchLock is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public ShopItemController shopItemController;
    /// <summary>
    /// Set by ShopItemController.Init to the card's index in shopItemObjects; Buy uses it to select
    /// the purchase case.
    /// </summary>
    public int ID;
    public SpriteRenderer ShopItemPlaceHolderFirst;
    public SpriteRenderer ShopItemPlaceHolderSecond;
    public TextMesh ShopItemAmountFirst;
    public TextMesh ShopItemAmountSecond;

    public GameObject FirstGameObject;
    public GameObject SecondGameObject;

    public TextMesh Cost;
    private float time;

    public GameObject ColorBg;

    public TextMesh name;

    void Start()
    {
    }

    void Update()
    {

    }

    public void Init()
    {

    }

    void OnMouseDown()
    {
        if (!Clicker.touchLock)
        {
            shopItemController.OnTouchDown1();
        }
    }
    void OnMouseDrag()
    {
        if (!Clicker.touchLock)
        {
            shopItemController.OnTouchDrag1();
        }
    }
    void OnMouseUp()
    {
        if (!Clicker.touchLock)
        {
            shopItemController.OnTouchUp1(ID);
        }
    }

    public void Buy()
    {
        shopItemController.Buy(ID);
    }
}
