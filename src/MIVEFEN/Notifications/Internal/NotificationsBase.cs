using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal
{
	/// <summary>
	/// Base of the game's local-notification scheduler. It sets up the channels, hands
	/// notifications to the device (LocalNotifications), cancels them, and tells which one the
	/// app was opened from.
	/// </summary>
	public abstract class NotificationsBase<T> : MonoBehaviour where T : NotificationsBase<T>
	{
		/// <summary>
		/// The fixed id of each kind of notification the game schedules.
		/// </summary>
		public static class NotificationIDs
		{
			public const int Daily = 1;
			public const int Slots = 2;
			public const int DailyTask = 3;
			public const int FreeWeapon = 4;
			public const int SpecialPack = 5;
		}

		/// <summary>
		/// The channels notifications are posted to; set by InitChannels.
		/// </summary>
		public List<NotificationChannel> channels = new List<NotificationChannel>();

		bool log;

		/// <summary>
		/// Fills channels.
		/// </summary>
		protected abstract void InitChannels();

		/// <summary>
		/// Sets up the channels; log prints each schedule and cancel.
		/// </summary>
		protected void InitInternal(bool log)
		{
			this.log = log;
			InitChannels();
		}

		/// <summary>
		/// Cancels every scheduled notification; withShown also clears the ones already shown.
		/// </summary>
		protected void RemoveAll(bool withShown)
		{
			LocalNotifications.CancelAll(withShown);
			if (log)
			{
				Debug.Log("Notifications: all removed");
			}
		}

		/// <summary>
		/// The id of the notification the app was opened from, or -1.
		/// </summary>
		protected int GetCurrentStartNotifId()
		{
			return LocalNotifications.LaunchNotificationId;
		}

		/// <summary>
		/// Schedules notification on the device, replacing one with the same id.
		/// </summary>
		protected void SetNotification(Notification notification)
		{
			string channelId = notification.Channel != null ? notification.Channel.Id : string.Empty;
			LocalNotifications.Schedule(notification.Id, channelId, notification.Title, notification.Content, notification.TimeToFire, notification.MillisToRepeat);
			if (log)
			{
				Debug.Log("Notifications: " + notification.Id + " at " + notification.TimeToFire + " \"" + notification.Title + "\"");
			}
		}

		/// <summary>
		/// The channel with id, or null.
		/// </summary>
		protected NotificationChannel GetChannel(string id)
		{
			return channels.Find(channel => channel.Id == id);
		}
	}
}
