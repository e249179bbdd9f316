/// <summary>
/// Result of the last mission (Global.LastGameStatus).
/// </summary>
public enum LastGame
{
	/// <summary>
	/// No result yet; as Global's setter reads it, any value but WIN and LOST clears both streaks
	/// </summary>
	NOPE = 0,
	/// <summary>
	/// Mission won
	/// </summary>
	WIN = 1,
	/// <summary>
	/// Mission lost
	/// </summary>
	LOST = 2
}
