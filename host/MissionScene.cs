using System.Collections.Generic;

/// <summary>The mission scenes, Level_01 to Level_11: every script a mission runs.</summary>
public static partial class Scenes
{
	static readonly string[] MissionObjects = {
		"Camera:Camera,AudioListener", "Clicker:Clicker",
	};

	static readonly Dictionary<string, object> MissionValues = new Dictionary<string, object>
	{
	};

	static readonly HashSet<string> MissionInactive = new HashSet<string>
	{
	};
}
