// Stands in for TMPro.TextMeshProUGUI (TextMesh Pro): a UI text that keeps its text.
using UnityEngine;

namespace TMPro
{
	/// <summary>A UI text component; holds its text only.</summary>
	public class TextMeshProUGUI : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
