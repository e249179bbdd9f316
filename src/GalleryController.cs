/*
 * Slides the gallery's two book halves on and off screen and shows the chosen sprite in the right
 * half, which GallerySwipe sets through Focus.
 */
using UnityEngine;

public class GalleryController : MonoBehaviour, IPane
{
	public MenuController menuController;
	public GameObject LeftBook, RightBook;
	public AudioSource ShowHideSound;
	public SpriteRenderer SpritePlaceHolder;
	public GameObject Fade;

	void Start ()
	{
		
	}
	
	void Update ()
	{
	
	}

	public float Show()
	{
		// The left half is placed relative to the left screen edge through AdjustPosition; the
		// returned 1 matches the one-second tweens.
		iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-240,0,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo(RightBook, iTween.Hash("position", Vector3.zero, "time", 1f));
		Fade.SetActive(true);
		ShowHideSound.Play();
		return 1f;
	}
	
	public float Hide()
	{
		// Hiding pushes each half farther out, left to -540 and right to 770, anchored to its own
		// side.
		iTween.MoveTo(LeftBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(-540,0,0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		iTween.MoveTo(RightBook, iTween.Hash("position", UIFloatingElement.AdjustPosition(new Vector3(770,0,0), UIFloatingElement.UIFloatSide.Right, UIFloatingElement.UIFloatType.Relative), "time", 1f));
		Fade.SetActive(false);
		ShowHideSound.Play();
		return 1f;
	}

	public void Focus(Sprite sprite)//fill placeholder in right half of the book
	{
		SpritePlaceHolder.sprite = sprite;
	}
}
