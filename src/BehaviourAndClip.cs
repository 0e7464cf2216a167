/*
 * Supplies a Timeline clip for Spine skeleton flips. Each clip stores flipX and flipY in a
 * template behaviour and creates its playable from that template.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[System.Serializable]
public class SpineSkeletonFlipBehaviour : PlayableBehaviour
{
    public bool flipX;
    public bool flipY;
}

[System.Serializable]
public class SpineSkeletonFlipClip : PlayableAsset, ITimelineClipAsset
{

    public SpineSkeletonFlipBehaviour template = new SpineSkeletonFlipBehaviour();

    public ClipCaps clipCaps
    {
        // No Timeline clip options are offered, so the clip cannot blend, loop, change speed or
        // extrapolate.
        get { return ClipCaps.None; }
    }

    public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
    {
        var playable = ScriptPlayable<SpineSkeletonFlipBehaviour>.Create(graph, template);
        return playable;
    }
}
