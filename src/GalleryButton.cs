using UnityEngine;

public class GalleryButton : MonoBehaviour, IClickable
{
	public MenuController menuController;
     
	/// <summary>
	/// The returned value is 0 because opening the gallery has no wait time.
	/// </summary>
	public float Clicked()//just open a book
	{
		menuController.ShowGalleryPane();
		return 0;
	}
}
