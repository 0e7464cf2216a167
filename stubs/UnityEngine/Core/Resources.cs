// Stand-in for UnityEngine.Resources: there is no art, so Load gives a blank asset of the asked type, named after
// the last part of the path (the same asset each time for the same path and type). A GameObject so loaded is a
// prefab: it is outside the scene until it is instantiated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && prefab)
				return typeof(Component).IsAssignableFrom(systemTypeInstance) ? prefab.GetComponent(systemTypeInstance) : prefab;
			Type type = systemTypeInstance == typeof(Object) ? typeof(GameObject) : systemTypeInstance;
			string key = type.FullName + ":" + path;
			Object o;
			if (cache.TryGetValue(key, out o) && o) return o;
			int slash = path.LastIndexOf('/');
			o = CreateBlank(type, slash < 0 ? path : path.Substring(slash + 1));
			cache[key] = o;
			return o;
		}

		// A prefab of the scene data (the host's): what Load gives for that path from now on.
		public static void Add(string path, GameObject prefab) { prefabs[path] = prefab; }

		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

		public static void UnloadUnusedAssets() { }

		// A blank asset: a prefab GameObject (outside the scene), a component on such a prefab, or a new asset object.
		internal static Object CreateBlank(Type type, string name)
		{
			if (type == typeof(GameObject)) return new GameObject(name, true);
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject prefab = new GameObject(name, true);
				return type.IsAbstract ? null : prefab.CreateComponent(type);
			}
			if (type.IsAbstract) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		internal static void Clear()
		{
			cache.Clear();
			prefabs.Clear();
		}
	}
}
