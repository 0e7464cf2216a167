/*
 * Plays a per-food "done" animation on a SkeletonGraphic, chosen by Type and restarted once a
 * second while the component is enabled. Disabling it stops the repeat and rebuilds the skeleton.
 */
using UnityEngine;
using Spine.Unity;

public class FoodCook : MonoBehaviour
{
    public SkeletonGraphic Objkelton;
    public enum FoodKind
    {
        MEAT,
        HOTDOG,
        FISH,
        LOBSTER,
        BITET,
        CHICKEN
    }
    public static string name;
    public FoodKind Type;
    void Awake()
    {
        // Awake runs before OnEnable, so Objkelton is set before OnEnable clears track 0 on it.
        // The object must carry a SkeletonGraphic.
        Objkelton = GetComponent<SkeletonGraphic>();
        
    }
    private void OnEnable()
    {
        Objkelton.AnimationState.ClearTrack(0);
        // Loop first runs after one second and then every second. The string must match the method
        // name, and OnDisable cancels the repeat by the same name.
        InvokeRepeating("Loop", 1f, 1f);
    }
    // Update is called once per frame
    void Update()
    {
       
    }
    void Loop()
    {
        Debug.Log("chin");

        // Each case starts its animation on track 0 without looping and resets TimeScale to 1. A
        // Type outside these six cases changes nothing.
        switch (Type)
        {
            case FoodKind.MEAT:
                Objkelton.AnimationState.SetAnimation(0, "b-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
            case FoodKind.HOTDOG:
                Objkelton.AnimationState.SetAnimation(0, "s-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
            case FoodKind.FISH:
                Objkelton.AnimationState.SetAnimation(0, "f-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
            case FoodKind.LOBSTER:
                Objkelton.AnimationState.SetAnimation(0, "l-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
            case FoodKind.BITET:
                Objkelton.AnimationState.SetAnimation(0, "bit-tet-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
            case FoodKind.CHICKEN:
                Objkelton.AnimationState.SetAnimation(0, "duiga-done", false);
                Objkelton.AnimationState.TimeScale = 1;
                break;
        }
    }
    private void OnDisable()
    {
        CancelInvoke("Loop");
        // Initialize(true) rebuilds the skeleton, so it starts fresh when the component is enabled
        // again.
        Objkelton.Initialize(true);
    }
}
