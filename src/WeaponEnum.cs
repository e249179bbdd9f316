/// <summary>
/// Weapon slot of the player.
/// </summary>
public enum WeaponEnum
{
	/// <summary>
	/// Primary weapon
	/// </summary>
	Primary,
	/// <summary>
	/// Secondary weapon
	/// </summary>
	Secondary
}
