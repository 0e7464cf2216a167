/*
 * Opens and closes an upgrade popup with DOTween scale animations and a dimming image. When the
 * game has been won, closing hands off to a map load instead of animating.
 */
using DG.Tweening;
using GameSupport;
using ExternalModules.UpLTV;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManage : MonoBehaviour
{
    public TopBarMap _Topbarmap;
    public Image imgBlack;

    private void HideComplete()
    {
        base.gameObject.SetActive(false);
    }

    /// <summary>
    /// With GameSetting.isGamewin set, the method returns after the optional TopBar load. The popup
    /// then stays active, and no close sound or animation plays.
    /// </summary>
    public void HideUpgrade()
    {
        if (GameSetting.isGamewin)
        {
            if (TopBar.instance != null)
            {
                TopBar.instance.Loading(0, GameConstan.id_map);
            }
            return;
        }
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // The shrink runs on unscaled time, so it still finishes while Time.timeScale is zero.
        // Only its completion deactivates the object.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            HideComplete();
        });
    }

    public void ShowUpgrade()
    {
        AudioManage.instance.PlaySoundSlide();
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(value: true);
        imgBlack.OnSetAlphaImage(0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
        });
    }
}
