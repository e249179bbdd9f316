// Stands in for UnityEngine.TextMesh.
namespace UnityEngine
{
	/// <summary>3D text; keeps its text and colour.</summary>
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}
}
