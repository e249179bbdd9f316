// Stands in for UnityEngine.Input; the host sets the pointer, touches and keys.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The pointer, touches and keys of the current frame. The host sets them (SetMouse, SetTouches,
	/// PressKey); Engine.Frame calls NextFrame first, which makes the set values current and works out
	/// the Down/Up edges.
	/// </summary>
	public static class Input
	{
		static Vector3 pendingMouse;
		static bool pendingButton;
		static bool held;
		static bool heldBefore;
		static Touch[] pendingTouches;
		static Touch[] currentTouches = new Touch[0];
		static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static Gyroscope gyroscope = new Gyroscope();

		/// <summary>Pointer position in pixels, (0, 0) at the bottom left.</summary>
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }
		public static bool multiTouchEnabled { get; set; } = true;
		public static Gyroscope gyro => gyroscope;

		public static Touch[] touches => (Touch[])currentTouches.Clone();
		public static int touchCount => currentTouches.Length;
		public static Touch GetTouch(int index) => currentTouches[index];

		/// <summary>Held this frame (button 0 only; the stand-in has one button).</summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !heldBefore;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && heldBefore;

		/// <summary>A key pressed with PressKey is down for one frame.</summary>
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		/// <summary>A key pressed this frame, or mouse button 0 held.</summary>
		public static bool anyKey => keysDown.Count > 0 || held;

		/// <summary>Stand-in's own: pointer position and button 0 from the next frame on (held until changed).</summary>
		public static void SetMouse(Vector3 position, bool button0Down)
		{
			pendingMouse = position;
			pendingButton = button0Down;
		}

		/// <summary>Stand-in's own: the touches of the next frame only.</summary>
		public static void SetTouches(params Touch[] touches)
		{
			pendingTouches = touches ?? new Touch[0];
		}

		/// <summary>Stand-in's own: key down for the next frame only.</summary>
		public static void PressKey(KeyCode key)
		{
			pendingKeys.Add(key);
		}

		/// <summary>Stand-in's own: Engine.Frame calls this at the start of each frame.</summary>
		public static void NextFrame()
		{
			heldBefore = held;
			held = pendingButton;
			mousePosition = pendingMouse;
			currentTouches = pendingTouches ?? new Touch[0];
			pendingTouches = null;
			keysDown.Clear();
			keysDown.UnionWith(pendingKeys);
			pendingKeys.Clear();
		}

		/// <summary>Stand-in's own: back to no pointer, touches or keys (Engine.Reset calls it).</summary>
		public static void Reset()
		{
			pendingMouse = Vector3.zero;
			mousePosition = Vector3.zero;
			pendingButton = held = heldBefore = false;
			pendingTouches = null;
			currentTouches = new Touch[0];
			pendingKeys.Clear();
			keysDown.Clear();
			multiTouchEnabled = true;
			gyroscope = new Gyroscope();
		}
	}
}
