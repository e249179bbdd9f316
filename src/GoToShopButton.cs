using UnityEngine;

public class GoToShopButton : MonoBehaviour,IClickable
{
	public ShopEnum placeToGo;

	public bool GoToHighPrice;

	public bool note;


	/// <summary>
	/// This always returns 0. It sets ShopController.ShowFPB when note is true and opens the shop on placeToGo.
	/// </summary>
	public float Clicked()
	{		
		if (note) ShopController.ShowFPB = true;

		
		if(!MenuController.IsTutorial)
		{
			StartCoroutine(MenuController.instance.ShowShop(placeToGo, GoToHighPrice));
		}

		
		return 0;
	}
}
