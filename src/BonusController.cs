using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating coin text such as "-3": it rises, then removes itself.
/// </summary>
public class BonusController : MonoBehaviour
{
    public Text textCoin;
    public float timeLife = 1f;

    private void Start()
    {
        transform.DOLocalMoveY(transform.localPosition.y + 60f, timeLife).OnComplete(() =>
        {
            Destroy(gameObject);
        });
    }
}
