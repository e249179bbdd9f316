/// <summary>
/// Tabs of the shop; the values index ShopScrollBar.items, so they stay 0..4 in tab order.
/// </summary>
public enum ShopEnum
{
	/// <summary>
	/// Items tab
	/// </summary>
	ITEMS = 0,
	/// <summary>
	/// Boosts tab
	/// </summary>
	BOOSTS = 1,
	/// <summary>
	/// Packs tab
	/// </summary>
	PACK = 2,
	/// <summary>
	/// Gold bank tab
	/// </summary>
	GOLD = 3,
	/// <summary>
	/// Silver bank tab
	/// </summary>
	SILVER = 4
}
