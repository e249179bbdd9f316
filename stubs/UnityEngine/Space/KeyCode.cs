// Stands in for UnityEngine.KeyCode.
namespace UnityEngine
{
	/// <summary>Keys (only those the code reads; Escape is Android's Back).</summary>
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
