// Stands in for the UnityStandardAssets.CrossPlatformInput namespace (Unity Standard Assets), which src imports but does not use.
namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>Makes the namespace exist; nothing from it is used.</summary>
	internal static class Placeholder
	{
	}
}
