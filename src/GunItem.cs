/*
 * Turns mouse or touch input on a gun tile into swipe calls on GunSwipe. A press shorter than 0.2
 * seconds counts as a tap, which plays a sound and focuses the gun. Clicker.touchLock blocks all
 * of it, and during the tutorial only the tap goes through.
 */
using UnityEngine;

public class GunItem : MonoBehaviour
{
	private void OnMouseDown()
	{
		if (Clicker.touchLock)
		{
			return;
		}
		this.time = Time.time;
		if (!MenuController.IsTutorial)
		{
			this.gunSwipe.OnTouchDown1();
		}
	}

	private void OnMouseDrag()
	{
		if (Clicker.touchLock || MenuController.IsTutorial)
		{
			return;
		}
		this.gunSwipe.OnTouchDrag1();
	}

	private void OnMouseUp()
	{
		if (Clicker.touchLock)
		{
			return;
		}
		if (Time.time - this.time < 0.2f)
		{
			this.ClickSound.Play();
			this.gunSwipe.Focus(this.ID, false);
			MenuController.TutorialPage = 5;
		}
		if (!MenuController.IsTutorial)
		{
			this.gunSwipe.OnTouchUp1();
		}
	}

	public GunSwipe gunSwipe;

	public int ID;

	public TextMesh name;

	public SpriteRenderer PlaceHolder;

	public GameObject Lock;

	public GameObject Premium;

	public AudioSource ClickSound;

	private float time;
}
