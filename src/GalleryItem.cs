/*
 * Turns a press on one gallery item into a tap that focuses it, or a drag passed to the shared
 * GallerySwipe.
 */
using UnityEngine;

public class GalleryItem : MonoBehaviour
{
	public GallerySwipe GallerySwipe;
	public int id;
	private float time;
	public AudioSource ClickSound;

	void OnMouseDown()
	{
		if (Clicker.touchLock)
			return;
		time = Time.time;
        if (MenuController.IsTutorial == false)
		    GallerySwipe.OnTouchDown1();
	}
	void OnMouseDrag()
	{
		if (Clicker.touchLock)
			return;
        if (MenuController.IsTutorial == false)
		    GallerySwipe.OnTouchDrag1();
	}
	
	void OnMouseUp()
	{
		if (Clicker.touchLock)
			return;
		// A release within 0.2 s counts as a tap, even in the tutorial, and moves the tutorial to
		// page 5.
		if (Time.time - time < 0.2f)
		{
            ClickSound.Play();
			GallerySwipe.Focus(id);
            MenuController.TutorialPage = 5;
		}
        if (MenuController.IsTutorial == false)
            GallerySwipe.OnTouchUp1();
	}
}
