// Stands in for UnityEngine.Coroutine, YieldInstruction, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, CustomYieldInstruction, WaitUntil, WaitWhile and AsyncOperation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of the values a coroutine yields to wait.</summary>
	public class YieldInstruction
	{
	}

	/// <summary>A running coroutine; yielding it waits until it ends.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		/// <summary>What the coroutine waits for: null (next frame), a time, end of frame, another coroutine or an operation.</summary>
		internal object wait;
		internal float resumeAt;
		/// <summary>Frame count at the yield: a yield null resumes on a later frame.</summary>
		internal int yieldFrame;
		/// <summary>Coroutine pass at the yield: a WaitForEndOfFrame resumes in a later end-of-frame pass.</summary>
		internal int yieldPass;

		internal Coroutine() { }
	}

	/// <summary>Waits this many seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Waits until the end of the frame, after LateUpdate.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	/// <summary>A wait the coroutine checks every frame while keepWaiting is true.</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current => null;

		public bool MoveNext() => keepWaiting;

		public virtual void Reset() { }
	}

	/// <summary>Waits this many seconds of real (unscaled) stand-in time, counted from the first check.</summary>
	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float seconds;
		float until = -1f;

		public WaitForSecondsRealtime(float time) { seconds = time; }

		public override bool keepWaiting
		{
			get
			{
				if (until < 0f)
					until = Time.realtimeSinceStartup + seconds;
				if (Time.realtimeSinceStartup < until)
					return true;
				until = -1f;
				return false;
			}
		}
	}

	/// <summary>Waits until predicate is true.</summary>
	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }

		public override bool keepWaiting => !predicate();
	}

	/// <summary>Waits while predicate is true.</summary>
	public sealed class WaitWhile : CustomYieldInstruction
	{
		readonly Func<bool> predicate;

		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }

		public override bool keepWaiting => predicate();
	}

	/// <summary>
	/// A background operation (a scene load); yielding it waits until isDone. A scene load holds at
	/// progress 0.9 while allowSceneActivation is false.
	/// </summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
