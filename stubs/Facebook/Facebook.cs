// Stands in for the Facebook SDK for Unity (Facebook.Unity): there is no Facebook here. Init calls
// back at once; a login answers "cancelled", so graph queries answer "not logged in", unless the
// setting FACEBOOK_USER_ID names a user: then the login signs in as that user, "/me" answers its id and
// name and "/me/picture" a blank texture. Sharing answers "cancelled"; app events do nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET }
	public enum ShareDialogMode { DEFAULT }

	public static class AppEventName
	{
		public const string ActivatedApp = "fb_mobile_activate_app";
	}

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult { }

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	internal class StandInResult : ILoginResult, IGraphResult, IShareResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; }
		public string RawResult { get; set; }
		public Texture2D Texture { get; set; }
		public string PostId { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public sealed class FB
	{

		/// <summary>
		/// This is always empty in this stub, whereas the Facebook SDK returns the app id
		/// configured in its settings.
		/// </summary>
		public static string AppId { get { return ""; } }
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>
		/// onHideUnity and authResponse are ignored, so a handler passed for pausing the game
		/// behind Facebook overlays is never called.
		/// </summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null) onInitComplete();
		}

		public static void ActivateApp()
		{
		}

		public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			StandInResult result = new StandInResult { ResultDictionary = new Dictionary<string, object>(), RawResult = "", Cancelled = true };
			string userId = Environment.GetEnvironmentVariable("FACEBOOK_USER_ID");
			if (!string.IsNullOrEmpty(userId))
			{
				AccessToken.CurrentAccessToken = new AccessToken { UserId = userId, Permissions = new List<string>(permissions ?? new string[0]) };
				result.Cancelled = false;
				result.ResultDictionary["user_id"] = userId;
			}
			if (callback != null) callback(result);
		}

		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			// Once logged in, any query other than "/me" answers with no error, an empty
			// dictionary, a raw result of "{}" and a 1x1 texture. The method and the form data are
			// ignored, unlike the real Graph API, which answers each query with its own data.
			StandInResult result = new StandInResult { ResultDictionary = new Dictionary<string, object>(), RawResult = "{}", Texture = new Texture2D(1, 1) };
			if (!IsLoggedIn)
			{
				result.Error = "not logged in";
			}
			else if (query == "/me")
			{
				string userId = AccessToken.CurrentAccessToken.UserId;
				result.ResultDictionary["id"] = userId;
				result.ResultDictionary["name"] = "Facebook user " + userId;
				result.RawResult = "{\"id\":\"" + userId + "\",\"name\":\"Facebook user " + userId + "\"}";
			}
			if (callback != null) callback(result);
		}

		public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
		{
			if (callback != null) callback(new StandInResult { Cancelled = true, ResultDictionary = new Dictionary<string, object>(), RawResult = "" });
		}

		public sealed class Mobile
		{
			public static ShareDialogMode ShareDialogMode { get; set; }
		}
	}
}
