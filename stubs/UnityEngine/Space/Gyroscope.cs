// Stands in for UnityEngine.Gyroscope.
namespace UnityEngine
{
	/// <summary>The device gyroscope: holds its settings; readings stay zero.</summary>
	public class Gyroscope
	{
		public bool enabled { get; set; }
		public float updateInterval { get; set; }
		public Vector3 gravity { get; set; }
		public Vector3 userAcceleration { get; set; }
	}
}
