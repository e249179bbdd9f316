// Stands in for UnityEngine.LayerMask.
using System;

namespace UnityEngine
{
	/// <summary>A set of layers, one bit each.</summary>
	[Serializable]
	public struct LayerMask
	{
		public int value { get; set; }

		public static implicit operator int(LayerMask mask) => mask.value;
		public static implicit operator LayerMask(int bits) => new LayerMask { value = bits };
	}
}
