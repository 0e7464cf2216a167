/*
 * Each time the object is enabled, it scales to 1.1, then 0.9, then 1 in 0.2-second eased steps,
 * with a one-second fade to transparent starting alongside the last step.
 */
using UnityEngine;

public class UIBubbleAnimation : MonoBehaviour
{
    void OnEnable(){
        LeanTween.scale(gameObject,new Vector2(1.1f,1.1f),0.2f).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{
            LeanTween.scale(gameObject,new Vector2(0.9f,0.9f),0.2f).setEase(LeanTweenType.easeOutBack).setOnComplete(()=>{
                LeanTween.scale(gameObject,new Vector2(1f,1f),0.2f).setEase(LeanTweenType.easeOutBack);
                LeanTween.alpha(gameObject,0f,1);
            });
        });
    }
}
