using System;

namespace MIVEFEN.Notifications
{
	/// <summary>
	/// One local notification: its id (scheduling the same id again replaces it), its channel,
	/// texts, the time it fires and how often it repeats (0: once).
	/// </summary>
	public class Notification
	{
		public int Id { get; private set; }
		public NotificationChannel Channel { get; private set; }
		public string Status { get; set; }
		public string Title { get; set; }
		public string Content { get; set; }
		public DateTime TimeToFire { get; set; }
		public long MillisToRepeat { get; set; }

		public Notification(int id, NotificationChannel channel)
		{
			Id = id;
			Channel = channel;
		}
	}
}
