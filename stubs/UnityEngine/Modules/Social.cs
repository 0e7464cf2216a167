// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms (ISocialPlatform, ILocalUser, IUserProfile).
// Until a platform is activated, Social.Active is a local platform with no sign-in: Authenticate answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void Authenticate(ILocalUser user, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
	}

	public class Local : ISocialPlatform
	{
		private readonly LocalUser m_LocalUser;

		public Local() { m_LocalUser = new LocalUser(this); }

		public ILocalUser localUser { get { return m_LocalUser; } }

		/// <summary>
		/// Unity's Local platform signs a placeholder user in and answers true. This one always
		/// answers false, so sign-in flows take their failure path.
		/// </summary>
		public void Authenticate(ILocalUser user, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (callback != null) callback(false);
		}

		public void ShowAchievementsUI() { }

		private class LocalUser : ILocalUser
		{
			private readonly Local m_Platform;

			public LocalUser(Local platform) { m_Platform = platform; }

			public string userName { get { return ""; } }
			public string id { get { return ""; } }
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback) { m_Platform.Authenticate(this, callback); }
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private static ISocialPlatform s_Active;

		public static ISocialPlatform Active
		{
			get { if (s_Active == null) s_Active = new Local(); return s_Active; }
			set { s_Active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
	}
}
