using UnityEngine;
using DG.Tweening;

/// <summary>
/// Entry animation of one shop item: it pops in from zero scale. OnPlayAnimMore is the version used
/// when the extra offers slide in, so it waits a little longer.
/// </summary>
public class StartAnimator : MonoBehaviour
{
    public float delay = 0f;
    public float timeAnim = 0.3f;

    public void OnPlayAnim()
    {
        PlayScale(delay);
    }

    public void OnPlayAnimMore()
    {
        PlayScale(delay + 0.2f);
    }

    void PlayScale(float timeDelay)
    {
        transform.localScale = Vector3.zero;
        // SetUpdate(true) keeps the shop animating while the game is paused.
        transform.DOScale(Vector3.one, timeAnim).SetDelay(timeDelay).SetEase(Ease.OutBack).SetUpdate(true);
    }
}
