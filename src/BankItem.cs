using UnityEngine;

/// <summary>
/// One in-app-purchase pack tile of the bank carousel. BankItemsController fills its fields and
/// calls Init; touch events are forwarded to the controller, which decides between a drag and a
/// tap (a tap buys PutchaseID).
/// </summary>
public class BankItem : MonoBehaviour
{
	public BankItemsController bankItemController;
	/// <summary>
	/// IAP value of the pack, e.g. "GOLD450" or "SILVER225000".
	/// </summary>
	public string PutchaseID;
	/// <summary>
	/// Position of the tile in the carousel.
	/// </summary>
	public int ID;
	public SpriteRenderer MoneyPlaceHolder;
	/// <summary>
	/// The old, crossed-out amount; shown only when the pack has one.
	/// </summary>
	public TextMesh FakeCurrency;
	public TextMesh RealCurrency;
	public TextMesh Name;

	/// <summary>
	/// Shows the pack: the crossed-out old amount only when PurchaseData gives one (above zero and
	/// different from the real amount); the real amount and name are already set by the controller.
	/// </summary>
	public void Init()
	{
		int fake = 0;
		int real = 0;
		if (PutchaseID.StartsWith("GOLD"))
		{
			fake = PurchaseData.GetFakeGold(PutchaseID);
			real = PurchaseData.GetRealGold(PutchaseID);
		}
		else if (PutchaseID.StartsWith("SILVER"))
		{
			fake = PurchaseData.GetFakeSilver(PutchaseID);
			real = PurchaseData.GetRealSilver(PutchaseID);
		}
		FakeCurrency.gameObject.SetActive(fake > 0 && fake != real);
	}

	/// <summary>
	/// While Clicker.touchLock is set, presses, drags and releases are all ignored, so no scrolling
	/// or buying happens.
	/// </summary>
	void OnMouseDown()
	{
		if (!Clicker.touchLock)
		{
			bankItemController.OnTouchDown1();
		}
	}

	void OnMouseDrag()
	{
		if (!Clicker.touchLock)
		{
			bankItemController.OnTouchDrag1();
		}
	}

	void OnMouseUp()
	{
		if (!Clicker.touchLock)
		{
			// Only the release carries the pack, because the controller buys only on a short tap.
			bankItemController.OnTouchUp1(PutchaseID);
		}
	}
}
