// Stands in for UnityEngine.Touch and TouchPhase.
namespace UnityEngine
{
	/// <summary>One finger on the screen; the host builds these for Input.SetTouches.</summary>
	public struct Touch
	{
		public int fingerId { get; set; }
		/// <summary>Position in pixels, (0, 0) at the bottom left.</summary>
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}
}
