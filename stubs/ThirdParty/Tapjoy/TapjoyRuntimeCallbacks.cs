// Stands in for TapjoyUnity.TapjoyRuntimeCallbacks (Tapjoy SDK): the component the game subclasses to answer the SDK's questions.
using UnityEngine;

namespace TapjoyUnity
{
	/// <summary>Answers the SDK's runtime questions; a subclass overrides what it knows.</summary>
	public class TapjoyRuntimeCallbacks : MonoBehaviour
	{
		/// <summary>The Fyber user id, or null when there is none.</summary>
		public virtual string GetFyberUserId()
		{
			return null;
		}
	}
}
