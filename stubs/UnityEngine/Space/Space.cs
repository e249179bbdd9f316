// Stands in for UnityEngine.Space.
namespace UnityEngine
{
	/// <summary>Which axes a move or turn uses.</summary>
	public enum Space
	{
		World = 0,
		Self = 1
	}
}
