using System;
using UnityEngine;

namespace MIVEFEN.Other.Info
{
	/// <summary>
	/// The privacy-policy consent popup. Closing it hides it and raises onClosed with whether the
	/// player accepted.
	/// </summary>
	public class PrivacyPolicy : MonoBehaviour
	{
		public static event Action<bool> onClosed;

		/// <summary>
		/// Called by the popup's accept (true) and decline (false) buttons.
		/// </summary>
		public void Close(bool accepted)
		{
			gameObject.SetActive(false);
			if (onClosed != null)
			{
				onClosed(accepted);
			}
		}
	}
}
