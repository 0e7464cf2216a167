/*
 * Listens to the Spine skeleton's completion events. When the say animation finishes, the
 * character is rebuilt to loop idle.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

public class UICharacterHandle : MonoBehaviour
{
    private SkeletonGraphic animationCharacter;
    void Start()
    {
        animationCharacter = GetComponent<SkeletonGraphic>();
        animationCharacter.startingLoop = false;
        animationCharacter.AnimationState.Complete += onCompleteEvent;
    }
    void onCompleteEvent(TrackEntry entry)
    {
        if (entry.Animation.Name == "say")
        {
            animationCharacter.startingAnimation = "idle";
            animationCharacter.startingLoop = true;
            // Rebuilds the skeleton so the new starting animation and loop flag take effect.
            animationCharacter.Initialize(true);
        }
    }
}
