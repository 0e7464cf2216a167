// EngineLoop is not a Unity type: it is the stand-in's own driver, doing the player's part of Unity. The host calls
// Frame once per frame and builds scenes through SceneBuilder/BuildScene; the engine stand-in keeps its objects,
// messages, coroutines, invokes, destroy queue and scene loads here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		// ---- settings the host sets ----
		public static Action<int> SceneBuilder;
		public static string[] SceneNames = new string[0];
		public static bool QuitRequested;
		public static int LoadedScene = -1;
		public static string ServerUrl = "http://127.0.0.1:5080";
		// Web requests still waiting for their answer (the host lets them finish before the next frame).
		public static int PendingWebRequests;
		public static string[] ServerHosts = { "game-api.example", "api.example", "downloads.example", "sheets.example", "graph.facebook.com" };

		private const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		private sealed class Messages
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
			public MethodInfo OnApplicationPause;
		}

		private sealed class InvokeEntry
		{
			public MonoBehaviour owner;
			public string name;
			public float time;
			public float repeat;
			public bool cancelled;
		}

		private struct DelayedDestroy
		{
			public Object obj;
			public float time;
		}

		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Behaviour> behaviours = new List<Behaviour>();
		private static readonly List<Behaviour> pendingStart = new List<Behaviour>();
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static readonly List<DelayedDestroy> delayedDestroys = new List<DelayedDestroy>();
		private static readonly List<Object> destroyQueue = new List<Object>();
		private static readonly List<SceneLoadOperation> pendingLoads = new List<SceneLoadOperation>();
		private static readonly Dictionary<Type, Messages> messageCache = new Dictionary<Type, Messages>();
		private static int endOfFrameSerial;

		// ---- the frame ----

		public static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			ProcessSceneLoads();
			RunStarts();
			// FixedUpdate is sent exactly once per Frame, whatever deltaTime is. Unity runs it
			// zero or more times per frame, in steps of Time.fixedDeltaTime.
			foreach (Behaviour b in behaviours.ToArray())
				if (b.m_IsLive && b.m_Started) Send(b, Msg(b).FixedUpdate);
			foreach (Behaviour b in behaviours.ToArray())
				if (b.m_IsLive && b.m_Started) Send(b, Msg(b).Update);
			RunInvokes();
			RunCoroutines(false);
			foreach (Behaviour b in behaviours.ToArray())
				if (b.m_IsLive && b.m_Started) Send(b, Msg(b).LateUpdate);
			endOfFrameSerial++;
			RunCoroutines(true);
			ProcessDestroys();
		}

		public static void SendApplicationPause(bool pause)
		{
			object[] args = { pause };
			foreach (Behaviour b in behaviours.ToArray())
				if (b.m_IsLive) Send(b, Msg(b).OnApplicationPause, args);
		}

		// Destroys every object and forgets every schedule; time starts again from 0.
		public static void Reset()
		{
			foreach (GameObject go in RootObjects()) DestroyNow(go);
			foreach (GameObject go in objects.ToArray()) if (!go.m_Destroyed) DestroyNow(go);
			objects.Clear();
			behaviours.Clear();
			pendingStart.Clear();
			coroutines.Clear();
			invokes.Clear();
			delayedDestroys.Clear();
			destroyQueue.Clear();
			pendingLoads.Clear();
			Time.Reset();
			QuitRequested = false;
			LoadedScene = -1;
			Resources.Clear();
			AssetBundle.ResetAll();
			PlayerPrefs.Forget();
		}

		// Rewrites a URL whose host is one of the game's servers (ServerHosts, with Facebook's graph host so that no avatar download leaves the machine) to ServerUrl; others are unchanged.
		public static string MapUrl(string url)
		{
			int start, end;
			string host = HostOf(url, out start, out end);
			if (host == null) return url;
			foreach (string h in ServerHosts)
			{
				if (!string.Equals(h, host, StringComparison.OrdinalIgnoreCase)) continue;
				int s, e;
				HostOf(ServerUrl, out s, out e);
				string baseUrl = e > 0 ? ServerUrl.Substring(0, e) : ServerUrl.TrimEnd('/');
				return baseUrl + url.Substring(end);
			}
			return url;
		}

		private static string HostOf(string url, out int start, out int end)
		{
			start = end = -1;
			if (string.IsNullOrEmpty(url)) return null;
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			if (scheme < 0) return null;
			start = scheme + 3;
			end = url.IndexOfAny(new char[] { '/', '?', '#' }, start);
			if (end < 0) end = url.Length;
			string authority = url.Substring(start, end - start);
			int at = authority.LastIndexOf('@');
			if (at >= 0) authority = authority.Substring(at + 1);
			int colon = authority.IndexOf(':');
			return colon >= 0 ? authority.Substring(0, colon) : authority;
		}

		// ---- scenes ----

		// One GameObject per type (named after it, holding that component); their empty serialized fields are
		// filled (see FillFields), then the roots are activated in the order given, so Awake and OnEnable run.
		public static GameObject[] BuildScene(params Type[] rootComponentTypes)
		{
			return BuildScene(rootComponentTypes, null);
		}

		// active[i] false: that root is loaded inactive (a popup the scene shows later). fill, if given, sets what the
		// editor would have set (arrays, prefabs) before the roots wake.
		public static GameObject[] BuildScene(Type[] rootComponentTypes, bool[] active, Action<Component[]> fill = null)
		{
			List<GameObject> roots = new List<GameObject>();
			List<Component> rootComponents = new List<Component>();
			foreach (Type t in rootComponentTypes)
			{
				GameObject go = new GameObject(t.Name);
				go.m_ActiveSelf = false;
				rootComponents.Add(go.AddComponent(t));
				roots.Add(go);
			}
			buildingRoots = rootComponents;
			foreach (Component c in rootComponents) FillFields(c, rootComponents, 1, false);
			if (fill != null) fill(rootComponents.ToArray());
			for (int i = 0; i < roots.Count; i++)
				if (active == null || active[i]) roots[i].SetActive(true);
			return roots.ToArray();
		}

		public static string SceneName(int buildIndex)
		{
			if (SceneNames == null || buildIndex < 0 || buildIndex >= SceneNames.Length) return "";
			return SceneNames[buildIndex] ?? "";
		}

		public static int SceneIndex(string name)
		{
			if (SceneNames != null)
				for (int i = 0; i < SceneNames.Length; i++)
					if (SceneNames[i] == name) return i;
			return -1;
		}

		public static GameObject[] RootObjects()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in objects)
				if (!go.m_Destroyed && go.transform.m_Parent == null) list.Add(go);
			return list.ToArray();
		}

		internal static AsyncOperation RequestSceneLoad(int buildIndex)
		{
			SceneLoadOperation op = new SceneLoadOperation(buildIndex);
			pendingLoads.Add(op);
			return op;
		}

		private static void ProcessSceneLoads()
		{
			while (pendingLoads.Count > 0 && pendingLoads[0].allowSceneActivation)
			{
				SceneLoadOperation op = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				foreach (GameObject go in RootObjects())
					if (!go.m_DontDestroyOnLoad) DestroyNow(go);
				LoadedScene = op.buildIndex;
				Time.timeSinceLevelLoad = 0f;
				if (SceneBuilder != null)
				{
					try { SceneBuilder(op.buildIndex); }
					catch (Exception e) { Debug.LogException(e); }
				}
				op.Finish();
				SceneManager.RaiseSceneLoaded();
			}
		}

		private static List<Component> buildingRoots = new List<Component>();

		// A blank object named name under parent (a prefab outside the scene when parent is null) holding a T whose
		// empty fields are filled as a root's are: an array element or a prefab of the scene data.
		public static T Blank<T>(string name, Component parent, bool active = true) where T : Component
		{
			GameObject go = new GameObject(name, parent == null);
			go.m_ActiveSelf = active;
			if (parent != null) go.transform.SetParent(parent.transform, false);
			T c = go.GetComponent<T>() ?? (T)go.AddComponent(typeof(T));
			if (!(c is Transform)) FillFields(c, buildingRoots, 2, parent == null);
			return c;
		}

		private static void FillFields(Component target, List<Component> roots, int depth, bool asset)
		{
			for (Type t = target.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(AnyInstance))
				{
					if (!IsSerialized(f) || f.IsDefined(typeof(HideInInspector), true)) continue;
					Type ft = f.FieldType;
					object cur = f.GetValue(target);
					if (cur != null) continue;
					// An unassigned object reference gets a new placeholder object here, and
					// fields already set are left alone. In a scene Unity loads, an unassigned
					// reference stays null.
					if (typeof(Object).IsAssignableFrom(ft))
					{
						Object v = Placeholder(ft, f.Name, target, roots, depth, asset);
						if (v != null) f.SetValue(target, v);
					}
					else
					{
						object v = BlankPlain(ft, 0);
						if (v != null) f.SetValue(target, v);
					}
				}
			}
		}

		private static Object Placeholder(Type ft, string fieldName, Component owner, List<Component> roots, int depth, bool asset)
		{
			if (ft == typeof(GameObject))
			{
				GameObject go = new GameObject(fieldName, asset);
				go.m_ActiveSelf = false;
				go.transform.SetParent(owner.transform, false);
				return go;
			}
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (ft.Assembly != typeof(Object).Assembly)
					foreach (Component rc in roots)
						if (ft.IsInstanceOfType(rc)) return rc;
				if (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)) return null;
				GameObject go = new GameObject(fieldName, asset);
				// A panel of the game's own starts hidden, as the scene has it until the code shows it with SetActive(true).
				go.m_ActiveSelf = ft.Assembly == typeof(Object).Assembly;
				go.transform.SetParent(owner.transform, false);
				if (typeof(Transform).IsAssignableFrom(ft)) return go.transform;
				Component c = go.AddComponent(ft);
				if (depth < 3) FillFields(c, roots, depth + 1, asset);
				return c;
			}
			if (ft.IsAbstract || ft == typeof(Object)) return null;
			Object blank = (Object)Activator.CreateInstance(ft, true);
			blank.name = fieldName;
			return blank;
		}

		// Arrays and lists start empty; a [Serializable] class of the game's is made, as Unity's scene loading does.
		private static object BlankPlain(Type ft, int depth)
		{
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (depth > 4 || !ft.IsClass || ft.IsAbstract || ft == typeof(string) || typeof(Delegate).IsAssignableFrom(ft)) return null;
			if (!ft.IsDefined(typeof(SerializableAttribute), false) || ft.Assembly == typeof(object).Assembly) return null;
			if (ft.Assembly == typeof(Object).Assembly || ft.GetConstructor(Type.EmptyTypes) == null) return null;
			object o = Activator.CreateInstance(ft);
			for (Type t = ft; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(AnyInstance))
					if (IsSerialized(f) && f.GetValue(o) == null && !typeof(Object).IsAssignableFrom(f.FieldType))
					{
						object v = BlankPlain(f.FieldType, depth + 1);
						if (v != null) f.SetValue(o, v);
					}
			return o;
		}

		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
			// A field counts by its modifiers alone. Unity also needs the field's type to be
			// serializable, so a public Dictionary or interface field counts here although Unity
			// skips it.
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		// ---- objects ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static GameObject[] LiveObjects()
		{
			List<GameObject> list = new List<GameObject>(objects.Count);
			foreach (GameObject go in objects) if (!go.m_Destroyed) list.Add(go);
			return list.ToArray();
		}

		internal static int RootIndex(Transform t)
		{
			int i = 0;
			foreach (GameObject go in objects)
			{
				if (go.m_Destroyed || go.transform.m_Parent != null) continue;
				if (go.transform == t) return i;
				i++;
			}
			return -1;
		}

		internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
		{
			foreach (GameObject go in LiveObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) { yield return go; continue; }
				foreach (Component c in go.m_Components.ToArray())
					if (!c.m_Destroyed && type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- messages ----

		private static Messages Msg(Behaviour b)
		{
			Type t = b.GetType();
			Messages m;
			if (messageCache.TryGetValue(t, out m)) return m;
			m = new Messages();
			m.Awake = FindMethod(t, "Awake", Type.EmptyTypes);
			m.OnEnable = FindMethod(t, "OnEnable", Type.EmptyTypes);
			m.Start = FindMethod(t, "Start", Type.EmptyTypes);
			m.Update = FindMethod(t, "Update", Type.EmptyTypes);
			m.LateUpdate = FindMethod(t, "LateUpdate", Type.EmptyTypes);
			m.FixedUpdate = FindMethod(t, "FixedUpdate", Type.EmptyTypes);
			m.OnDisable = FindMethod(t, "OnDisable", Type.EmptyTypes);
			m.OnDestroy = FindMethod(t, "OnDestroy", Type.EmptyTypes);
			m.OnApplicationPause = FindMethod(t, "OnApplicationPause", new Type[] { typeof(bool) });
			messageCache[t] = m;
			return m;
		}

		private static bool IsEngineBase(Type t)
		{
			return t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object) || t == typeof(object);
		}

		private static MethodInfo FindMethod(Type t, string name, Type[] args)
		{
			for (Type x = t; x != null && !IsEngineBase(x); x = x.BaseType)
			{
				MethodInfo m = x.GetMethod(name, AnyInstance, null, args, null);
				if (m != null && !m.IsGenericMethodDefinition) return m;
			}
			return null;
		}

		private static List<MethodInfo> FindMethods(Type t, string name)
		{
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type x = t; x != null && !IsEngineBase(x); x = x.BaseType)
				foreach (MethodInfo m in x.GetMethods(AnyInstance))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
			return list;
		}

		private static object Send(Object target, MethodInfo m, object[] args = null)
		{
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
				return null;
			}
		}

		internal static bool SendMessageTo(GameObject go, string methodName, object value)
		{
			bool any = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (c.m_Destroyed || !(c is MonoBehaviour)) continue;
				foreach (MethodInfo m in FindMethods(c.GetType(), methodName))
				{
					ParameterInfo[] ps = m.GetParameters();
					object[] args = null;
					if (ps.Length == 1)
					{
						Type pt = ps[0].ParameterType;
						if (value == null) args = new object[] { pt.IsValueType ? Activator.CreateInstance(pt) : null };
						else if (pt.IsInstanceOfType(value)) args = new object[] { value };
						else continue;
					}
					object r = Send(c, m, args);
					IEnumerator routine = r as IEnumerator;
					if (routine != null) ((MonoBehaviour)c).StartCoroutine(routine);
					any = true;
					break;
				}
			}
			return any;
		}

		// ---- lifecycle ----

		internal static void ComponentAdded(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null) RefreshBehaviour(b, false);
		}

		// Sends Awake, OnEnable or OnDisable as the behaviour's object's state now asks.
		internal static void RefreshBehaviour(Behaviour b, bool fromHierarchy)
		{
			GameObject go = b.m_GameObject;
			if (b.m_Destroyed || go == null || go.m_IsAsset) return;
			if (go.activeInHierarchy && !b.m_Awoken)
			{
				b.m_Awoken = true;
				behaviours.Add(b);
				Send(b, Msg(b).Awake);
			}
			bool live = !b.m_Destroyed && b.m_Enabled && go.activeInHierarchy;
			if (live && !b.m_IsLive)
			{
				b.m_IsLive = true;
				if (!b.m_Started && !pendingStart.Contains(b)) pendingStart.Add(b);
				Send(b, Msg(b).OnEnable);
			}
			else if (!live && b.m_IsLive)
			{
				b.m_IsLive = false;
				Send(b, Msg(b).OnDisable);
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null && !go.activeInHierarchy) StopAllCoroutines(mb);
			}
		}

		internal static void RefreshHierarchy(GameObject go)
		{
			if (go.m_IsAsset) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null) RefreshBehaviour(b, true);
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				RefreshHierarchy(child.gameObject);
		}

		private static void RunStarts()
		{
			while (pendingStart.Count > 0)
			{
				Behaviour[] batch = pendingStart.ToArray();
				pendingStart.Clear();
				foreach (Behaviour b in batch)
				{
					if (b.m_Destroyed || b.m_Started || !b.m_IsLive) continue;
					b.m_Started = true;
					IEnumerator routine = Send(b, Msg(b).Start) as IEnumerator;
					MonoBehaviour mb = b as MonoBehaviour;
					if (routine != null && mb != null && !mb.m_Destroyed) StartCoroutine(mb, routine, null);
				}
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float t)
		{
			if (t > 0f)
			{
				DelayedDestroy d;
				d.obj = obj;
				d.time = Time.time + t;
				delayedDestroys.Add(d);
			}
			else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		private static void ProcessDestroys()
		{
			for (int i = 0; i < delayedDestroys.Count; i++)
			{
				if (delayedDestroys[i].time > Time.time) continue;
				QueueDestroy(delayedDestroys[i].obj, 0f);
				delayedDestroys.RemoveAt(i--);
			}
			while (destroyQueue.Count > 0)
			{
				Object o = destroyQueue[0];
				destroyQueue.RemoveAt(0);
				if (o) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) { DestroyGameObject(go); return; }
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				DestroyComponent(c);
				if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
				return;
			}
			obj.m_Destroyed = true;
		}

		private static void DestroyGameObject(GameObject go)
		{
			if (go.m_Destroying) return;
			go.m_Destroying = true;
			RefreshHierarchy(go); // OnDisable through the tree
			DestroyTree(go);
			Transform p = go.transform.m_Parent;
			if (p != null) p.m_Children.Remove(go.transform);
			go.transform.m_Parent = null;
		}

		private static void DestroyTree(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
			foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
			go.m_Destroyed = true;
			objects.Remove(go);
		}

		private static void DestroyComponent(Component c)
		{
			if (c.m_Destroyed) return;
			Behaviour b = c as Behaviour;
			if (b != null)
			{
				if (b.m_IsLive)
				{
					b.m_IsLive = false;
					Send(b, Msg(b).OnDisable);
				}
				if (b.m_Awoken) Send(b, Msg(b).OnDestroy);
				MonoBehaviour mb = b as MonoBehaviour;
				if (mb != null)
				{
					StopAllCoroutines(mb);
					CancelInvoke(mb, null);
				}
				behaviours.Remove(b);
				pendingStart.Remove(b);
			}
			c.m_Destroyed = true;
		}

		// ---- coroutines ----

		internal static IEnumerator CallCoroutineMethod(MonoBehaviour owner, string methodName, object value)
		{
			foreach (MethodInfo m in FindMethods(owner.GetType(), methodName))
			{
				if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1) args = new object[] { value };
				else if (value != null) continue;
				return (IEnumerator)Send(owner, m, args);
			}
			Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			return null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		private static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0) { Finish(co); return; }
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co.m_Done) return;
				if (!more) { co.m_Stack.Pop(); continue; }
				object y = top.Current;
				CustomYieldInstruction custom = y as CustomYieldInstruction;
				if (custom != null)
				{
					if (!custom.keepWaiting) continue;
				}
				else if (y is Coroutine && ((Coroutine)y).m_Done) continue;
				else if (y is IEnumerator)
				{
					co.m_Stack.Push((IEnumerator)y);
					continue;
				}
				co.m_Wait = y;
				co.m_YieldFrame = Time.frameCount;
				WaitForSeconds ws = y as WaitForSeconds;
				if (ws != null) co.m_WaitUntilTime = Time.time + ws.m_Seconds;
				if (y is WaitForEndOfFrame) co.m_YieldFrame = endOfFrameSerial;
				return;
			}
		}

		private static bool Ready(Coroutine co, bool endOfFrame)
		{
			object w = co.m_Wait;
			// End of frame here comes right after LateUpdate and the frame's other coroutines.
			// Unity resumes such a coroutine after the frame is rendered.
			if (w is WaitForEndOfFrame) return endOfFrame && co.m_YieldFrame < endOfFrameSerial;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.frameCount > co.m_YieldFrame && Time.time >= co.m_WaitUntilTime;
			Coroutine other = w as Coroutine;
			if (other != null) return other.m_Done;
			AsyncOperation op = w as AsyncOperation;
			if (op != null) return op.isDone;
			CustomYieldInstruction custom = w as CustomYieldInstruction;
			if (custom != null) return !custom.keepWaiting;
			return Time.frameCount > co.m_YieldFrame;
		}

		private static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (!co.m_Owner || !co.m_Owner.gameObject.activeInHierarchy) { Finish(co); continue; }
				bool ready;
				try
				{
					ready = Ready(co, endOfFrame);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					continue;
				}
				if (ready) Step(co);
			}
		}

		private static void Finish(Coroutine co)
		{
			co.m_Done = true;
			co.m_Stack.Clear();
			coroutines.Remove(co);
		}

		internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine)
		{
			if (routine != null && routine.m_Owner == owner) Finish(routine);
		}

		internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.m_Owner == owner && co.m_Routine == routine) Finish(co);
		}

		internal static void StopCoroutine(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.m_Owner == owner && co.m_MethodName == methodName) Finish(co);
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.m_Owner == owner) Finish(co);
		}

		// ---- invokes (scaled time; they go on while the object is inactive, as in Unity) ----

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			if (owner.m_Destroyed) return;
			InvokeEntry e = new InvokeEntry();
			e.owner = owner;
			e.name = methodName;
			e.time = Time.time + Math.Max(0f, time);
			e.repeat = repeatRate;
			invokes.Add(e);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			foreach (InvokeEntry e in invokes.ToArray())
				if (e.owner == owner && (methodName == null || e.name == methodName))
				{
					e.cancelled = true;
					invokes.Remove(e);
				}
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (InvokeEntry e in invokes)
				if (!e.cancelled && e.owner == owner && (methodName == null || e.name == methodName)) return true;
			return false;
		}

		private static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToArray())
			{
				if (e.cancelled) continue;
				if (!e.owner) { invokes.Remove(e); continue; }
				if (Time.time < e.time) continue;
				if (e.repeat > 0f) e.time += e.repeat;
				else invokes.Remove(e);
				MethodInfo m = FindMethod(e.owner.GetType(), e.name, Type.EmptyTypes);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
					continue;
				}
				Send(e.owner, m);
			}
		}
	}
}
