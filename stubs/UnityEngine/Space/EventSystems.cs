// Stands in for UnityEngine.EventSystems (PointerEventData).
namespace UnityEngine.EventSystems
{
	/// <summary>A pointer event; whether it is a drag.</summary>
	public class PointerEventData
	{
		public bool dragging { get; set; }
	}
}
