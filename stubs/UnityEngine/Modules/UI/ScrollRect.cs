// Stand-in for UnityEngine.UI ScrollRect, BaseMeshEffect, Shadow and Outline: state holders.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		// Stored as set (Unity does not clamp them either: an elastic rect may sit past the ends).
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
	}

	public class Shadow : BaseMeshEffect
	{
	}

	public class Outline : Shadow
	{
	}
}
