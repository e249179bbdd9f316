/*
 * Builds a vertical list of gallery items from the Texture sprites and scrolls it by drag, flick
 * and snap. Positions are in item units: at actualPosition 0 item 0 sits at y 180 and each later
 * item 160 lower. Every move redraws all items from that one value, and SetAtNearest settles it on
 * a whole item.
 */
using UnityEngine;
using System.Collections;

public class GallerySwipe : MonoBehaviour
{
    public GalleryController galleryController;
    private float kick;
    public float actualPosition;
    private float startPosition;
    private int OldActualPosition;
	private float time;
	private bool onTouch;
	public GameObject GalleryItemPrefab;
	public Sprite[] Texture;
	private GameObject[] GalleryItems;
	public int GalleryFocus;
    private GalleryItem galleryItem;

	void Start ()
	{
		Init();
	}

	public void Init()
	{
		// Needs at least one sprite, as Texture[0] is read after the loop.
		int length = Texture.Length;
		GalleryItems = new GameObject[length];
		for (int i = 0; i < length; i++)
		{
			Vector3 v = new Vector3(0, 180-160*i, -1);
			GameObject itm = Instantiate(GalleryItemPrefab, v, transform.rotation);
			// Parenting keeps the world position given to Instantiate, so the local position is
			// set again relative to this list.
			itm.transform.parent = gameObject.transform;
			itm.transform.localPosition = v;
			itm.GetComponent<SpriteRenderer>().sprite = Texture[i];
			galleryItem = itm.GetComponent<GalleryItem>();
			galleryItem.GallerySwipe = this;
			galleryItem.id = i;
			GalleryItems[i] = itm;
		}
		galleryController.Focus(Texture[0]);
		iTween.ScaleTo(GalleryItems[0], iTween.Hash("scale", new Vector3(0.45f, 0.45f, 1), "time", 1f));
	}
	
	void Update ()
	{
	
		if (Mathf.Abs(kick) > 0.02f)
		{
			actualPosition += kick;
			// Up to 0.4 of overshoot is allowed past 0 and past -(n-3), where the last three items
			// fill the first three slots; 6 items give -3.4 to 0.4.
			if (actualPosition > 0.4)
			{
				kick = 0;
			    StartCoroutine("SetAtNearest");
			}
			if (actualPosition < -(GalleryItems.Length-3) - 0.4)
			{
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			// Kick shrinks by a tenth each frame; a kick of 0.2 drops under 0.02 after 22 frames,
			// having moved about 1.8 items.
			kick -= kick /10;
			for (int i = 0; i < GalleryItems.Length; i++)
				GalleryItems[i].transform.localPosition = new Vector3(0, 180-160*(actualPosition + i), -1);
		}
		else if(kick != 0 && !onTouch)
		{
			kick = 0;
		    StartCoroutine("SetAtNearest");
	    }
		
	}
	
	public void OnTouchDown1()
	{
		StopCoroutine("SetAtNearest");
		time = Time.time;
		onTouch = true;
		// Viewport y is scaled by 5, so a full-height drag moves five items, and dragging up
		// lowers actualPosition.
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y *5;
	}
	
	public void OnTouchDrag1()
	{
		actualPosition -= startPosition +  Camera.main.ScreenToViewportPoint(Input.mousePosition).y *5;
		if (actualPosition > 0.4f)
			actualPosition = 0.4f;
		else if (actualPosition < -(GalleryItems.Length-3)- 0.4f)
			actualPosition = -(GalleryItems.Length-3) - 0.4f;
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5;
		for (int i = 0; i < GalleryItems.Length; i++)
			GalleryItems[i].transform.localPosition = new Vector3(0, 180-160*(actualPosition + i), -1);
	}
	
	public void OnTouchUp1()
	{
		if (Time.time - time < 0.4f)
		{
			// A quick release turns the movement since the last drag event into flick speed.
			kick =  -(startPosition +  Camera.main.ScreenToViewportPoint(Input.mousePosition).y * 5);
		}
		if (Mathf.Abs(kick) < 0.01f)
		{
			kick = 0;
		    StartCoroutine("SetAtNearest");
        }
		onTouch = false;
	}
	
	/// <summary>
	/// Moves 0.05 per frame toward the nearest whole position inside the range. Each step starts a
	/// new coroutine by name instead of looping, so the name-based StopCoroutine in OnTouchDown1
	/// stops it.
	/// </summary>
	public IEnumerator SetAtNearest()
	{
		// With 6 items and actualPosition -1.3 the target is -1, so it steps up 0.05 a frame until
		// within 0.05, then rounds to exactly -1.
		if ((actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(GalleryItems.Length - 3), 0))) > 0.05)
		{
			actualPosition -= 0.05f;
			yield return null;
		    StartCoroutine("SetAtNearest");
        }
		else if (actualPosition - Mathf.RoundToInt(Mathf.Clamp(actualPosition, -(GalleryItems.Length - 3), 0)) < -0.05)
		{
			actualPosition += 0.05f;
			yield return null;
		    StartCoroutine("SetAtNearest");
        }
		else
		{
			kick = 0;
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		for (int i = 0; i < GalleryItems.Length; i++)
			GalleryItems[i].transform.localPosition = new Vector3(0, 180-160*(actualPosition + i), -1);
		yield break;
	}

	public void Focus(int id)
	{
		// The old focus shrinks back to 0.4 and the new one grows to 0.45, the size Init gives
		// item 0.
		iTween.ScaleTo(GalleryItems[GalleryFocus], iTween.Hash("scale", new Vector3(0.4f, 0.4f, 1), "time", 1f));
		GalleryFocus = id;
		iTween.ScaleTo(GalleryItems[GalleryFocus], iTween.Hash("scale", new Vector3(0.45f, 0.45f, 1), "time", 1f));
		galleryController.Focus(Texture[id]);
	}

    /// <summary>
    /// Unlike GalleryItem, these handlers ignore the tutorial flag.
    /// </summary>
    void OnMouseDown()
    {
        if (Clicker.touchLock)
            return;
        OnTouchDown1();
    }
    void OnMouseDrag()
    {
        if (Clicker.touchLock)
            return;
        OnTouchDrag1();
    }

    void OnMouseUp()
    {
        if (Clicker.touchLock)
            return;
        OnTouchUp1();
    }
}
