// Stand-in for UnityEngine.Object: names, Unity's "fake null" (a destroyed object equals null), Instantiate,
// Destroy (at the end of the frame), DontDestroyOnLoad and FindObject(s)OfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Each object takes the next id from a static counter. Equality and the bool conversion treat
	/// a destroyed object as null. Destroy queues the object in EngineLoop and DestroyImmediate has
	/// it destroyed at once, while Instantiate hands the copy to Cloner.
	/// </summary>
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }

	public class Object
	{
		private static int nextInstanceId = 1;

		internal bool m_Destroyed;
		private string m_Name;
		private int m_InstanceID = nextInstanceId++;

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		// A copy of an asset (Instantiate of a Sprite, Material, ...): same values, its own id.
		internal Object ShallowCopy()
		{
			Object o = (Object)MemberwiseClone();
			o.m_InstanceID = nextInstanceId++;
			return o;
		}

		public int GetInstanceID() { return m_InstanceID; }

		public override string ToString() { return (name ?? "") + " (" + GetType().FullName + ")"; }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return !IsNull(exists); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			EngineLoop.QueueDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			EngineLoop.DestroyNow(obj);
		}

		/// <summary>
		/// The flag is ignored here; Unity refuses to destroy an asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null) go = c.gameObject;
			if (IsNull(go)) return;
			go.transform.root.gameObject.m_DontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, false, null, null); }

		public static Object Instantiate(Object original, Transform parent) { return Cloner.Clone(original, parent, false, null, null); }

		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace)
		{
			return Cloner.Clone(original, parent, instantiateInWorldSpace, null, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, null, true, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
		{
			return Cloner.Clone(original, parent, true, position, rotation);
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			return (T)Instantiate((Object)original, parent, worldPositionStays);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation, parent);
		}

		// Like Unity: only components on objects active in the hierarchy are found.
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EngineLoop.FindAll(type, false)) return o;
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EngineLoop.FindAll(typeof(T), false)) list.Add((T)o);
			return list.ToArray();
		}

		public static Object[] FindObjectsOfType(Type type) { return new List<Object>(EngineLoop.FindAll(type, false)).ToArray(); }
		public static Object[] FindObjectsOfType(Type type, bool includeInactive) { return new List<Object>(EngineLoop.FindAll(type, includeInactive)).ToArray(); }
	}
}
