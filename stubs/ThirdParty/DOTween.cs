// Stands in for the DG.Tweening namespace (DOTween), which src imports but does not use.
namespace DG.Tweening
{
	/// <summary>Makes the namespace exist; nothing from it is used.</summary>
	internal static class Placeholder
	{
	}
}
