// Stands in for UnityEngine.MonoBehaviour.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Base of the game's scripts. Engine finds their messages (Awake, Start, Update, ...) by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Awake has run.</summary>
		internal bool awoken;
		/// <summary>Start has run.</summary>
		internal bool started;
		/// <summary>OnEnable has run and OnDisable not since: the behaviour gets Update.</summary>
		internal bool live;

		/// <summary>Runs routine until its first yield now, and the rest over later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

		/// <summary>Starts the coroutine method of this name (any access, 0 or 1 parameter); StopCoroutine(name) can stop it.</summary>
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.CallByName(this, methodName, value, value != null) as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Engine.StartCoroutine(this, routine, methodName);
		}

		/// <summary>Stops the coroutines this behaviour started by this name.</summary>
		public void StopCoroutine(string methodName) => Engine.StopCoroutines(this, c => c.methodName == methodName);

		/// <summary>Stops the coroutine started with this very enumerator.</summary>
		public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, c => c.routine == routine);

		public void StopCoroutine(Coroutine routine) => Engine.StopCoroutines(this, c => c == routine);

		public void StopAllCoroutines() => Engine.StopCoroutines(this, c => true);

		/// <summary>Calls the method of this name after time seconds (scaled).</summary>
		public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1f);

		/// <summary>Calls the method after time seconds, then every repeatRate seconds (scaled).</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);

		public void CancelInvoke() => Engine.CancelInvokes(this, null);

		public void CancelInvoke(string methodName) => Engine.CancelInvokes(this, methodName);

		public bool IsInvoking(string methodName) => Engine.IsInvoking(this, methodName);

		public static void print(object message) => Debug.Log(message);
	}
}
