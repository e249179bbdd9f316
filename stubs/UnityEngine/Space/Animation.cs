// Stands in for UnityEngine.Animation, Animator, AnimationCurve and Keyframe.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Legacy animation; state only (Play marks it playing until Stop).</summary>
	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public bool Play() { isPlaying = true; return true; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Animation state machine; keeps its speed (nothing animates).</summary>
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;

		public void Play(string stateName) { }
		public void Play(string stateName, int layer) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
	}

	/// <summary>A key of an AnimationCurve.</summary>
	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
	}

	/// <summary>Keys in time order; Evaluate blends linearly between them and holds the end values outside.</summary>
	[System.Serializable]
	public class AnimationCurve
	{
		readonly List<Keyframe> keys = new List<Keyframe>();

		/// <summary>Adds key in time order; -1 (and nothing added) if a key already has that time.</summary>
		public int AddKey(Keyframe key)
		{
			int i = 0;
			while (i < keys.Count && keys[i].time < key.time)
				i++;
			if (i < keys.Count && keys[i].time == key.time)
				return -1;
			keys.Insert(i, key);
			return i;
		}

		public float Evaluate(float time)
		{
			if (keys.Count == 0)
				return 0f;
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Count; i++)
			{
				if (time <= keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
				}
			}
			return keys[keys.Count - 1].value;
		}

		/// <summary>Tangents do not shape the stand-in's linear blend, so this changes nothing.</summary>
		public void SmoothTangents(int index, float weight) { }
	}
}
