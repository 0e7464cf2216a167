/*
 * Animates a modal rating popup in and out and handles its two buttons. ShowRate centres the panel
 * at zero size, pops it to startScale with an OutBack ease, then settles it to realScale while the
 * backdrop fades in to fadeAmount. Every tween uses SetUpdate(true), so the popup still plays
 * while Time.timeScale is 0. Rate stores "Rate" = "OK" in both user data and PlayerPrefs, sets
 * GameSetting.isRate_Yes and opens an external page; both buttons end in HideRate.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rate-us popup of the gameplay scenes (UIGamePlayHandle.rate). It comes at the end of the
/// win popup chain, so closing it goes on to the level map.
/// </summary>
public class UIRateHandle : MonoBehaviour
{
    public Image imgBlack;

    public void ShowRate()
    {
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

    public void OnClickRate()
    {
        AudioManage.instance.PlayButtonClick();
        UserDataUtils.SetString("Rate", "OK");
        PlayerPrefs.SetString("Rate", "OK");
        GameSetting.isRate_Yes = true;
        Application.OpenURL("http://onelink.to/example");
        HideRate();
    }

    public void OnClickLater()
    {
        AudioManage.instance.PlayButtonClick();
        HideRate();
    }

    private void HideRate()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            // The loading screen for GameConstan.id_map starts only after the shrink tween ends,
            // and only when GameSetting.isGamewin is set; otherwise the popup just disappears.
            if (GameSetting.isGamewin)
            {
                UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.loading.StartLoading(GameConstan.id_map);
            }
        });
    }
}
