// Stands in for UnityEngine.Light.
namespace UnityEngine
{
	/// <summary>A light; state only.</summary>
	public class Light : Behaviour
	{
	}
}
