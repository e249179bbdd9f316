/*
 * Tests check that a Notifications component schedules local reminders only while the engine is
 * paused, cancels them on resume, and drops fire times from 21:00 through 07:59. The constructor
 * resets the world and the notification log, sets FreeWeaponClaimed, clears the special packs and
 * steps one frame, so the component has started before each test.
 */
using System;
using System.Linq;
using System.Reflection;
using MIVEFEN.Notifications.Internal;
using UnityEngine;
using Xunit;

public class NotificationsTests
{
	Notifications notifications;

	public NotificationsTests()
	{
		TestWorld.Fresh();
		LocalNotifications.Reset();
		PlayerPrefs.SetInt("FreeWeaponClaimed", 1);
		SpecialPack.specialPacks.Clear();
		notifications = new GameObject("Notifications").AddComponent<Notifications>();
		Engine.Frame(0.1f);
	}

	[Fact]
	public void PausingSchedulesTheRemindersAndResumingRemovesThem()
	{
		Assert.Empty(LocalNotifications.Scheduled);

		Engine.Pause(true);
		// A free spin is always due between 10:00 and 20:59, whatever the time now.
		Assert.Contains(LocalNotifications.Scheduled, n => n.Id == 2);
		Assert.All(LocalNotifications.Scheduled, n => Assert.InRange(n.FireTime.Hour, 8, 20));

		Engine.Pause(false);
		Assert.Empty(LocalNotifications.Scheduled);
		Assert.Contains(LocalNotifications.Cancelled, n => n.Id == 2);
	}

	[Fact]
	public void NothingIsScheduledFrom21To8()
	{
		MethodInfo create = typeof(Notifications).GetMethod("CreateNotification", BindingFlags.Instance | BindingFlags.NonPublic);
		DateTime tomorrow = DateTime.Now.Date.AddDays(1);
		foreach (int hour in new[] { 21, 23, 0, 7, 8, 20 })
		{
			// Each id is 100 plus the hour, so the survivors can be read back: only 08:30 (108)
			// and 20:30 (120) tomorrow are kept, while 21:30, 23:30, 00:30 and 07:30 are not.
			create.Invoke(notifications, new object[] { tomorrow.AddHours(hour).AddMinutes(30), "t", "m", 100 + hour });
		}

		Assert.Equal(new[] { 108, 120 }, LocalNotifications.Scheduled.Select(n => n.Id).OrderBy(id => id));
	}
}
