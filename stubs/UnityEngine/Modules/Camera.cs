// Stand-in for UnityEngine.Camera: a state holder; screen and world points are taken as the same space.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		private static Camera s_Main;

		public int cullingMask { get; set; } = -1;
		public float orthographicSize { get; set; } = 5f;

		// The enabled camera tagged MainCamera, as in Unity.
		public static Camera main
		{
			get
			{
				if (s_Main != null && s_Main.enabled && s_Main.gameObject.activeInHierarchy && s_Main.CompareTag("MainCamera")) return s_Main;
				s_Main = null;
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (c.enabled && c.CompareTag("MainCamera")) { s_Main = c; break; }
				}
				return s_Main;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}
}
