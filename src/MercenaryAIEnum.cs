/// <summary>
/// State of the mercenary's AI.
/// </summary>
public enum MercenaryAIEnum
{
	/// <summary>
	/// Looking for a target
	/// </summary>
	SCANING,
	/// <summary>
	/// Shooting at its target
	/// </summary>
	SHOOTING,
	/// <summary>
	/// Reloading
	/// </summary>
	RELOAD,
	/// <summary>
	/// Dead
	/// </summary>
	DEAD
}
