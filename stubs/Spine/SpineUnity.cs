// Stand-in for spine-unity (namespace Spine.Unity): SkeletonRenderer, SkeletonAnimation, SkeletonGraphic, SkeletonDataAsset.
// A plain renderer stand-in: state, AnimationState and skeleton are never null; skeleton data is a blank placeholder.
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
	}

	public interface IAnimationStateComponent
	{
		Spine.AnimationState AnimationState { get; }
	}

	public class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName = "default";
		public Skeleton skeleton = new Skeleton();

		public Skeleton Skeleton { get { return skeleton; } }

		/// <summary>
		/// Does nothing here, while spine-unity's Initialize builds the skeleton and its state from
		/// skeletonDataAsset.
		/// </summary>
		public virtual void Initialize(bool overwrite) { }
	}

	public class SkeletonAnimation : SkeletonRenderer, IAnimationStateComponent
	{
		public Spine.AnimationState state = new Spine.AnimationState();
		public bool loop;
		public float timeScale = 1f;

		private string m_AnimationName;

		public Spine.AnimationState AnimationState { get { return state; } }

		// Setting the name starts it on track 0, as spine-unity does.
		public string AnimationName
		{
			get { return m_AnimationName; }
			set
			{
				m_AnimationName = value;
				if (!string.IsNullOrEmpty(value)) state.SetAnimation(0, value, loop);
				else state.ClearTrack(0);
			}
		}

		public override void Initialize(bool overwrite)
		{
			if (!string.IsNullOrEmpty(m_AnimationName)) state.SetAnimation(0, m_AnimationName, loop);
		}
	}

	public class SkeletonGraphic : MaskableGraphic, IAnimationStateComponent
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName = "default";
		public string startingAnimation;
		public bool startingLoop;
		public float timeScale = 1f;

		private readonly Spine.AnimationState m_State = new Spine.AnimationState();
		private readonly Skeleton m_Skeleton = new Skeleton();

		public Spine.AnimationState AnimationState { get { return m_State; } }
		public Skeleton Skeleton { get { return m_Skeleton; } }

		public void Initialize(bool overwrite)
		{
			if (!string.IsNullOrEmpty(startingAnimation)) m_State.SetAnimation(0, startingAnimation, startingLoop);
		}
	}
}
