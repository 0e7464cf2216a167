/*
 * Each time the object is enabled, it shrinks to zero scale, then grows to 0.9 scale while moving
 * to local (65, 90). After one second it shrinks back to the origin and deactivates itself.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ComingSoonLanguage : MonoBehaviour
{
    private void OnEnable()
    {
        Runtween();
    }

    private void hide()
    {

        this.transform.DOLocalMove(new Vector3(0, 0, 0), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad);
        this.transform.DOScale(new Vector3(0f, 0f, 1), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            // Turning the object off here means the next activation replays the whole sequence
            // through OnEnable.
            this.gameObject.SetActive(false);
        });
    }

    private void Runtween()
    {
        // SetUpdate(true) runs the tween on unscaled time, so it still plays while Time.timeScale
        // is 0.
        this.transform.DOScale(new Vector3(0f, 0f, 1), 0.2f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            this.transform.DOLocalMove(new Vector3(65f, 90f, 0), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad);
            this.transform.DOScale(new Vector3(.9f, .9f, 1), 0.4f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() =>
            {
                Invoke("hide", 1f);
            });

        });
    }
}
