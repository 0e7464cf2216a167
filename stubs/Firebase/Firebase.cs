// Stands in for the Firebase SDK for Unity: Analytics (no-op) and Cloud Messaging (the two events; no
// message ever arrives).
using System;

namespace Firebase.Analytics
{
	public class Parameter
	{
		public Parameter(string parameterName, string parameterValue) { }
		public Parameter(string parameterName, long parameterValue) { }
		public Parameter(string parameterName, double parameterValue) { }
	}

	public static class FirebaseAnalytics
	{
		public static void SetUserId(string userId) { }
		public static void SetUserProperty(string name, string property) { }
		public static void SetCurrentScreen(string screenName, string screenClass) { }
		public static void LogEvent(string name, params Parameter[] parameters) { }
	}
}

namespace Firebase.Messaging
{
	public class FirebaseMessage
	{
		public string From { get; internal set; }
	}

	public class TokenReceivedEventArgs : EventArgs
	{
		public string Token { get; internal set; }
	}

	public class MessageReceivedEventArgs : EventArgs
	{
		public FirebaseMessage Message { get; internal set; }
	}

	public static class FirebaseMessaging
	{
		/// <summary>
		/// Neither event is raised here, so no token arrives either; Firebase raises TokenReceived
		/// once it has a token.
		/// </summary>
		public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
		public static event EventHandler<MessageReceivedEventArgs> MessageReceived;
	}
}
