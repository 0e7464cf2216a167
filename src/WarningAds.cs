/*
 * Shows a shop popup that offers gem or coin rewards for watching a rewarded video, or a
 * come-back-later notice once GameSetting.WatchAdsShop equals MaxWatchShop. OnEnable picks the
 * button layout from those counters and then calls OnShow, which pops the panel in with a
 * two-stage scale tween and fades in a dimming image. WatchVideo closes the popup and sets
 * GameSetting.isPlusGems or isPlusCoins while the ad plays; on success it asks ShopController to
 * grant the reward. OnHide reverses the entrance.
 */
using System;
using DG.Tweening;
using ExternalModules.UpLTV;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class WarningAds : MonoBehaviour
{
    public Image imgBlack;

    [SerializeField] private Text txtGems;
    [SerializeField] private Text txtCoins;
    public Text txtContinue;
    public Text txtTitle;
    public GameObject btnCance;
    public GameObject btnGem;
    public GameObject btnCoins;
    public GameObject btnOK;
    public bool _freeClick = false;

    private void OnEnable()
    {
        txtGems.text = "+" + GameSetting.GemsWatchShop;
        txtCoins.text ="+" + GameSetting.CoinsWatchShop;
        // At the limit only the OK button remains. A DateTime.Now string is stored under
        // "WatchAdsShop" only while PlayerPrefs has no such key, so a stamp already there is left
        // as is.
        if (GameSetting.WatchAdsShop == GameSetting.MaxWatchShop)
        {
            txtContinue.text = "Come back tomorrow to collect more rewards.";
            btnOK.SetActive(true);
            btnCance.SetActive(false);
            btnGem.SetActive(false);
            btnCoins.SetActive(false);
            if (!PlayerPrefs.HasKey("WatchAdsShop"))
            {
                UserDataUtils.SetString("WatchAdsShop", DateTime.Now.ToString());
            }
        }
        else
        {
            btnOK.SetActive(false);
            btnCance.SetActive(true);
            btnGem.SetActive(true);
            btnCoins.SetActive(true);
            txtContinue.text = I2.Loc.LocalizationManager.GetTranslation("WatchContent");
            txtContinue.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 44f);
            
        }
        // OnShow runs after either branch has set the buttons, so the popup animates in with its
        // final layout.
        OnShow();
    }
    /// <summary>
    /// Scale is reset to zero so each open starts from nothing. The OutBack ease overshoots to
    /// startScale, then the completion callback settles at realScale and fades the dim image from
    /// alpha 0 to fadeAmount, all on unscaled time.
    /// </summary>
    public void OnShow()
    {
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
    private void OnHide()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            base.gameObject.SetActive(false);
        });
    }
    /// <summary>
    /// id 2 requests the gem reward and id 3 the coin reward; any other id does nothing. The popup
    /// is deactivated before the video starts, and the flag is cleared in both callback branches.
    /// The Watch_ads_shop event is logged right after the request, whatever the video's outcome.
    /// </summary>
    public void WatchVideo(int id)
    {
        AudioManage.instance.PlayButtonClick();
        switch (id)
        {
            case 2:
                GameSetting.isPlusGems = true;
                GameSetting.isPlusCoins = false;
                base.gameObject.SetActive(false);
                UpLtvController.Instance.showRewardVideo(b =>
                {
                    if (b)
                    {
                        ShopController.Instance.OnCheckRewardAdGems();
                        GameSetting.isPlusGems = false;
                    }
                    else
                    {
                        GameSetting.isPlusGems = false;
                    }
                }, "WaringAds_WatchVideo_2");
                GameSupport.GameSupportUI.OnLogEvent("Watch_ads_shop", 1);
                break;
            case 3:
                GameSetting.isPlusCoins = true;
                GameSetting.isPlusGems = false;
                base.gameObject.SetActive(false);
                UpLtvController.Instance.showRewardVideo(b =>
                {
                    if (b)
                    {
                        ShopController.Instance.OnCheckRewardAdCoins();
                        GameSetting.isPlusCoins = false;
                    }
                    else
                    {
                        GameSetting.isPlusCoins = false;
                    }
                },"WaringAds_WatchVideo_3");
                GameSupport.GameSupportUI.OnLogEvent("Watch_ads_shop", 1);
                break;
        }
    }
    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        OnHide();

    }
    void RewardAdsCoins()
    {
        GameConstan.AddCoin(GameSetting.CoinsWatchShop, true);
        if (ShopController.Instance != null)
            ShopController.Instance.txtCoins.text = GameConstan.GetCoin().ToString();

    }
    void RewardAdsGems()
    {
        GameConstan.AddGem(GameSetting.GemsWatchShop, true);
        if (ShopController.Instance != null)
            ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
    }
}
