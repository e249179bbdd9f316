/// <summary>
/// State of the player.
/// </summary>
public enum PlayerEnum
{
	/// <summary>
	/// Alive and able to shoot
	/// </summary>
	ReadyToShot,
	/// <summary>
	/// Dying
	/// </summary>
	Dying
}
