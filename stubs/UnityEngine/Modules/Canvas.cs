// Stand-in for UnityEngine.Canvas and UnityEngine.CanvasGroup: state holders.
namespace UnityEngine
{

	public class Canvas : Behaviour
	{
		public bool overrideSorting { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public Camera worldCamera { get; set; }
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
}
