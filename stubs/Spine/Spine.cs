// Stand-in for the spine-csharp runtime (namespace Spine): AnimationState, TrackEntry, Animation, Skeleton.
// Nothing is animated; SetAnimation/AddAnimation always answer a TrackEntry that records what was asked.
namespace Spine
{
	public class Animation
	{
		public Animation(string name) { Name = name; }

		public string Name { get; private set; }
	}

	public class TrackEntry
	{
		// spine-csharp has both spellings in use: the TimeScale property and the lower-case field.
		public float timeScale = 1f;

		public int TrackIndex { get; internal set; }
		public Animation Animation { get; internal set; }
		public bool Loop { get; set; }
		public float Delay { get; set; }
		public float TimeScale { get { return timeScale; } set { timeScale = value; } }
	}

	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		// Nothing plays here, so no animation ever completes.
		public event TrackEntryDelegate Complete;

		public float TimeScale { get; set; } = 1f;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			return new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName), Loop = loop };
		}

		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			return new TrackEntry { TrackIndex = trackIndex, Animation = new Animation(animationName), Loop = loop, Delay = delay };
		}

		public void ClearTrack(int trackIndex) { }
	}

	public class Skeleton
	{
	}
}
