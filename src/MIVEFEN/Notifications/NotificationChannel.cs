namespace MIVEFEN.Notifications
{
	/// <summary>
	/// An Android notification channel: how the notifications posted to it are presented.
	/// </summary>
	public class NotificationChannel
	{
		/// <summary>
		/// Android's importance levels, from silent to heads-up.
		/// </summary>
		public enum ChannelImportance
		{
			None,
			Min,
			Low,
			Default,
			High
		}

		public string Id { get; private set; }
		public string DisplayName { get; set; }
		public string Description { get; set; }
		public ChannelImportance Importance { get; set; }
		public bool VibrationEnabled { get; set; }
		public bool SoundEnabled { get; set; }

		public NotificationChannel(string id)
		{
			Id = id;
			Importance = ChannelImportance.Default;
		}
	}
}
