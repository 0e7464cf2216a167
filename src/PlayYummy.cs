/*
 * Plays one random praise animation plus a smile once, then deactivates the object when the clip
 * ends.
 */
using Spine.Unity;
using UnityEngine;

public class PlayYummy : MonoBehaviour
{
    [SerializeField]
    private SkeletonAnimation ObjSkeleton;
    [SerializeField]
    private SkeletonAnimation ObjSmile;

    public void PlayAnim()
    {
        // The integer overload excludes the upper bound, so ran is 1 to 4 and each case is
        // reachable.
        int ran = Random.Range(1, 5);
        switch (ran)
        {
            case 1:
                ObjSkeleton.state.SetAnimation(0, "Awesome", false);
                Invoke("HideObject", 2.0f);
                break;

            case 2:
                ObjSkeleton.state.SetAnimation(0, "Delicious", false);
                Invoke("HideObject", 2.0f);
                break;

            case 3:
                ObjSkeleton.state.SetAnimation(0, "Tasty", false);
                Invoke("HideObject", 2.0f);
                break;

            case 4:
                ObjSkeleton.state.SetAnimation(0, "yummy", false);
                // "yummy" gets a shorter delay of 1.6667 seconds, while the other three hide after
                // 2 seconds.
                Invoke("HideObject", 1.6667f);
                break;
        }


        ObjSmile.state.SetAnimation(0, "smile", false);
    }

    private void HideObject()
    {
        this.gameObject.SetActive(false);
    }
}
