/*
 * Internal contracts for local notifications: a client that is initialized with settings and a
 * listener, then schedules, lists, cancels and clears notifications, and a listener that exposes
 * opened-notification events and handlers for native notification data strings.
 */
using System;

namespace EasyMobile.NotificationsInternal
{
	internal interface ILocalNotificationClient
	{
		void Init(NotificationsSettings settings, INotificationListener listener);
		bool IsInitialized();
		void ScheduleLocalNotification(string id, DateTime triggerDate, NotificationContent content);
		void ScheduleLocalNotification(string id, TimeSpan delay, NotificationContent content);
		/// <summary>
		/// The overloads take either a trigger date or a delay, and only this one also takes a
		/// repeat interval.
		/// </summary>
		void ScheduleLocalNotification(string id, TimeSpan delay, NotificationContent content, NotificationRepeat repeat);
		void GetPendingLocalNotifications(Action<NotificationRequest[]> callback);
		void CancelPendingLocalNotification(string id);
		void CancelAllPendingLocalNotifications();
		void RemoveAllDeliveredNotifications();
	}

	internal interface INotificationListener
	{
		event Action<LocalNotification> LocalNotificationOpened;
		event Action<RemoteNotification> RemoteNotificationOpened;

		string Name { get; }

		NativeNotificationHandler NativeNotificationFromForegroundHandler { get; }

		NativeNotificationHandler NativeNotificationFromBackgroundHandler { get; }
	}

	internal delegate void NativeNotificationHandler(string data);
}
