// Stands in for UnityEngine.Rect.
using System;

namespace UnityEngine
{
	/// <summary>A 2D rectangle from (x, y) with a width and a height.</summary>
	[Serializable]
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		/// <summary>True when the point's x and y fall inside (max edges excluded).</summary>
		public bool Contains(Vector3 point) =>
			point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}
}
