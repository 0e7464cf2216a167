// Stand-in for UnityEngine.Time: the host's frame loop (EngineLoop.Frame) advances it.
namespace UnityEngine
{
	public static class Time
	{
		private static float _timeScale = 1f;

		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale
		{
			get { return _timeScale; }
			set { _timeScale = value < 0f ? 0f : value; }
		}

		internal static void Reset()
		{
			time = 0f; deltaTime = 0f; unscaledTime = 0f; unscaledDeltaTime = 0f;
			realtimeSinceStartup = 0f; timeSinceLevelLoad = 0f; frameCount = 0;
			fixedDeltaTime = 0.02f; _timeScale = 1f;
		}

		internal static void Advance(float dt)
		{
			unscaledDeltaTime = dt;
			deltaTime = dt * _timeScale;
			unscaledTime += dt;
			// Grows by each frame's step here, not by the wall clock as in Unity.
			realtimeSinceStartup += dt;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			frameCount++;
		}
	}
}
