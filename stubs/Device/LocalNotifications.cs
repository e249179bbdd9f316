// Stand-in for the device's local-notification service (the native Android/iOS plugin): keeps what is scheduled and cancelled and lists them; nothing fires.
using System;
using System.Collections.Generic;

namespace MIVEFEN.Notifications.Internal
{
	public static class LocalNotifications
	{
		/// <summary>
		/// One notification as the device holds it.
		/// </summary>
		public class DeviceNotification
		{
			public int Id;
			public string ChannelId;
			public string Title;
			public string Content;
			public DateTime FireTime;
			public long MillisToRepeat;

			public override string ToString()
			{
				return Id + " " + FireTime.ToString("yyyy-MM-dd HH:mm") + " \"" + Title + "\" " + Content;
			}
		}

		static readonly List<DeviceNotification> scheduled = new List<DeviceNotification>();
		static readonly List<DeviceNotification> cancelled = new List<DeviceNotification>();

		/// <summary>
		/// The id of the notification the app was opened from; -1 when it was opened normally.
		/// </summary>
		public static int LaunchNotificationId = -1;

		/// <summary>
		/// Waiting to fire, in the order they were scheduled.
		/// </summary>
		public static IList<DeviceNotification> Scheduled
		{
			get { return scheduled.AsReadOnly(); }
		}

		/// <summary>
		/// Cancelled, oldest first.
		/// </summary>
		public static IList<DeviceNotification> Cancelled
		{
			get { return cancelled.AsReadOnly(); }
		}

		/// <summary>
		/// Schedules a notification; one already scheduled with the same id is replaced.
		/// </summary>
		public static void Schedule(int id, string channelId, string title, string content, DateTime fireTime, long millisToRepeat)
		{
			scheduled.RemoveAll(n => n.Id == id);
			scheduled.Add(new DeviceNotification
			{
				Id = id,
				ChannelId = channelId,
				Title = title,
				Content = content,
				FireTime = fireTime,
				MillisToRepeat = millisToRepeat
			});
		}

		/// <summary>
		/// Cancels everything scheduled. withShown would also clear the shown ones; none are shown here.
		/// </summary>
		public static void CancelAll(bool withShown)
		{
			cancelled.AddRange(scheduled);
			scheduled.Clear();
		}

		/// <summary>
		/// Forgets everything (a fresh device).
		/// </summary>
		public static void Reset()
		{
			scheduled.Clear();
			cancelled.Clear();
			LaunchNotificationId = -1;
		}
	}
}
