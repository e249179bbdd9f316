// Stands in for UnityEngine.UI (Text, Image, ScrollRect).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>uGUI text; keeps its text.</summary>
	public class Text : MonoBehaviour
	{
		public virtual string text { get; set; } = "";
	}

	/// <summary>uGUI image; keeps its sprite.</summary>
	public class Image : MonoBehaviour
	{
		public Sprite sprite { get; set; }
	}

	/// <summary>uGUI scroll view; nothing scrolls, so the drag handlers do nothing.</summary>
	public class ScrollRect : MonoBehaviour
	{
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}
