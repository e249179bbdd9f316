namespace MIVEFEN.Rater.Example
{
	/// <summary>
	/// Counters the game keeps for the rater: the session number and, for this session, games
	/// played, wins minus losses (not below 0) and the current win streak.
	/// </summary>
	public static class SessionInfo
	{
		public static int Session;
		public static int GameCounter;
		public static int GameBalance;
		public static int WonInARow;
	}
}
