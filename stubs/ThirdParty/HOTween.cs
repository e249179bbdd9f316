// Stands in for the Holoville.HOTween namespace (HOTween), which src imports but does not use.
namespace Holoville.HOTween
{
	/// <summary>Makes the namespace exist; nothing from it is used.</summary>
	internal static class Placeholder
	{
	}
}
