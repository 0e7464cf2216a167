// Stand-in for UnityEngine.PlayerPrefs: the game's save store, kept in Application.persistentDataPath/playerprefs.json
// (written on every change). Each key keeps its type; it is read again when persistentDataPath changes.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public const string FileName = "playerprefs.json";

		private static readonly object gate = new object();
		private static Dictionary<string, object> store;
		private static string loadedFrom;

		private static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		private static Dictionary<string, object> Store
		{
			get
			{
				string path = FilePath;
				if (store == null || loadedFrom != path) Load(path);
				return store;
			}
		}

		private static void Load(string path)
		{
			store = new Dictionary<string, object>();
			loadedFrom = path;
			if (!File.Exists(path)) return;
			JObject root = JObject.Parse(File.ReadAllText(path));
			foreach (KeyValuePair<string, JToken> kv in root)
			{
				JObject entry = kv.Value as JObject;
				if (entry == null) continue;
				string type = (string)entry["type"];
				JToken v = entry["value"];
				if (type == "int") store[kv.Key] = v.Value<int>();
				else if (type == "float") store[kv.Key] = v.Value<float>();
				else store[kv.Key] = v.Value<string>() ?? "";
			}
		}

		private static void Write()
		{
			JObject root = new JObject();
			foreach (KeyValuePair<string, object> kv in store)
			{
				string type = kv.Value is int ? "int" : (kv.Value is float ? "float" : "string");
				root[kv.Key] = new JObject { { "type", type }, { "value", JToken.FromObject(kv.Value) } };
			}
			Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
			string tmp = loadedFrom + ".tmp";
			File.WriteAllText(tmp, root.ToString(Formatting.Indented));
			File.Move(tmp, loadedFrom, true);
		}

		private static void Set(string key, object value)
		{
			lock (gate)
			{
				Store[key] = value;
				Write();
			}
		}

		private static T Get<T>(string key, T defaultValue)
		{
			lock (gate)
			{
				object v;
				if (key != null && Store.TryGetValue(key, out v) && v is T) return (T)v;
				return defaultValue;
			}
		}

		/// <summary>
		/// Each Set writes the whole file at once, unlike Unity, which writes preferences to disk
		/// on Save or when the application quits.
		/// </summary>
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key) { return Get(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static bool HasKey(string key)
		{
			lock (gate) { return key != null && Store.ContainsKey(key); }
		}

		public static void DeleteKey(string key)
		{
			lock (gate)
			{
				if (key != null && Store.Remove(key)) Write();
			}
		}

		public static void DeleteAll()
		{
			lock (gate)
			{
				Store.Clear();
				Write();
			}
		}

		public static void Save()
		{
			lock (gate)
			{
				Dictionary<string, object> s = Store;
				Write();
			}
		}

		// EngineLoop.Reset: read the file again at the next use.
		internal static void Forget()
		{
			lock (gate) { store = null; loadedFrom = null; }
		}
	}
}
