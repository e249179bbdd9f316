/*
 * Builds and scrolls a horizontal strip of offer cards, one per entry in SpecialPack.specialPacks.
 * Each card sits at AdjustPosition(actualPosition + its index), so moving the strip means changing
 * actualPosition and repositioning every card. At 0 the first card is at the left, and at -items
 * the last page shows. Touch callbacks drag the strip, and a quick release leaves a velocity in
 * kick that Update decays. SetAtNearest then eases the strip onto a whole card.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;


public class SpecialPackShopController : ShopPosition {

	public GameObject SpecialPackItemPrefab;
	public GameObject CurrencyPackPrefab;
	public GameObject HugeWeaponPackPrefab;
	public GameObject WeaponPackPrefab;
	public UpperBarcontroller upperBarcontroller;

	public SpecialOfferButton[] Items;
	public static int Focus = 1;
    public AudioSource ClickSound;

    public static SpecialPackShopController instance;

    /// <summary>
    /// Per-frame scroll velocity in card widths, left by a quick release.
    /// </summary>
    float kick = 0;
    /// <summary>
    /// Negated pointer viewport x times 5 at the last touch event, so adding the current value
    /// gives the movement since then.
    /// </summary>
    float startPosition = 0;
    int OldActualPosition = 0;
    float time = 0;
    bool onTouch = false;

    //LOG
    string tag = "";
    string purchaseId;

    void Start()
    {
        instance = this;
        Init();

        tag = "[SpecialPacksItemsController] ";

    }

    public void Show() {
        Global.ShopEntry++;
        StartCoroutine(MoveToFocus());
    }


    /// <summary>
    /// Slots are 452 units apart, starting at x -248. At actualPosition -1.5, card 2 lands at -248
    /// + 452 * 0.5 = -22.
    /// </summary>
    public Vector3 AdjustPosition(float i)
    {
        Vector3 pos = new Vector3(-248 + 452 * i, -70, -60);
        return pos;
    }

    IEnumerator MoveToFocus()
    {
        yield return null;

        // Steps a tenth of the distance from where the strip was left per frame, so the loop ends
        // after about ten frames; within 0.1 of the target it does not run.
        float step = (-(Focus - 1) - actualPosition) * 0.1f;
        while (Mathf.Abs(actualPosition - -(Focus - 1)) > 0.1)
        {
            actualPosition += step;
            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
            }
            yield return null;
        }
        actualPosition = -(Focus - 1);
    }

    void Update()
    {
        // Each frame of a flick moves the strip by kick and shrinks kick by a tenth. A 0.3 kick
        // runs 26 frames and travels about 2.8 cards before it falls to 0.02.
        if (Mathf.Abs(kick) > 0.02f)
        {
            OldActualPosition = (int)actualPosition;
            actualPosition += kick;

            if (actualPosition > 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }

            if (actualPosition < -items - 0.4)
            {
                kick = 0;
                StartCoroutine("SetAtNearest");
            }
            kick -= kick / 10;

            for (int i = 0; i < Items.Length; i++)
            {
                Items[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
            }
        }
        else
        if (kick != 0 && !onTouch)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }
    }

    public void Init()
    {
        Items = new SpecialOfferButton[SpecialPack.specialPacks.Count];
        for (int i = 0; i < SpecialPack.specialPacks.Count; ++i)
        {
            Vector3 pos = AdjustPosition(i);

            GameObject item = new GameObject();
            // The pack id picks the prefab: 0 special item, 1 weapon, 3 huge weapon, 4 currency.
            if (SpecialPack.specialPacks[i].GetId() == 0)
            {
                item = Instantiate(SpecialPackItemPrefab,pos,gameObject.transform.rotation);
            }
            else if (SpecialPack.specialPacks[i].GetId() == 1)
            {
                item = Instantiate(WeaponPackPrefab, pos, gameObject.transform.rotation);
            }
            else if (SpecialPack.specialPacks[i].GetId() == 3)
            {
                item = Instantiate(HugeWeaponPackPrefab, pos, gameObject.transform.rotation);
            }
            else if (SpecialPack.specialPacks[i].GetId() == 4)
            {
                item = Instantiate(CurrencyPackPrefab, pos, gameObject.transform.rotation);
            }
            // Instantiate placed the card at pos in world space, so localPosition is set again
            // after parenting to put it in strip space.
            item.transform.parent = gameObject.transform;
            item.transform.localPosition = pos;
            Items[i] = item.GetComponent<SpecialOfferButton>();
            Items[i].IsShopItem = true;
			Items[i].shopController = this;
			Items[i].IdOfSpecialPack = SpecialPack.specialPacks[i].GetId();
			Items[i].Initialize();
        }

        // 1.6842105 is 32/19; at this aspect or narrower two items fit on screen, wider screens
        // fit three. Fewer packs than fit cannot scroll.
        if ((float)Screen.width / Screen.height <= 1.6842105f)
        {
            // Example: five packs on a narrow screen give items 3, so actualPosition runs over
            // -3..0.
            items = Items.Length > 2 ? Items.Length - 2 : 0;
        }
        else
        {
            if (SpecialPack.specialPacks.Count >= 3)
            {
                items = Items.Length - 3;
            }
            else
            {
                items = 0;
            }
        }
    }

    public void OnTouchDown1(string id)
    {
        purchaseId = id;
        // SetAtNearest restarts itself by name, so stopping it by name freezes any snap in
        // progress when a new touch begins.
        StopCoroutine("SetAtNearest");
        time = Time.time;
        onTouch = true;
        // Viewport x runs from 0 to 1, so a full-screen swipe spans 5 cards.
        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
    }

   

    public void OnTouchDrag1()
    {
        // Adds the movement since the previous drag call. Going from viewport x 0.50 to 0.46,
        // startPosition -2.5 plus 2.3 moves the strip by -0.2 cards.
        actualPosition += startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else
            if (actualPosition < -items - 0.5f)
        {
            actualPosition = -items - 0.5f;
        }

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }

    public override void SetPosition(float f)
    {
        actualPosition = f;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }
        else
        if (actualPosition < -items - 0.5f)
        {
            actualPosition = -items - 0.5f;
        }

        startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;

        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }


    public void OnTouchUp1()
    {
        // A release within 0.4 s turns the last drag step into flick velocity.
        if (Time.time - time < 0.4f)
        {
            kick = startPosition + Camera.main.ScreenToViewportPoint(Input.mousePosition).x * 5;
        }
        // A release within 0.2 s with a step under 0.08 counts as a tap, so the strip settles
        // instead of drifting.
        if (Time.time - time < 0.2f && Mathf.Abs(kick) < 0.08001f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }

        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0;
            StartCoroutine("SetAtNearest");
        }
        onTouch = false;
    }

    /// <summary>
    /// Moves 0.08 per frame toward the nearest whole card within -items..0, restarting itself after
    /// each frame, and rounds once within 0.05. From 0.3 with items 3 the steps are 0.22, 0.14,
    /// 0.06, -0.02 and then 0.
    /// </summary>
    public IEnumerator SetAtNearest()
    {
        if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0)) > 0.05)
        {
            actualPosition -= 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -items, 0)) < -0.05)
        {
            actualPosition += 0.08f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            kick = 0;
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        for (int i = 0; i < Items.Length; i++)
        {
            Items[i].gameObject.transform.localPosition = AdjustPosition(actualPosition + i);
        }
    }
}
