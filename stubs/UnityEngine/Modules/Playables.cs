// Stand-in for UnityEngine.Playables and UnityEngine.Timeline: compile-only (the one Timeline clip in src is never played here).
namespace UnityEngine.Playables
{
	public struct PlayableGraph
	{
	}

	public struct Playable
	{
	}

	public class PlayableBehaviour
	{
	}

	public abstract class PlayableAsset : ScriptableObject
	{
		public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
	}

	public struct ScriptPlayable<T> where T : class, new()
	{
		/// <summary>
		/// Graph and template are ignored and an empty struct comes back, while Unity adds a node
		/// to the graph.
		/// </summary>
		public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
		{
			return new ScriptPlayable<T>();
		}

		public static implicit operator Playable(ScriptPlayable<T> playable) { return new Playable(); }
	}
}

namespace UnityEngine.Timeline
{
	public enum ClipCaps { None = 0, Looping = 1, Extrapolation = 2, ClipIn = 4, SpeedMultiplier = 8, Blending = 16, All = 31 }

	public interface ITimelineClipAsset
	{
		ClipCaps clipCaps { get; }
	}
}
