/*
 * Makes the object pulse up to 1.1 scale and back in an endless yoyo while enabled, on unscaled
 * time so pausing doesn't stop it.
 */
using UnityEngine;
using DG.Tweening;
public class AnimationsMapButon : MonoBehaviour
{
    Tween tween;

    void OnEnable()
    {
        tween = transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 1f).SetLoops(-1,LoopType.Yoyo).SetEase(Ease.OutQuad).SetUpdate(true);
    }

    void Start()
    {
        
    }

    void callAnimations()
    {
        tween = transform.DOScale(new Vector3(1.15f,1.15f,1.15f), 1f).SetEase(Ease.OutQuad).SetUpdate(true);
    }

    void OnDisable()
    {
        // Ends the current tween on disable, passing true so it completes before being killed.
        tween.Kill(true);
    }
}
