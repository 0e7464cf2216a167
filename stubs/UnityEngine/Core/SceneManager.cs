// Stand-in for UnityEngine.SceneManagement: a load asks the host (EngineLoop.SceneBuilder) to build the scene at the
// start of the next frame, after every root not kept by DontDestroyOnLoad is destroyed.
using System;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single = 0, Additive = 1 }

	public struct Scene
	{
		internal int m_BuildIndex;
		internal string m_Name;

		public int buildIndex { get { return m_BuildIndex; } }
		public string name { get { return m_Name; } }
		public string path { get { return SceneUtility.GetScenePathByBuildIndex(m_BuildIndex); } }
		public bool isLoaded { get { return m_BuildIndex >= 0; } }
		public bool IsValid() { return m_BuildIndex >= 0; }

		public GameObject[] GetRootGameObjects() { return EngineLoop.RootObjects(); }

		public static bool operator ==(Scene a, Scene b) { return a.m_BuildIndex == b.m_BuildIndex; }
		public static bool operator !=(Scene a, Scene b) { return a.m_BuildIndex != b.m_BuildIndex; }
		public override bool Equals(object obj) { return obj is Scene && ((Scene)obj).m_BuildIndex == m_BuildIndex; }
		public override int GetHashCode() { return m_BuildIndex; }
	}

	public static class SceneManager
	{
		/// <summary>
		/// Always 1 here; in Unity it counts every scene loaded at the time.
		/// </summary>
		public static int sceneCount { get { return 1; } }
		public static int sceneCountInBuildSettings { get { return EngineLoop.SceneNames == null ? 0 : EngineLoop.SceneNames.Length; } }

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene()
		{
			Scene s = new Scene();
			s.m_BuildIndex = EngineLoop.LoadedScene;
			s.m_Name = EngineLoop.SceneName(EngineLoop.LoadedScene);
			return s;
		}

		public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(sceneBuildIndex); }

		public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

		/// <summary>
		/// The mode is dropped, so an additive load replaces the scene like a single one; in Unity
		/// an additive load keeps the loaded scenes and adds the new one.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadSceneAsync(sceneBuildIndex); }

		public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return EngineLoop.RequestSceneLoad(sceneBuildIndex); }

		public static AsyncOperation LoadSceneAsync(string sceneName) { return EngineLoop.RequestSceneLoad(EngineLoop.SceneIndex(sceneName)); }

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync(sceneBuildIndex); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return LoadSceneAsync(sceneName); }

		internal static void RaiseSceneLoaded()
		{
			Action<Scene, LoadSceneMode> h = sceneLoaded;
			// Always reports Single, since every load here replaces the scene.
			if (h != null) h(GetActiveScene(), LoadSceneMode.Single);
		}
	}

	public static class SceneUtility
	{
		public static string GetScenePathByBuildIndex(int buildIndex)
		{
			string name = EngineLoop.SceneName(buildIndex);
			return string.IsNullOrEmpty(name) ? "" : "Assets/Scenes/" + name + ".unity";
		}

		public static int GetBuildIndexByScenePath(string scenePath)
		{
			if (scenePath == null) return -1;
			int slash = scenePath.LastIndexOf('/');
			string name = scenePath.Substring(slash + 1);
			if (name.EndsWith(".unity")) name = name.Substring(0, name.Length - 6);
			return EngineLoop.SceneIndex(name);
		}
	}

	// The operation LoadSceneAsync gives back: done once the host has built the scene.
	internal sealed class SceneLoadOperation : AsyncOperation
	{
		internal readonly int buildIndex;

		internal SceneLoadOperation(int buildIndex) { this.buildIndex = buildIndex; progress = 0.9f; }

		internal void Finish()
		{
			isDone = true;
			InvokeCompletionEvent();
		}
	}
}
