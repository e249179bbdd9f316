/// <summary>
/// Tabs of the weapons pane.
/// </summary>
public enum WeaponsPaneEnum
{
	/// <summary>
	/// Guns tab
	/// </summary>
	Weapons,
	/// <summary>
	/// Bombs tab
	/// </summary>
	Bombs,
	/// <summary>
	/// Armor tab
	/// </summary>
	Armors
}
