using System;

namespace MIVEFEN.LitJson
{
	/// <summary>
	/// When a member is left out: never, only when writing, or only when reading.
	/// </summary>
	[Flags]
	public enum JsonIgnoreWhen
	{
		Never = 0,
		Serializing = 1,
		Deserializing = 2
	}
}
