/*
 * Shop pane driven through IPane's Show and Hide, each of which returns a 1-second animation time.
 * Start must run first, because it caches the scroll-bar object and the map positions that both
 * methods use. Show pushes the map back to z = -95 and slides the shop in. The first time Show
 * runs with ShowFPB set and no bonus yet rewarded, it slides in the first-purchase bonus panel
 * instead. It then opens the PACK tab when special packs exist, or the GOLD tab otherwise.
 * SwitchMenu keeps the scroll bar, the visible tab menu and the five tab icons in sync.
 */
using UnityEngine;

public class ShopController : MonoBehaviour,IPane
{
  /// <summary>
  /// Set in Start, so it is null until this object has started.
  /// </summary>
  public static ShopController instance;

  /// <summary>
  /// Emptied by Hide.
  /// </summary>
  public static string Msg;
  public MenuController menuController;
  public GameObject Shop;
  public ShopEnum Shopenum;
  public GameObject ItemIco;
  public GameObject BoostIco;
  public GameObject GoldIco;
  public GameObject SilverIco;
  public GameObject PackIco;
  public GameObject ItemsMenu;
  public GameObject BoostMenu;
  public GameObject GoldMenu;
  public GameObject SilverMenu;
  public GameObject PackMenu;
  public BankItemsController goldItemsController;
  public BankItemsController silverItemsController;
  public BankItemsController packsController;
  public GameObject Fade;
  public GameObject FirstPurchaseBonus;
  /// <summary>
  /// Per instance: the bonus panel is shown at most once for each controller.
  /// </summary>
  bool FirstPurchaseBonusShow = false;

  public AudioSource ShowHideSound;

  public BoostItemController boostItemController;
  public ShopItemController shopItemController;

  public ShopScrollBar scrollBar;

  /// <summary>
  /// Parent of the scroll bar; it is switched on in Show and off in Hide.
  /// </summary>
  GameObject scrollBarObject;

  public Transform Map;
  public Vector3 MapOldPosition;
  /// <summary>
  /// Same as MapOldPosition except that z = -95 while the shop is open.
  /// </summary>
  public Vector3 MapNewPosition;

  /// <summary>
  /// A static request flag that Show consumes; it only takes effect while the bonus is unshown and
  /// unrewarded.
  /// </summary>
  public static bool ShowFPB;

	// Use this for initialization
  void Start()
  {
    scrollBarObject = scrollBar.transform.parent.gameObject;

    MapOldPosition = Map.position;
    MapNewPosition = MapOldPosition;
    MapNewPosition.z = -95;

    instance = this;
  }

  /// <summary>
  /// The scroll bar is told first, then the stored tab is updated and the view is redrawn from it.
  /// </summary>
  public void SwitchMenu(ShopEnum shopenum)
  {
    scrollBar.SwitchMenu(shopenum);
    this.Shopenum = shopenum;
    ShopUpdate();
  }

  public void ShopUpdate()
  {
    // Every menu is turned off first, so exactly one listed tab is visible afterwards. A ShopEnum
    // value that is not listed leaves all menus off and the icons unchanged.
    OffAllMenu();

    // Each case scales its own icon to 1.15 over 1 second and the others to 1, and fades its own
    // icon to alpha 1 and the others to 0.5 over 0.5 seconds.
    switch (this.Shopenum)
    {
      case ShopEnum.ITEMS:
        ItemsMenu.SetActive(true);
        iTween.ScaleTo(this.GoldIco, iTween.Hash("scale", Vector3.one, "time", 1f));
        iTween.ScaleTo(this.BoostIco, iTween.Hash("scale", Vector3.one, "time", 1f));
        iTween.ScaleTo(this.ItemIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
        iTween.ScaleTo(this.SilverIco, iTween.Hash("scale", Vector3.one, "time", 1f));
        iTween.ScaleTo(this.PackIco, iTween.Hash("scale", Vector3.one, "time", 1f));
        iTween.FadeTo(GoldIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(BoostIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(ItemIco, iTween.Hash("alpha", 1f, "time", .5f));
        iTween.FadeTo(SilverIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(PackIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        break;

      case ShopEnum.BOOSTS:
        BoostMenu.SetActive(true);
        iTween.ScaleTo(this.GoldIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.BoostIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
        iTween.ScaleTo(this.ItemIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.SilverIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.PackIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.FadeTo(GoldIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(BoostIco, iTween.Hash("alpha", 1f, "time", .5f));
        iTween.FadeTo(ItemIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(SilverIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(PackIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        break;

      case ShopEnum.PACK:
        PackMenu.SetActive(true);
        iTween.ScaleTo(this.GoldIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.BoostIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.ItemIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.SilverIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.PackIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
        iTween.FadeTo(GoldIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(BoostIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(ItemIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(SilverIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(PackIco, iTween.Hash("alpha", 1f, "time", .5f));
        break;

      case ShopEnum.GOLD:
        GoldMenu.SetActive(true);
        iTween.ScaleTo(this.GoldIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
        iTween.ScaleTo(this.BoostIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.ItemIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.SilverIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.PackIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.FadeTo(GoldIco, iTween.Hash("alpha", 1f, "time", .5f));
        iTween.FadeTo(BoostIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(ItemIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(SilverIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(PackIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        break;

      case ShopEnum.SILVER:
        SilverMenu.SetActive(true);
        iTween.ScaleTo(this.GoldIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.BoostIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.ItemIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.ScaleTo(this.SilverIco, iTween.Hash("scale", Vector3.one * 1.15f, "time", 1f));
        iTween.ScaleTo(this.PackIco, iTween.Hash("scale", Vector3.one * 1f, "time", 1f));
        iTween.FadeTo(GoldIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(BoostIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(ItemIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        iTween.FadeTo(SilverIco, iTween.Hash("alpha", 1f, "time", .5f));
        iTween.FadeTo(PackIco, iTween.Hash("alpha", 0.5f, "time", .5f));
        break;
    }
  }

  void OffAllMenu()
  {
    ItemsMenu.SetActive(false);
    BoostMenu.SetActive(false);
    GoldMenu.SetActive(false);
    SilverMenu.SetActive(false);
    PackMenu.SetActive(false);
  }

  /// <summary>
  /// Method must be return float which represent animation end time float interval.
  /// </summary>
  /// <returns></returns>
  public float Show()
  {
    scrollBarObject.SetActive(true);
    Map.position = MapNewPosition;

    // The bonus branch does not move the shop in; the shop appears only when Show runs again.
    if (ShopController.ShowFPB && !FirstPurchaseBonusShow && !Global.FirstPurchaseBonusRewarded)
    {
      ShowHideSound.Play();
      ShopController.ShowFPB = false;
      FirstPurchaseBonusShow = true;

      // When the back action runs, it drops the bonus panel to y = -790 and calls Show again. On
      // that second call FirstPurchaseBonusShow is true, so the else branch slides the shop in.
      Global.BackAction = delegate()
      {
        iTween.MoveTo(FirstPurchaseBonus, iTween.Hash("position", new Vector3(0, -790, -100), "time", 0.6f, "easetype", iTween.EaseType.easeOutBounce));
        Show();
      };

      iTween.MoveTo(FirstPurchaseBonus, iTween.Hash("position", new Vector3(0, 0, -100), "time", .8f, "easetype", iTween.EaseType.easeOutBounce));
    }
    else
    {
      ShowHideSound.Play();
      iTween.MoveTo(Shop, iTween.Hash("position", new Vector3(-106, 0, -100), "time", .8f, "easetype", iTween.EaseType.easeOutBounce));
    }

    // The tab is chosen on every Show, including the second call made after the bonus panel
    // closes.
    if (SpecialPack.specialPacks.Count > 0)
    {
      SwitchMenu(ShopEnum.PACK);
    }
    else
    {
      SwitchMenu(ShopEnum.GOLD);
    }

    Fade.SetActive(true);

    return 1.0f;
  }

  /// <summary>
  /// Method must be return float which represent animation end time float interval.
  /// </summary>
  /// <returns></returns>
  public float Hide()
  {
    // Undoes what Show set: it hides the scroll bar, restores the map, clears Msg, hides Fade and
    // moves the shop up to y = 724.
    scrollBarObject.SetActive(false);
    Map.position = MapOldPosition;

    Msg = string.Empty;

    ShowHideSound.Play();
    Fade.SetActive(false);
    iTween.MoveTo(Shop, iTween.Hash("position", new Vector3(-106, 724, -100), "time", .8f, "easetype", iTween.EaseType.easeOutBounce));

    return 1.0f;
  }
}
