// Part of the UnityEngine.Object stand-in: Instantiate's copy. A GameObject tree is cloned with clones of its
// components; serialized fields are copied (public and [SerializeField] ones of the game's classes, all fields of the
// stand-ins' own components), and references to objects inside the cloned tree point at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly object Skip = new object();

		internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			Component srcComp = original as Component;
			if (srcComp != null) srcGo = srcComp.gameObject;
			if (srcGo == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneTree(srcGo, map, pairs);
			root.name = srcGo.name + "(Clone)";
			foreach (KeyValuePair<Component, Component> p in pairs) CopyFields(p.Key, p.Value, map);

			Vector3 worldPos = srcGo.transform.position;
			if (parent != null)
			{
				root.transform.m_Parent = parent;
				parent.m_Children.Add(root.transform);
			}
			// With a parent and no position, only the world position is kept, and rotation and
			// scale stay the source's local values. Unity's instantiateInWorldSpace also keeps the
			// world rotation and scale.
			if (position.HasValue) root.transform.position = position.Value;
			else if (worldSpace && parent != null) root.transform.position = worldPos;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;

			EngineLoop.RefreshHierarchy(root);
			return (Object)map[original];
		}

		private static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name, false);
			g.m_ActiveSelf = src.m_ActiveSelf;
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			RectTransform st = (RectTransform)src.transform, dt = (RectTransform)g.transform;
			map[st] = dt;
			dt.localPosition = st.localPosition;
			dt.localEulerAngles = st.localEulerAngles;
			dt.localScale = st.localScale;
			dt.sizeDelta = st.sizeDelta;
			dt.anchorMin = st.anchorMin;
			dt.anchorMax = st.anchorMax;
			dt.pivot = st.pivot;
			dt.offsetMin = st.offsetMin;
			dt.offsetMax = st.offsetMax;
			foreach (Component c in src.m_Components.ToArray())
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = g.CreateComponent(c.GetType());
				Behaviour sb = c as Behaviour;
				if (sb != null) ((Behaviour)n).m_Enabled = sb.m_Enabled;
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.m_Children.ToArray())
			{
				if (child.gameObject.m_Destroyed) continue;
				GameObject cc = CloneTree(child.gameObject, map, pairs);
				cc.transform.m_Parent = g.transform;
				g.transform.m_Children.Add(cc.transform);
			}
			return g;
		}

		private static bool IsStandIn(Type t) { return t.Assembly == typeof(Object).Assembly; }

		private static bool Copies(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			if (IsStandIn(f.DeclaringType)) return true;
			return EngineLoop.IsSerialized(f);
		}

		private static void CopyFields(object src, object dst, Dictionary<object, object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
				&& t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (!Copies(f)) continue;
					object v = CopyValue(f.GetValue(src), map, IsStandIn(f.DeclaringType), 0);
					if (v != Skip) f.SetValue(dst, v);
				}
			}
		}

		private static object CopyValue(object value, Dictionary<object, object> map, bool standIn, int depth)
		{
			// A null field stays null in the copy. For a field of a [Serializable] class, Unity's
			// copy holds a new empty instance instead.
			if (value == null) return null;
			Object uo = value as Object;
			if (!ReferenceEquals(uo, null))
			{
				object clone;
				return map.TryGetValue(uo, out clone) ? clone : uo;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string || value is decimal) return value;
			if (vt.IsValueType) return value;
			if (value is Delegate) return standIn ? value : Skip;
			if (depth > 10) return Skip;
			object done;
			// Two fields that point at the same plain object share one copy here. Without
			// [SerializeReference], Unity stores such objects inline per field, so its clone gives
			// each field its own copy.
			if (map.TryGetValue(value, out done)) return done;
			Array arr = value as Array;
			if (arr != null)
			{
				if (arr.Rank != 1) return standIn ? value : Skip;
				Array copy = Array.CreateInstance(vt.GetElementType(), arr.Length);
				map[value] = copy;
				for (int i = 0; i < arr.Length; i++)
				{
					object e = CopyValue(arr.GetValue(i), map, standIn, depth + 1);
					if (e != Skip) copy.SetValue(e, i);
				}
				return copy;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(vt);
				map[value] = list;
				foreach (object item in (IList)value)
				{
					object e = CopyValue(item, map, standIn, depth + 1);
					list.Add(e == Skip ? null : e);
				}
				return list;
			}
			if (value is IDictionary)
			{
				if (!standIn) return Skip;
				IDictionary d = (IDictionary)Activator.CreateInstance(vt);
				map[value] = d;
				foreach (DictionaryEntry e in (IDictionary)value)
				{
					object v = CopyValue(e.Value, map, true, depth + 1);
					d[e.Key] = v == Skip ? null : v;
				}
				return d;
			}
			bool serializable = vt.IsDefined(typeof(SerializableAttribute), false) && vt.Assembly != typeof(object).Assembly;
			if (!serializable && !(standIn && IsStandIn(vt))) return standIn ? value : Skip;
			object obj = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(vt, true) : RuntimeHelpers.GetUninitializedObject(vt);
			map[value] = obj;
			for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (!Copies(f)) continue;
					object v = CopyValue(f.GetValue(value), map, IsStandIn(f.DeclaringType), depth + 1);
					if (v != Skip) f.SetValue(obj, v);
				}
			return obj;
		}
	}
}
