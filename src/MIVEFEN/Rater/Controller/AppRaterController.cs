using System;
using System.Collections.Generic;
using MIVEFEN.LitJson;

namespace MIVEFEN.Rater.Controller
{
	/// <summary>
	/// The rater's settings from its remote config, or the defaults below when no config was read.
	/// Config keys: raterWindowVariant, maxSkipsToDisable, rateRewardHard, rateRewardSoft,
	/// raterFeedbackMail, and per trigger ("show_apprater_1" ...) an object with the minimums
	/// session, gameCounter, gameBalance, wonInARow. A missing key keeps its default.
	/// </summary>
	public static class AppRaterController
	{
		/// <summary>
		/// 0 shows the old rater window, any other value the new one.
		/// </summary>
		public static int RaterWindowVariant = 0;

		/// <summary>
		/// After this many "later" answers the rater is not shown again; 0 never disables it.
		/// </summary>
		public static int maxSkipsToDisable = 3;

		public static int RateRewardHard = 100;
		public static int RateRewardSoft = 100;
		public static string RaterFeedbackMail = string.Empty;

		/// <summary>
		/// What the session counters must reach before a trigger may show the rater.
		/// </summary>
		internal class Condition
		{
			public int Session = 2;
			public int GameCounter = 3;
			public int GameBalance = 1;
			public int WonInARow = 1;
		}

		static readonly string[] triggers = { "show_apprater_1", "show_apprater_2", "show_apprater_3" };
		static Dictionary<string, Condition> conditions;

		static AppRaterController()
		{
			Apply(null);
		}

		/// <summary>
		/// Sets every value from the config, or all to their defaults when config is null.
		/// </summary>
		internal static void Apply(JsonData config)
		{
			RaterWindowVariant = ReadInt(config, "raterWindowVariant", 0);
			maxSkipsToDisable = ReadInt(config, "maxSkipsToDisable", 3);
			RateRewardHard = ReadInt(config, "rateRewardHard", 100);
			RateRewardSoft = ReadInt(config, "rateRewardSoft", 100);
			RaterFeedbackMail = ReadString(config, "raterFeedbackMail", string.Empty);

			conditions = new Dictionary<string, Condition>();
			foreach (string trigger in triggers)
			{
				JsonData entry = Read(config, trigger);
				Condition condition = new Condition();
				condition.Session = ReadInt(entry, "session", condition.Session);
				condition.GameCounter = ReadInt(entry, "gameCounter", condition.GameCounter);
				condition.GameBalance = ReadInt(entry, "gameBalance", condition.GameBalance);
				condition.WonInARow = ReadInt(entry, "wonInARow", condition.WonInARow);
				conditions[trigger] = condition;
			}
		}

		/// <summary>
		/// Null for a trigger the rater does not know.
		/// </summary>
		internal static Condition GetCondition(string trigger)
		{
			Condition condition;
			conditions.TryGetValue(trigger, out condition);
			return condition;
		}

		public static string GetDebugString()
		{
			string text = "AppRater: variant " + RaterWindowVariant + ", maxSkips " + maxSkipsToDisable
				+ ", reward " + RateRewardHard + "/" + RateRewardSoft + ", mail " + RaterFeedbackMail;
			foreach (KeyValuePair<string, Condition> pair in conditions)
			{
				text += ", " + pair.Key + " session>=" + pair.Value.Session + " games>=" + pair.Value.GameCounter
					+ " balance>=" + pair.Value.GameBalance + " wins>=" + pair.Value.WonInARow;
			}
			return text;
		}

		static JsonData Read(JsonData data, string key)
		{
			if (data == null)
			{
				return null;
			}
			try
			{
				return data[key];
			}
			catch (Exception)
			{
				return null;
			}
		}

		static int ReadInt(JsonData data, string key, int fallback)
		{
			int value;
			JsonData item = Read(data, key);
			return item != null && int.TryParse(item.ToJson(), out value) ? value : fallback;
		}

		static string ReadString(JsonData data, string key, string fallback)
		{
			JsonData item = Read(data, key);
			return item != null ? item.ToString() : fallback;
		}
	}
}
