// Stands in for Firebase Remote Config (Firebase.RemoteConfig). A fetch (its task already finished)
// reads a flat JSON object (key -> value) from the file named by the environment variable
// REMOTE_CONFIG_FILE; with no such variable it succeeds with no values, with an unreadable file it
// fails. Activated values win; a key they lack gives the default set by SetDefaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.RemoteConfig
{
	public enum LastFetchStatus { Success, Failure, Pending }

	public class ConfigInfo
	{
		public LastFetchStatus LastFetchStatus { get; internal set; }
	}

	public struct ConfigValue
	{
		internal string text;

		public string StringValue { get { return text ?? ""; } }

		public long LongValue
		{
			get
			{
				double d;
				return double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (long)d : 0L;
			}
		}

		public double DoubleValue
		{
			get
			{
				double d;
				return double.TryParse(StringValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
			}
		}

		public bool BooleanValue
		{
			get
			{
				string s = StringValue.ToLowerInvariant();
				return s == "true" || s == "1" || s == "yes" || s == "on";
			}
		}
	}

	public static class FirebaseRemoteConfig
	{
		static Dictionary<string, string> defaults = new Dictionary<string, string>();
		static Dictionary<string, string> fetched;
		static Dictionary<string, string> active = new Dictionary<string, string>();
		static ConfigInfo info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Pending };

		public static ConfigInfo Info { get { return info; } }

		public static void SetDefaults(IDictionary<string, object> defaultsDict)
		{
			defaults = new Dictionary<string, string>();
			foreach (KeyValuePair<string, object> pair in defaultsDict)
			{
				defaults[pair.Key] = Text(pair.Value);
			}
		}

		/// <summary>
		/// cacheExpiration is ignored and every call rereads the file, while Firebase serves values
		/// cached more recently than that span without fetching again.
		/// </summary>
		public static Task FetchAsync(TimeSpan cacheExpiration)
		{
			string file = Environment.GetEnvironmentVariable("REMOTE_CONFIG_FILE");
			try
			{
				Dictionary<string, string> values = new Dictionary<string, string>();
				if (!string.IsNullOrEmpty(file))
				{
					foreach (KeyValuePair<string, JToken> pair in JObject.Parse(File.ReadAllText(file)))
					{
						values[pair.Key] = pair.Value.Type == JTokenType.String ? (string)pair.Value : pair.Value.Type == JTokenType.Boolean ? ((bool)pair.Value ? "true" : "false") : pair.Value.ToString(Newtonsoft.Json.Formatting.None);
					}
				}
				fetched = values;
				info.LastFetchStatus = LastFetchStatus.Success;
				return Task.CompletedTask;
			}
			catch (Exception e)
			{
				info.LastFetchStatus = LastFetchStatus.Failure;
				return Task.FromException(e);
			}
		}

		public static bool ActivateFetched()
		{
			if (fetched == null)
			{
				return false;
			}
			active = fetched;
			fetched = null;
			return true;
		}

		public static ConfigValue GetValue(string key)
		{
			string text;
			if (!active.TryGetValue(key, out text))
			{
				defaults.TryGetValue(key, out text);
			}
			return new ConfigValue { text = text };
		}

		static string Text(object value)
		{
			if (value is bool)
			{
				return (bool)value ? "true" : "false";
			}
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
