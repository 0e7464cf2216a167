// Stands in for the OneSignal SDK 2.x for Unity (global namespace). Init is a builder that keeps the
// handlers; tags and e-mail do nothing. A push is delivered only when the host says so:
// OneSignal.DeliverPush(additionalDataJson) calls the registered received and opened handlers with
// that JSON object as the payload's additionalData.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class OSNotificationPayload
{
	public string body;
	public Dictionary<string, object> additionalData;
}

public class OSNotification
{
	public OSNotificationPayload payload;
}

public class OSNotificationAction
{
	public string actionID;
}

public class OSNotificationOpenedResult
{
	public OSNotificationAction action;
	public OSNotification notification;
}

public class OneSignal : MonoBehaviour
{
	public delegate void NotificationReceived(OSNotification notification);
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public enum OSInFocusDisplayOption { InAppAlert, Notification }

	public static OSInFocusDisplayOption inFocusDisplayType { get; set; }

	static NotificationReceived receivedHandler;
	static NotificationOpened openedHandler;

	public class UnityBuilder
	{
		internal NotificationReceived received;
		internal NotificationOpened opened;

		public UnityBuilder Settings(Dictionary<string, bool> settings)
		{
			return this;
		}

		public UnityBuilder HandleNotificationReceived(NotificationReceived inNotificationReceivedDelegate)
		{
			received = inNotificationReceivedDelegate;
			return this;
		}

		public UnityBuilder HandleNotificationOpened(NotificationOpened inNotificationOpenedDelegate)
		{
			opened = inNotificationOpenedDelegate;
			return this;
		}

		public UnityBuilder InFocusDisplaying(OSInFocusDisplayOption display)
		{
			inFocusDisplayType = display;
			return this;
		}

		public void EndInit()
		{
			receivedHandler = received;
			openedHandler = opened;
		}
	}

	public static UnityBuilder StartInit(string appID, string googleProjectNumber = null)
	{
		return new UnityBuilder();
	}

	public static void SendTag(string tagName, string tagValue)
	{
	}

	public static void SetEmail(string email)
	{
	}

	// The host's entry: delivers a push whose additional data is this JSON object (e.g. {"gems":5}), then opens it.
	public static void DeliverPush(string additionalDataJson)
	{
		Dictionary<string, object> data = string.IsNullOrWhiteSpace(additionalDataJson) ? new Dictionary<string, object>() : JsonConvert.DeserializeObject<Dictionary<string, object>>(additionalDataJson);
		OSNotification notification = new OSNotification { payload = new OSNotificationPayload { body = "", additionalData = data } };
		if (receivedHandler != null) receivedHandler(notification);
		if (openedHandler != null) openedHandler(new OSNotificationOpenedResult { action = new OSNotificationAction { actionID = null }, notification = notification });
	}
}
