// Stands in for the two types of the UI Animator asset (UIAnimatorCore) that its two vendored files in
// src/UIAnimatorCore/ use: field types only.
namespace UIAnimatorCore
{
	public enum AnimSetupType { Intro, Outro, Loop }

	[System.Serializable]
	public class AnimationStage
	{
	}
}
