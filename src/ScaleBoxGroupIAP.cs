/*
 * Pops the object into view whenever it is enabled: it scales from 0.6 to 1, overshoots to about
 * 1.03, then settles at 1, over 0.45 seconds in total.
 */
using UnityEngine;
using DG.Tweening;

public class ScaleBoxGroupIAP : MonoBehaviour
{
    private void OnEnable()
    {
        Show();
    }

    private void Show()
    {
        transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        Vector3 scale = new Vector3(1f, 1f, 1f);
        // SetUpdate(true) runs each tween on unscaled time, so the animation still plays while
        // Time.timeScale is 0.
        transform.DOScale(scale, 0.1f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            Vector3 scale1 = new Vector3(1.03f, 1.03f, 1.02f);
            transform.DOScale(scale1, 0.2f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Vector3 scale2 = new Vector3(1f, 1f, 1f);
                transform.DOScale(scale2, 0.15f).SetUpdate(true).SetEase(Ease.OutQuad);
            });
        });
    }
}
