// Stand-in for UnityEngine.Application, RuntimePlatform, NetworkReachability, SystemLanguage, SystemInfo and Screen.
// Unity's properties are read-only; here the host sets them.
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
		Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
		Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish,
		Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		private static string _persistentDataPath = Path.Combine(AppContext.BaseDirectory, "PersistentData");

		public static string persistentDataPath
		{
			get { return _persistentDataPath; }
			set { _persistentDataPath = value; }
		}
		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string temporaryCachePath { get; set; } = Path.Combine(Path.GetTempPath(), "GameCache");
		public static string version { get; set; } = "1.0";
		public static string productName { get; set; } = "Game";
		public static string identifier { get; set; } = "com.example.game";
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static bool isEditor { get { return false; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }

		public static void OpenURL(string url)
		{
			// Prints the address instead of opening it, as Unity does.
			Console.Out.WriteLine("OpenURL: " + url);
		}

		public static void Quit()
		{
			// Only raises the flag on EngineLoop, while Unity's Quit shuts the player down.
			EngineLoop.QuitRequested = true;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; set; } = "00000000000000000000000000000000";
		public static string deviceModel { get; set; } = "Host";
		public static string deviceName { get; set; } = "host";
		public static string operatingSystem { get; set; } = Environment.OSVersion.ToString();
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static float dpi { get; set; } = 320f;
		public static bool fullScreen { get; set; } = true;
	}
}
