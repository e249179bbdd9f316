// Stands in for TapjoyUnity.Internal.ApiBindingAndroid (Tapjoy SDK): the binding to the Android SDK, absent here.
namespace TapjoyUnity.Internal
{
	/// <summary>Binds the SDK to its Android library; there is none here.</summary>
	public static class ApiBindingAndroid
	{
		public static void Install()
		{
		}
	}
}
