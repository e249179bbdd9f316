/*
 * Builds a vertical list of gun items under this object and scrolls it with one float,
 * actualPosition, measured in item slots. Every path places each item at y = 180 - 160 ×
 * (actualPosition + order - 1), so the gun whose order is 1 - actualPosition sits in the top slot.
 * Drags move the value directly. A quick release leaves a kick that Update applies and decays, and
 * SetAtNearest eases the value to a whole slot. Focus picks the highlighted gun, rescales the old
 * and new placeholders and refreshes the weapon description.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GunSwipe : MonoBehaviour
{
    public WeaponController weaponController;

    public GameObject GunItemPrefab;

    /// <summary>
    /// 1-based gun ID of the highlighted item; Focus uses GunFocus - 1 as an array index.
    /// </summary>
    public int GunFocus = 1;

    private float kick;
    private GunItem[] gunItems;
    /// <summary>
    /// Scroll offset: 0 puts the order-1 gun in the top slot and -(count - 1) puts the last one
    /// there; touch allows 0.4 past either end.
    /// </summary>
    public float actualPosition;
    private float startPosition;

    private int OldActualPosition;

    private float time;

    private bool onTouch;


    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void SetFocus(int ID)
    {
        Focus( ID, true );

        StartCoroutine( MoveToFocus() );
    }

    /// <summary>
    /// Starts from 0, since Focus resets it, and walks actualPosition to -(order - 1) in tenth-size
    /// steps: order 4 steps -0.3 per frame for about ten frames, then snaps to exactly -3. Order 1
    /// skips the loop.
    /// </summary>
    IEnumerator MoveToFocus()
    {
        yield return null;

        while ( Mathf.Abs(actualPosition + (GunData.GetGunOrder(GunFocus) - 1)) > 0.1f )
        {
            actualPosition += -(GunData.GetGunOrder(GunFocus) - 1) * 0.1f;

            for (int i = 0; i < gunItems.Length; i++)
            {
                gunItems[i].gameObject.transform.localPosition = 
                    new Vector3(0, 180 - 160 * (actualPosition + GunData.GetGunOrder(i + 1) - 1), -1);
            }

            yield return null;
        }
        
        actualPosition = -(GunData.GetGunOrder(GunFocus) - 1);
    }

    public void UpdateData()
    {
        for (int i = 0; i < gunItems.Length; i++)
        {
            // A gun is locked only while its level requirement exceeds Global.Lvl and it is not
            // bought; locked items show Lock and a half-transparent placeholder.
            if (GunData.GetGunLevelLock(gunItems[i].ID) > Global.Lvl
            &&
            !GunData.GunIsBought(gunItems[i].ID)
            )
            {
                gunItems[i].Lock.SetActive( true );
                gunItems[i].PlaceHolder.color = new Color(1, 1, 1, .5f);
            }
            else
            {
                gunItems[i].PlaceHolder.color = Color.white;
                gunItems[i].Lock.SetActive( false );
            }
        }
    }

    public void Init()
    {
        int count = GunData.GetGunCount();

        // Items are built only when the sprite controller holds at least one sprite per gun, since
        // item i takes sprite i.
        if (count <= WeaponSpriteController.instance.count)
        {
            gunItems = new GunItem[count];
            
            for (int i = 0; i < count; i++)
            {
                // IDs are 1-based while the array is 0-based; the vertical slot comes from the
                // gun's order, not its array index.
                Vector3 desiredLocalPosition = new Vector3(0, 180 - 160 * (GunData.GetGunOrder(i + 1) - 1), -1);

                GameObject newItem =
                    Instantiate(GunItemPrefab
                    , desiredLocalPosition
                    , gameObject.transform.rotation);

                // Assigning parent keeps the world position, so the local position is set again
                // afterwards.
                newItem.transform.parent = gameObject.transform;
                newItem.transform.localPosition = desiredLocalPosition;

                gunItems[i] = newItem.GetComponent<GunItem>();
                gunItems[i].ID = i + 1;
                gunItems[i].name.text = GunData.GetGunName( gunItems[i].ID );
                gunItems[i].PlaceHolder.sprite =
                    WeaponSpriteController.instance.weaponSprites(i);
                gunItems[i].gunSwipe = this;

                gunItems[i].Premium.SetActive
                    ( GunData.GunIsPremium(gunItems[i].ID) );

                if (GunData.GetGunLevelLock(gunItems[i].ID) > Global.Lvl 
                    &&
                    !GunData.GunIsBought(gunItems[i].ID)
                    )
                {
                    gunItems[i].Lock.SetActive( true );
                    gunItems[i].PlaceHolder.color = new Color(1,1,1, .5f);
                }
                else
                {
                    gunItems[i].PlaceHolder.color = Color.white;
                    gunItems[i].Lock.SetActive( false );
                }

            }
        }

        /*
         *  End of Gun Preview Stuff
         */

        weaponController.UpdateDesc( 1, WeaponSpriteController.instance.weaponSprites(0));

        iTween.ScaleTo(gunItems[0].PlaceHolder.gameObject,
            iTween.Hash(
                "scale",  new Vector3(0.8f, 0.8f, 1f),
                "time",   1f
            ));
    }

    // Update is called once per frame
    void Update()
    {
        // While the kick is large, it moves the list and shrinks by a tenth each frame: 0.3
        // becomes 0.27, then 0.243, and falls below 0.02 after about 26 frames. Going more than
        // 0.4 past either end drops the momentum and hands over to snapping.
        if (Mathf.Abs(kick) > 0.02)
        {
            actualPosition += kick;

            if (actualPosition > 0.4f)
            {
                kick = 0.0f;
                StartCoroutine("SetAtNearest");
            }

            if (actualPosition < -(gunItems.Length - 1) - 0.4f )
            {
                kick = 0.0f;
                StartCoroutine("SetAtNearest");
            }

            kick -= kick / 10.0f;


            for (int i = 0; i < gunItems.Length; i++)
            {
                gunItems[i].gameObject.transform.localPosition = 
                    new Vector3(0, 180 - 160 * (actualPosition + GunData.GetGunOrder(i + 1) - 1), -1);
            }
        }
        else
        if (kick != 0.0f && !onTouch)
        {
            // After release, a leftover kick below 0.02 is cleared and the list snaps; during a
            // touch nothing happens here.
            kick = 0.0f;
            StartCoroutine( "SetAtNearest" );
        }

    }

    public void OnTouchDown1()
    {
        // Stops any snapping chain; every call starts it by name, so this string overload can halt
        // it.
        StopCoroutine("SetAtNearest");
        time = Time.time;

        onTouch = true;

        startPosition = - Camera.main.ScreenToViewportPoint( Input.mousePosition ).y * 5f;
    }

    public void OnTouchDrag1()
    {
        // startPosition + viewportY × 5 equals 5 × (new height - previous height): dragging up a
        // tenth of the screen lowers actualPosition by 0.5 and raises the items 80 units.
        actualPosition -= startPosition + Camera.main.ScreenToViewportPoint( Input.mousePosition ).y * 5f;

        if (actualPosition > 0.4f)
        {
            actualPosition = 0.4f;
        }

        if (actualPosition < -(gunItems.Length - 1) - 0.4f)
        {
            actualPosition = -(gunItems.Length - 1) - 0.4f;
        }

        startPosition = - Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5f;

        for (int i = 0; i < gunItems.Length; i++)
        {
            gunItems[i].gameObject.transform.localPosition = 
                new Vector3(0, 180 - 160 * (actualPosition + GunData.GetGunOrder(i + 1) - 1), -1);
        }
    }

    public void OnTouchUp1()
    {
        // A release within 0.4 s of the press turns the last drag step into momentum, otherwise
        // kick keeps its value; under 0.01 the list snaps at once.
        if (Time.time - time < 0.4f)
        {
            kick = - ( startPosition + Camera.main.ScreenToViewportPoint( Input.mousePosition ).y * 5f );
        }

        if (Mathf.Abs(kick) < 0.01f)
        {
            kick = 0.0f;
            StartCoroutine("SetAtNearest");
        }

        onTouch = false;
    }

    /// <summary>
    /// The target is actualPosition clamped to the valid range and rounded; each pass moves 0.05
    /// toward it, waits a frame and starts a new pass by name. Example: -1.3 rises by 0.05 per
    /// frame until within 0.05 of -1, then is set to exactly -1 and the kick is cleared.
    /// </summary>
    public IEnumerator SetAtNearest()
    {
        if (actualPosition - ( Mathf.RoundToInt( Mathf.Clamp( actualPosition , - ( gunItems.Length - 1) , 0) ) ) > 0.05f)
        {
            actualPosition -= 0.05f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else

        if (actualPosition - ( Mathf.RoundToInt( Mathf.Clamp( actualPosition , - ( gunItems.Length - 1) , 0) ) ) < -0.05f)
        {
            actualPosition += 0.05f;
            yield return null;
            StartCoroutine("SetAtNearest");
        }
        else
        {
            kick = 0.0f;
            actualPosition = Mathf.RoundToInt(actualPosition);
        }

        for (int i = 0; i < gunItems.Length; i++)
        {
            gunItems[i].gameObject.transform.localPosition = 
                new Vector3(0, 180 - 160 * (actualPosition + GunData.GetGunOrder(i + 1) - 1), -1);
        }
    }

    /// <summary>
    /// Optionally resets actualPosition, then shrinks the old focus to 0.7 and grows the new one to
    /// 0.8 over one second; id is 1-based, as id - 1 indexes both the sprites and gunItems.
    /// </summary>
    public void Focus(int id,bool resetPos = false)
    {
        if (resetPos)
        {
            actualPosition = 0;
        }

        weaponController.UpdateDesc(id, WeaponSpriteController.instance.weaponSprites(id-1));
        
        iTween.ScaleTo(gunItems[GunFocus - 1].PlaceHolder.gameObject,
            iTween.Hash(
                "scale",  new Vector3(0.7f, 0.7f, 1f),
                "time",   1f 
            ));
        
        
        GunFocus = id;
        
        iTween.ScaleTo(gunItems[GunFocus - 1].PlaceHolder.gameObject,
            iTween.Hash(
                "scale",  new Vector3(0.8f, 0.8f, 1f),
                "time",   1f 
                ));
    }

    /// <summary>
    /// Mouse events forward to the touch handlers only while Clicker.touchLock is false.
    /// </summary>
    void OnMouseDown()
    {
        if (!Clicker.touchLock)
        {
            OnTouchDown1();
        }
    }

    void OnMouseDrag()
    {
        if (!Clicker.touchLock)
        {
            OnTouchDrag1();
        }
    }

    void OnMouseUp()
    {
        if (!Clicker.touchLock)
        {
            OnTouchUp1();
        }
    }
}
