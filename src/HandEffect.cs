using DG.Tweening;
using UnityEngine;

/// <summary>
/// Small bounce on the waiter's hand when it takes food, and on a customer's dish when it is
/// served.
/// </summary>
public class HandEffect : MonoBehaviour
{
    public GameObject ObjEffect;

    private Vector3 _localScale = Vector3.one;
    private bool isInit;
    private Tween tween;

    private void Init()
    {
        if (!isInit)
        {
            _localScale = transform.localScale;
            isInit = true;
        }
    }

    public void OnPlayEffect()
    {
        Init();
        if (tween != null)
        {
            tween.Kill();
        }
        transform.localScale = _localScale;
        tween = transform.DOScale(_localScale * 1.2f, 0.1f).OnComplete(() =>
        {
            transform.DOScale(_localScale, 0.1f);
        });
    }

    public void OnPlayEffectFood()
    {
        OnPlayEffect();
        if (ObjEffect)
        {
            ObjEffect.SetActive(false);
            ObjEffect.SetActive(true);
        }
    }
}
