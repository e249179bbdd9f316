// Stands in for TapjoyUnity.TJActionRequest (Tapjoy SDK): a purchase or reward request from a placement.
namespace TapjoyUnity
{
	/// <summary>A request the game acknowledges; no placement here ever makes one.</summary>
	public class TJActionRequest
	{
		public void Completed()
		{
		}
	}
}
