/// <summary>
/// Mercenaries of the mercenary pane; the values index MercenaryController.mercenarys, so they stay 0..4.
/// </summary>
public enum MercenaryEnum
{
	/// <summary>
	/// Mercenary 1
	/// </summary>
	MERCENARY1 = 0,
	/// <summary>
	/// Mercenary 2
	/// </summary>
	MERCENARY2 = 1,
	/// <summary>
	/// Mercenary 3
	/// </summary>
	MERCENARY3 = 2,
	/// <summary>
	/// Mercenary 4
	/// </summary>
	MERCENARY4 = 3,
	/// <summary>
	/// Mercenary 5
	/// </summary>
	MERCENARY5 = 4
}
