/*
 * Pops the object from zero to full scale on start, with an OutBack overshoot, running on unscaled
 * time.
 */
using DG.Tweening;
using UnityEngine;

public class UIBubbleHandle : MonoBehaviour
{
    public float timeTween = .6f;
    void Start()
    {
        transform.localScale = Vector3.zero; 
        OnPlayEffect();
    }
    void OnPlayEffect()
    {
        transform.DOScale(Vector3.one, timeTween).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {

        });
    }
}
