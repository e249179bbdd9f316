using UnityEngine;

public class GoToShopButton : MonoBehaviour,IClickable
{
	public ShopEnum placeToGo;

	public bool GoToHighPrice;

	public bool note;


	/// <summary>
	/// This always returns 0. Its only effect is setting ShopController.ShowFPB when note is true.
	/// </summary>
	public float Clicked()
	{		
		if (note) ShopController.ShowFPB = true;

		
		if(!MenuController.IsTutorial)
		{
		}

		
		return 0;
	}
}
