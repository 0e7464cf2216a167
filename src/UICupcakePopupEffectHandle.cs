/*
 * Animates a popup in and out. On enable it grows from zero with an overshoot, then settles to its
 * resting scale while the dark backdrop fades in. Either button plays a click and shrinks it, then
 * deactivates both the popup and its backdrop. Every tween ignores time scale, so it still runs
 * while the game is paused.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UICupcakePopupEffectHandle : MonoBehaviour
{
    public Image imgBlack;
    public Button btnClose;
    public Button btnOK;

    private void OnEnable()
    {
        // Resetting to zero scale and a transparent backdrop makes each re-enable replay the whole
        // entrance.
        transform.localScale = Vector3.zero;
        if (imgBlack)
        {
            imgBlack.gameObject.SetActive(true);
        }
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    void Start()
    {
        if (btnClose)
        {
            btnClose.onClick.AddListener(OnClickCloseButton);
        }
        if (btnOK)
        {
            btnOK.onClick.AddListener(OnClickCloseButton);
        }
    }
    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            imgBlack.gameObject.SetActive(false);
            gameObject.SetActive(false);
        });
    }
}
