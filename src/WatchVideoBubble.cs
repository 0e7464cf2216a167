/*
 * Loops an attention bubble with DOTween. It pops out, wobbles, shrinks back, waits three seconds,
 * then repeats.
 */
using UnityEngine;
using DG.Tweening;

public class WatchVideoBubble : MonoBehaviour
{
    void OnEnable()
    {
        // Clears any pending restart and running tweens so that re-enabling never runs two loops
        // on top of each other.
        CancelInvoke("RunDotween");
        transform.DOKill();
        RunDotween();
    }

    void hideBubble()
    {
        // SetUpdate(true) makes these tweens ignore Time.timeScale.
        transform.DOLocalMove(new Vector3(-35.05f, 7.05f, 0), 0.5f).SetUpdate(true).SetEase(Ease.OutQuad);
        transform.DOScale(new Vector3(0, 0, 1), 0.5f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(() => {

            // One cycle is 0.5 s pop, 2 s wobble and 0.5 s hide, then this 3 s pause.
            Invoke("RunDotween",3f);
        });
    }

    private void RunDotween()
    {
        if (gameObject.activeInHierarchy)
        {
            transform.DOLocalMove(new Vector3(-85f, 57f, 0), 0.5f).SetUpdate(true).SetEase(Ease.OutQuad);
            // The negative X scale mirrors the bubble horizontally. Each wobble step below keeps
            // that mirroring.
            transform.DOScale(new Vector3(-1.10f, 1.10f, 1), 0.5f).SetUpdate(true).SetEase(Ease.OutQuad).OnComplete(()=> {

                transform.DOScale(new Vector2(-1.08f, 1.05f), 0.5f).OnComplete(() =>
                {
                    transform.DOScale(new Vector2(-1.15f, 1.08f), 0.5f).OnComplete(() =>
                    {
                        transform.DOScale(new Vector2(-1.08f, 1.15f), 0.5f).OnComplete(() =>
                        {
                            transform.DOScale(new Vector2(-1.15f, 1.08f), 0.5f).OnComplete(() =>
                            {
                                hideBubble();
                            });
                        });
                    });
                });
            });
        }
        else
        {
            // When the object is inactive, it snaps straight to the hidden state instead of
            // tweening.
            transform.localPosition = new Vector3(-35.05f, 7.05f, 0);
            transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
