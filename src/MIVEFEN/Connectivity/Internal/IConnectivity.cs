namespace MIVEFEN.Connectivity.Internal
{
	/// <summary>
	/// One platform's network checks: Init once, then the queries; Register and Deregister start and
	/// stop listening for changes.
	/// </summary>
	public interface IConnectivity
	{
		void Init();
		bool IsConnected();
		bool IsConnectedWifi();
		bool IsConnectedMobile();
		bool IsConnectedFast();
		void Register();
		void Deregister();
	}
}
