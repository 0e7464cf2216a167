/*
 * Drives the Spine skeleton on the same object: looping objects reassign "animation" every 5
 * seconds from the start, and logo objects switch to a looping "idle" 1.367 seconds after Start.
 */
using UnityEngine;

public class PlayAnimSpine : MonoBehaviour
{
    public Spine.Unity.SkeletonAnimation ObjSkeleton;
    public bool isLogo;
    public bool isLoop;
    private void Awake()
    {
        ObjSkeleton = GetComponent<Spine.Unity.SkeletonAnimation>();
        // isLogo takes priority, so an object marked both never loops here.
        if (isLoop && !isLogo) InvokeRepeating("LoopAnim", .0f, 5.0f);
    }
    private void Start()
    {
        if (isLogo) Invoke("PlayAnimLogo", 1.367f);
    }
    private void LoopAnim()
    {
        ObjSkeleton.AnimationName = "animation";
    }

    private void PlayAnimLogo()
    {
        if (this.gameObject != null)
        {
            ObjSkeleton.state.SetAnimation(0, "idle", true);
        }
    }
    private void PlayAnimLogoLoop()
    {
        ObjSkeleton.state.SetAnimation(0, "6", true);
    }

    private void OnDisable()
    {
        // Stops a pending logo switch from firing after the object is disabled.
        if (IsInvoking("PlayAnimLogo"))
        {
            CancelInvoke("PlayAnimLogo");
        }
    }
}
