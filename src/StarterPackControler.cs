/*
 * Shrinks the pack to zero over 0.2 seconds with ease-in-back, independent of the time scale, then
 * destroys it.
 */
using UnityEngine;

public class StarterPackControler : MonoBehaviour {

    public void closeStarterPack()
    {
        LeanTween.scale(gameObject, Vector3.zero, 0.2f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(
            delegate ()
            {
                GameObject.Destroy(gameObject);
            });
    }
}
