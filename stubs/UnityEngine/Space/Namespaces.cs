// Stands in for UnityEngine.Events and UnityEngine.SocialPlatforms, which the code imports but does not use.
namespace UnityEngine.Events
{
	/// <summary>A callback with no arguments.</summary>
	public delegate void UnityAction();
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The time span of a leaderboard.</summary>
	public enum TimeScope
	{
		Today,
		Week,
		AllTime
	}
}
