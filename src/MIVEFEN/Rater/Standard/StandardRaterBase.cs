using System;
using MIVEFEN.LitJson;
using MIVEFEN.Rater.Controller;
using UnityEngine;

namespace MIVEFEN.Rater.Standard
{
	/// <summary>
	/// The rate-this-app prompt. The game hands it its session counters and a window to show; a
	/// trigger may show the rater once the counters reach that trigger's minimums from the remote
	/// config (AppRaterController), at most once a session, until the player rates (high or low)
	/// or has said "later" maxSkipsToDisable times.
	/// </summary>
	public abstract class StandardRaterBase<T> : MonoBehaviour where T : StandardRaterBase<T>
	{
		const string AnswerKey = "AppRaterAnswer";
		const string SkipsKey = "AppRaterSkips";
		const int AnswerHigh = 1;
		const int AnswerLow = 2;

		static T instance;

		/// <summary>
		/// The one rater: the one in the scene, or a new one on its own object, kept across scene
		/// loads.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					instance = FindObjectOfType<T>();
					if (instance == null)
					{
						instance = new GameObject(typeof(T).Name).AddComponent<T>();
					}
					DontDestroyOnLoad(instance.gameObject);
				}
				return instance;
			}
		}

		string configUrl = string.Empty;
		Func<int> session;
		Func<int> gameCounter;
		Func<int> gameBalance;
		Func<int> wonInARow;
		Func<bool> canShowWindow;
		Action showWindow;
		Action<string, string> analytics;
		int shownInSession = -1;

		/// <summary>
		/// Sets the rater up; the game's rater overrides it and calls the Init below.
		/// </summary>
		public virtual void Init()
		{
		}

		/// <summary>
		/// Keeps the counters and the window callbacks, sets the default config, then downloads the
		/// remote one when a URL is set. A failed download leaves the defaults.
		/// </summary>
		protected void Init(Func<int> session, Func<int> gameCounter, Func<int> gameBalance, Func<int> wonInARow, Func<bool> canShowWindow, Action showWindow)
		{
			this.session = session;
			this.gameCounter = gameCounter;
			this.gameBalance = gameBalance;
			this.wonInARow = wonInARow;
			this.canShowWindow = canShowWindow;
			this.showWindow = showWindow;

			AppRaterController.Apply(null);
			if (!string.IsNullOrEmpty(configUrl))
			{
				DownloadManager.GetText(new WWW(configUrl), OnConfigDownloaded, OnConfigFailed);
			}
		}

		public void SetConfigUrlOverride(string url)
		{
			configUrl = url;
		}

		/// <summary>
		/// Called with (category, action) when the rater is shown and when it is answered.
		/// </summary>
		public void SetAnalyticsAction(Action<string, string> action)
		{
			analytics = action;
		}

		/// <summary>
		/// False before Init, after a high or low answer, after too many "later" answers, once shown
		/// this session, for an unknown trigger, or while any counter is under the trigger's
		/// minimum or the game has no window to show.
		/// </summary>
		public bool CanShow(string trigger)
		{
			if (session == null || PlayerPrefs.GetInt(AnswerKey, 0) != 0)
			{
				return false;
			}
			if (AppRaterController.maxSkipsToDisable > 0 && PlayerPrefs.GetInt(SkipsKey, 0) >= AppRaterController.maxSkipsToDisable)
			{
				return false;
			}
			AppRaterController.Condition condition = AppRaterController.GetCondition(trigger);
			if (condition == null || shownInSession == session())
			{
				return false;
			}
			return session() >= condition.Session
				&& gameCounter() >= condition.GameCounter
				&& gameBalance() >= condition.GameBalance
				&& wonInARow() >= condition.WonInARow
				&& canShowWindow();
		}

		/// <summary>
		/// Shows the game's rater window for trigger. Callers ask CanShow first.
		/// </summary>
		public void Show(string trigger)
		{
			if (showWindow == null)
			{
				return;
			}
			shownInSession = session();
			Report(trigger);
			showWindow();
		}

		/// <summary>
		/// A high rating: the rater is not shown again.
		/// </summary>
		public void HighAction()
		{
			Answer(AnswerHigh, "high");
		}

		/// <summary>
		/// A low rating (feedback sent): the rater is not shown again.
		/// </summary>
		public void LowAction()
		{
			Answer(AnswerLow, "low");
		}

		/// <summary>
		/// "Later": counts one skip.
		/// </summary>
		public void NoAction()
		{
			PlayerPrefs.SetInt(SkipsKey, PlayerPrefs.GetInt(SkipsKey, 0) + 1);
			PlayerPrefs.Save();
			Report("later");
		}

		void Answer(int answer, string action)
		{
			PlayerPrefs.SetInt(AnswerKey, answer);
			PlayerPrefs.Save();
			Report(action);
		}

		void Report(string action)
		{
			if (analytics != null)
			{
				analytics("AppRater", action);
			}
		}

		void OnConfigDownloaded(string json)
		{
			try
			{
				AppRaterController.Apply(JsonMapper.ToObject(json));
			}
			catch (Exception)
			{
				AppRaterController.Apply(null);
			}
		}

		void OnConfigFailed(string error)
		{
			Debug.Log("AppRater config not loaded: " + error);
		}
	}
}
