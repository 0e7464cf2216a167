// Stands in for Google Play Games for Unity (GooglePlayGames, GooglePlayGames.BasicApi): there is no
// sign-in here. Activate makes it Social.Active; authentication answers false; the user is blank.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum Gravity { BOTTOM }

	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder EnableSavedGames() { return this; }
			public Builder RequestEmail() { return this; }
			public Builder RequestServerAuthCode(bool forceRefresh) { return this; }
			public Builder RequestIdToken() { return this; }
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesLocalUser : ILocalUser
	{
		public string userName { get { return ""; } }
		public string id { get { return ""; } }
		public bool authenticated { get { return false; } }

		public void Authenticate(Action<bool> callback)
		{
			if (callback != null) callback(false);
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		PlayGamesLocalUser user = new PlayGamesLocalUser();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null) instance = new PlayGamesPlatform();
				return instance;
			}
		}

		/// <summary>
		/// The configuration is dropped here, while Play Games uses it to set up its client.
		/// </summary>
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}

		public bool IsAuthenticated() { return false; }
		public string GetUserId() { return ""; }
		public string GetUserEmail() { return ""; }
		public string GetUserDisplayName() { return ""; }
		public void SetGravityForPopups(Gravity gravity) { }
		public void ShowAchievementsUI() { }

		/// <summary>
		/// Nothing is recorded and the callback gets false, while Play Games reports the progress.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}
	}
}
