// Stands in for Simple Android Notifications (Assets.SimpleAndroidNotifications): local notifications,
// here a no-op that schedules and stores nothing.
using System;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon { Heart }

	public class NotificationParams
	{
		public int Id;
		public TimeSpan Delay;
		public string Title;
		public string Message;
		public bool Sound;
		public bool Vibrate;
		public bool Light;
		public NotificationIcon SmallIcon;
		public Color SmallIconColor;
		public string LargeIcon;
	}

	public static class NotificationManager
	{
		// Answers the notification's id, as if it were scheduled.
		public static int SendCustom(NotificationParams notificationParams)
		{
			return notificationParams.Id;
		}
	}
}
