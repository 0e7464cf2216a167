using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameSupport;

/// <summary>
/// The coin/gem/booster shop popup. Instance is set only while the shop is open, so callers use it
/// to tell whether the shop is showing. isUpgrade and isBuyHeart record which screen opened it.
/// </summary>
public class ShopController : MonoBehaviour
{
    public Image imgBlack;
    public Text txtCoins;
    public Text txtGems;
    // Targets of the coin and gem fly effects.
    public Transform imgCoin;
    public Transform imgGem;
    public GameObject tabCoins;
    public GameObject tabGems;
    public GameObject tabBoost;
    // Set when the shop opens; the first tab enabled plays its entry animation and clears it.
    public bool isShowShopDone;
    public bool isUpgrade;
    public bool isBuyHeart;
    public static ShopController Instance;

    void OnEnable()
    {
        Instance = this;
        txtCoins.text = GameConstan.GetCoin().ToString();
        txtGems.text = GameConstan.GetGem().ToString();
    }

    void OnDisable()
    {
        Instance = null;
    }

    public void ShowShop(TAB_IAP tabIAP)
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        isShowShopDone = true;
        OnSelectTab(tabIAP);
        // SetUpdate(true) lets the shop open while the game is paused.
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    /// <summary>
    /// Tab buttons: 0 coins, 1 gems, 2 boosters (the TAB_IAP order).
    /// </summary>
    public void OnClickTab(int tab)
    {
        AudioManage.instance.PlayButtonClick();
        OnSelectTab((TAB_IAP)tab);
    }

    void OnSelectTab(TAB_IAP tabIAP)
    {
        // All tabs go off first, so the chosen one gets a fresh OnEnable.
        tabCoins.SetActive(false);
        tabGems.SetActive(false);
        tabBoost.SetActive(false);
        switch (tabIAP)
        {
            case TAB_IAP.COIN:
                tabCoins.SetActive(true);
                break;
            case TAB_IAP.GEM:
                tabGems.SetActive(true);
                break;
            case TAB_IAP.BOOST:
                tabBoost.SetActive(true);
                break;
        }
    }

    public void UpdateCoinGemShop(bool isAnim = false)
    {
        int coins = GameConstan.GetCoin();
        int gems = GameConstan.GetGem();
        if (isAnim)
        {
            GameSupportUI.OnPlayCountEffect(int.Parse(txtCoins.text), coins, 0.5f, txtCoins);
            GameSupportUI.OnPlayCountEffect(int.Parse(txtGems.text), gems, 0.5f, txtGems);
        }
        else
        {
            txtCoins.text = coins.ToString();
            txtGems.text = gems.ToString();
        }
        if (TopBarMap.Instance)
            TopBarMap.Instance.UpdateCoinsGemEffect();
    }

    /// <summary>
    /// Reward of a watched shop video: the gem amount, counted against the daily cap.
    /// </summary>
    public void OnCheckRewardAdGems()
    {
        OnCountWatchAds();
        GameConstan.AddGem(GameSetting.GemsWatchShop, false);
        UpdateCoinGemShop(true);
    }

    public void OnCheckRewardAdCoins()
    {
        OnCountWatchAds();
        GameConstan.AddCoin(GameSetting.CoinsWatchShop, false);
        UpdateCoinGemShop(true);
    }

    void OnCountWatchAds()
    {
        GameSetting.WatchAdsShop++;
        UserDataUtils.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
    }

    public void HideShop()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(HideComplete);
    }

    void HideComplete()
    {
        gameObject.SetActive(false);
        // Back to the screen that opened the shop: the upgrade panel shows the new balance, the
        // level screen the boosters held, and a heart bought after a lost level returns to the
        // lost popup.
        if (isUpgrade)
        {
            isUpgrade = false;
            GameConstan.OnUpdateCoinGemUpgrade();
        }
        if (GameSetting.isBuyBosster)
        {
            GameSetting.isBuyBosster = false;
            LevelScreen.instance.OnRefreshBoost();
        }
        if (isBuyHeart)
        {
            isBuyHeart = false;
            if (GameLost.intance)
                GameLost.intance.ShowGamelose();
        }
    }
}
