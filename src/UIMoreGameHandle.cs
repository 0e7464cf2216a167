/*
 * Shows a promotion panel that pops in from zero scale in two tween steps while a black backdrop
 * fades in, and closes by shrinking before deactivating itself. Every tween uses unscaled time
 * through SetUpdate(true), so the panel animates even when Time.timeScale is 0. Play Now opens an
 * external store link.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameSupport;

public class UIMoreGameHandle : MonoBehaviour
{
    public Button btnClose;
    public Button btnPlayNow;
    public Image imgBlack;

    private void OnEnable()
    {
        // Resets position, scale and backdrop alpha on each enable so every reopening starts from
        // the same state.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnPlayNow.onClick.AddListener(OnClickPlayNowButton);
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        // Hides the backdrop at once, then deactivates the panel after the shrink so the next
        // OnEnable starts the pop-in again.
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    void OnClickPlayNowButton()
    {
        AudioManage.instance.PlayButtonClick();
        Application.OpenURL("http://onelink.to/64tq3r");
    }
}
