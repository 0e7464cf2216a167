// The start: the short program that does the Unity player's part for the game's scripts
// (settings, the scene table, the frame loop and the typed commands of the README).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameHost
{
	public const float FrameTime = 1f / 60f;

	// Build index -> the root components Unity would load for that scene ("-" before a name: the root starts inactive).
	public static readonly string[][] Scenes =
	{
		/* 0 boot */ new[] { "AudioManage", "NotificationCenter", "Map", "IAPControler", "LoadingController", "UserDataSyncBehavior", "OneSignalOnLoadScene" },
		/* 1 menu */ new[] { "UnityEngine.Canvas", "GameInitSetting", "LoadData", "MenuController", "UILoadingHandle", "SetData", "-CheckNewVersion", "-ThanksUpdate", "-ProcessLoading" },
		/* 2 level map */ new[] { "UIMapHandle", "ResoureMapHandle", "MapController", "ManageLevel", "TopBarMap", "-LevelScreen", "-DailyBonus", "-ShopController", "-ProcessLoading", "-SpinWheel", "-CustomerAds", "-PopupHeart", "-WatchAd", "-TutorialMap", "UICupcakeBtnHandle", "UserInfoUIController", "ShowFBAvatar", "AchievementData" },
		/* 3 burger */ new[] { "UnityEngine.Canvas", "UIGamePlayHandle", "GamePlay", "ManageFood", "TopBar", "TopBarMap", "ManageLike", "BoostGameplay", "UIGameplayCupcakeBtnHandle", "-ProcessLoading" },
		/* 4 BBQ */ new[] { "UnityEngine.Canvas", "UIGamePlayHandle", "GameManage", "BBQResources", "TopBar", "TopBarMap", "ManageLike", "BoostGameplay", "UIGameplayCupcakeBtnHandle", "-ProcessLoading" },
		/* 5 seafood */ new[] { "UnityEngine.Canvas", "UIGamePlayHandle", "GameManage", "LoadItemSeafood", "TopBar", "TopBarMap", "ManageLike", "-ProcessLoading" },
		/* 6 steakhouse */ new[] { "UnityEngine.Canvas", "UIGamePlayHandle", "GameManage", "ManageItem", "TopBar", "TopBarMap", "ManageLike", "-ProcessLoading" },
		/* 7-10 the iPad layouts of 3-6 */ null, null, null, null,
		/* 11 data-sync choice */ new[] { "SceneSyncDataController", "-ProcessLoading", "UserProgressInfo", "UserProgressInfo" },
		/* 12 world map */ new[] { "UIMapHandle", "ResoureMapHandle", "WorldmapControll", "-UnlockController", "-OpenMap", "TopBarMap", "-DailyBonus", "DownloadBundleRes", "-ShopController", "-ProcessLoading", "-PopupHeart", "-WatchAd", "-UIComingSoonHandle" },
	};

	// Build index -> what the editor would have set in that scene and its jobs need (host/Scenes/).
	static readonly Action<Component[]>[] SceneData =
	{
		/* 0 */ null, /* 1 */ Menu, /* 2 */ LevelMap, /* 3 */ Burger, /* 4 */ BBQ, /* 5 */ Seafood, /* 6 */ Steakhouse,
		/* 7-10 */ Burger, BBQ, Seafood, Steakhouse, /* 11 */ SyncData, /* 12 */ WorldMap,
	};

	// What the editor set on the popups that several scenes share, in every scene that holds them (host/Scenes/).
	static readonly Action<Component[]> Popups = (Action<Component[]>)Shops + Settings + Account;

	static Assembly game = typeof(GameConstan).Assembly;

	// Settings from environment variables, with defaults (README lists them).
	public static void Configure()
	{
		string baseDir = AppContext.BaseDirectory;
		Application.persistentDataPath = Setting("GAME_DATA_DIR", Path.Combine(baseDir, "data"));
		Directory.CreateDirectory(Application.persistentDataPath);
		Application.streamingAssetsPath = Path.Combine(baseDir, "StreamingAssets");
		Application.dataPath = baseDir;
		Application.version = Setting("GAME_VERSION", "1.0");
		SystemInfo.deviceUniqueIdentifier = Setting("GAME_DEVICE_ID", "test-device");
		EngineLoop.ServerUrl = Setting("GAME_SERVER_URL", "http://127.0.0.1:5080");
		string[] screen = Setting("GAME_SCREEN", "1080x1920").Split('x');
		Screen.width = int.Parse(screen[0]);
		Screen.height = int.Parse(screen[1]);
		Application.internetReachability = Setting("GAME_ONLINE", "1") == "1" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
	}

	static string Setting(string name, string value)
	{
		string set = Environment.GetEnvironmentVariable(name);
		return string.IsNullOrEmpty(set) ? value : set;
	}

	// Loads scene 0 and runs its first frame.
	public static void Start()
	{
		EngineLoop.Reset();
		Configure();
		EngineLoop.SceneBuilder = BuildScene;
		SceneManager.LoadScene(0);
		EngineLoop.Frame(FrameTime);
	}

	static void BuildScene(int index)
	{
		string[] roots = Scenes[index >= 7 && index <= 10 ? index - 4 : index];
		Type[] types = roots.Select(name => FindType(name.TrimStart('-'))).ToArray();
		EngineLoop.BuildScene(types, roots.Select(name => !name.StartsWith("-")).ToArray(), SceneData[index] + Popups);
	}

	static Type FindType(string name)
	{
		Type type = game.GetType(name) ?? typeof(EngineLoop).Assembly.GetType(name);
		if (type == null)
		{
			throw new ArgumentException("no such class: " + name);
		}
		return type;
	}

	public static void Wait(float seconds)
	{
		for (float t = 0; t < seconds - FrameTime / 2; t += FrameTime)
		{
			// A web answer comes within the frame it was asked in, however fast the frames run.
			for (int waited = 0; EngineLoop.PendingWebRequests > 0 && waited < 10000; waited += 5)
			{
				System.Threading.Thread.Sleep(5);
			}
			EngineLoop.Frame(FrameTime);
		}
	}

	// Runs one typed command; false once the game should stop.
	public static bool Run(string line)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return true;
		}
		string[] words = line.Split(new[] { ' ' }, 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		try
		{
			Command(words[0], rest, line);
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
		}
		catch (TargetException)
		{
			Console.WriteLine("no " + rest.Split('.')[0] + " in the scene");
		}
		catch (TargetInvocationException e)
		{
			Debug.LogException(e.InnerException);
		}
		catch (Exception e)
		{
			// A tapped button's listener that throws is logged, as Unity logs it, and the game goes on.
			Debug.LogException(e);
		}
		return !EngineLoop.QuitRequested && words[0] != "quit";
	}

	static void Command(string command, string rest, string line)
	{
		string[] words;
		switch (command)
		{
			case "wait":
				Wait(float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "click":
				Click(rest);
				break;
			case "get":
				Console.WriteLine(rest + " = " + Show(Get(rest)));
				break;
			case "type":
				words = rest.Split(new[] { ' ' }, 2);
				UnityEngine.UI.InputField field = (UnityEngine.UI.InputField)Get(words[0]);
				field.text = words.Length > 1 ? words[1] : "";
				field.onEndEdit.Invoke(field.text);
				break;
			case "prefs":
				Console.WriteLine(rest + " = " + (!PlayerPrefs.HasKey(rest) ? "(none)" : PlayerPrefs.GetString(rest, null) ?? (PlayerPrefs.GetInt(rest, int.MinValue) != int.MinValue ? PlayerPrefs.GetInt(rest, 0).ToString() : PlayerPrefs.GetFloat(rest, 0).ToString(CultureInfo.InvariantCulture))));
				break;
			case "press":
				Console.WriteLine(PaperPlaneTools.Alert.Press(rest) ? "pressed " + rest : "no dialog has a button " + rest);
				break;
			case "push":
				OneSignal.DeliverPush(rest);
				break;
			case "pause":
				EngineLoop.SendApplicationPause(rest == "true");
				break;
			case "scene":
				Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex + ": " + string.Join(", ", AllObjects(typeof(MonoBehaviour)).Where(c => c.transform.parent == null).Select(c => c.GetType().Name + (c.gameObject.activeSelf ? "" : " (inactive)"))));
				break;
			case "quit":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static Component[] AllObjects(Type type)
	{
		return UnityEngine.Object.FindObjectsOfType(type, true).OfType<Component>().Where(c => c).OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).ToArray();
	}

	// "Class.member": the live object of that class (an active one first), or the class itself for a static member.
	static object Target(string name, out string member, out Type type)
	{
		int dot = name.LastIndexOf('.');
		member = name.Substring(dot + 1);
		// "Class.field.3.member": one element of a scene's array or list (one station of several); "Class.field.Class.member":
		// that component of the GameObject in the field.
		if (name.IndexOf('.') < dot && (int.TryParse(name.Substring(name.LastIndexOf('.', dot - 1) + 1, dot - name.LastIndexOf('.', dot - 1) - 1), out _) || game.GetType(name.Substring(name.LastIndexOf('.', dot - 1) + 1, dot - name.LastIndexOf('.', dot - 1) - 1)) != null))
		{
			object element = Get(name.Substring(0, dot));
			type = element.GetType();
			return element;
		}
		type = FindType(name.Substring(0, dot));
		return typeof(Component).IsAssignableFrom(type) ? AllObjects(type).FirstOrDefault() : null;
	}

	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	static void Click(string text)
	{
		string[] words = text.Split(' ');
		object target = Target(words[0], out string name, out Type type);
		string[] args = words.Skip(1).ToArray();
		// A Button field: the player taps that button, if it is on screen and enabled.
		if (type.GetField(name, Members)?.GetValue(target) is UnityEngine.UI.Button button)
		{
			if (button.gameObject.activeInHierarchy && button.enabled && button.interactable)
			{
				button.onClick.Invoke();
			}
			else
			{
				Console.WriteLine(words[0] + " cannot be tapped");
			}
			return;
		}
		MethodInfo method = type.GetMethods(Members).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length) ?? throw new ArgumentException("no such method: " + type.Name + "." + name + " with " + args.Length + " arguments");
		if (!method.IsStatic && !(target is Component shown && shown.gameObject.activeInHierarchy))
		{
			Console.WriteLine(type.Name + " is not on screen");
			return;
		}
		object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
		object result = method.Invoke(method.IsStatic ? null : target, values);
		if (result is IEnumerator routine)
		{
			((MonoBehaviour)target).StartCoroutine(routine);
		}
	}

	static object Convert(string text, Type type)
	{
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	// "Class.member.member...": the class name may carry its namespace (GameSupport.GameData.boostTimer).
	public static object Get(string path)
	{
		string[] names = path.Split('.');
		int first = game.GetType(names[0]) != null ? 1 : 2;
		object value = Target(string.Join(".", names.Take(first + 1)), out string name, out Type type);
		for (int i = first; i < names.Length; i++)
		{
			if (i > first)
			{
				type = value?.GetType() ?? throw new ArgumentException(string.Join(".", names.Take(i)) + " = null");
			}
			if (value is IList list && int.TryParse(names[i], out int index))
			{
				value = index < list.Count ? list[index] : throw new ArgumentException(string.Join(".", names.Take(i)) + " has no element " + index);
				continue;
			}
			// "field.Class": that component of the GameObject in the field (one card of two).
			if (value is GameObject holder && game.GetType(names[i]) != null)
			{
				value = holder.GetComponent(game.GetType(names[i]));
				continue;
			}
			FieldInfo field = type.GetField(names[i], Members);
			PropertyInfo property = type.GetProperty(names[i], Members) ?? (field == null ? throw new ArgumentException("no such field: " + type.Name + "." + names[i]) : null);
			value = field != null ? field.GetValue(field.IsStatic ? null : value) : property.GetValue(value);
		}
		return value;
	}

	static string Show(object value)
	{
		switch (value)
		{
			case null:
				return "null";
			case UnityEngine.UI.Text text:
				return text.text;
			case GameObject gameObject:
				return gameObject.name + (gameObject.activeInHierarchy ? " (active)" : " (inactive)");
			case Component component:
				return Show(component.gameObject);
			case string s:
				return s;
			case IEnumerable list:
				return "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]";
			default:
				return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
