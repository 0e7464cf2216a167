/*
 * Runs a starter-pack purchase popup. On enable it animates in over a dimmed overlay and fills the
 * price and the coin and gem reward labels. Once IAP loading is flagged done, Update compares
 * local time each frame with a deadline saved under COUNT_DOWN_TIMER_STARTERPACK. While time
 * remains, it shows the sale price, the full price in a second label, the discount and a
 * countdown, and points the buy button at the sale product; after the deadline it shows the
 * regular price and product. Closing tweens the popup away and then resumes the waiting gameplay
 * or map flow, driven by GameSetting flags.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IAPManagerStarterPack : MonoBehaviour
{
    private string _Currency;
    public Text startPackPrice;
    public Text coinReward;
    public Text gemReward;
    public Text txtSaleCost;
    public Image imgBlack;
    public Button btnBuy;
    public GameObject countDown;
    public Text txtTimer;
    public Text txtSale;
    /// <summary>
    /// Deadline of the sale window. Start loads or creates it, and OnCountDownOffer compares it
    /// with local time on every frame.
    /// </summary>
    private System.DateTime timeCount;
    private System.TimeSpan timeSpan;
    private bool isInitPurchasing;
    /// <summary>
    /// Set after the discount text is computed, so the per-frame calls to SetSaleCode do the work
    /// once per opening; OnEnable resets it to false.
    /// </summary>
    private bool CheckSalecode;
    /// <summary>
    /// Static access to the open popup. OnEnable sets it; both close methods and OnDisable clear
    /// it.
    /// </summary>
    public static IAPManagerStarterPack instance { get; set; }


    void OnEnable()
    {
        // On the first activation Unity runs this before Start, so the open animation begins
        // before the deadline and reward labels are filled.
        AudioManage.instance.PlayIapSound();
        instance = this;
        CheckSalecode = false;
        // Gameplay audio is stopped only when the gameplay UI exists, that is, when the popup
        // opens inside a level.
        if (UIGamePlayHandle.Instance)
        {
            GameSetting.StopAllAudio();
        }
        ShowStarterPack();
        RefreshData();
    }
    void Update()
    {
        // Nothing changes until store prices are loaded. After that, OnShowSales or OnHideSales
        // runs every frame, so both must clear the button listeners before adding their own.
        if (GameSetting.isLoadIAPDone)
        {
            OnCountDownOffer();
        }
    }
    public void RefreshData()
    {
        // Shows the regular pack's price; while the sale runs, OnShowSales overwrites this label
        // on the next frame.
        startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.starterpack");
    }

    private IEnumerator IEOnShow()
    {
        yield return new WaitForEndOfFrame();
        ShowStarterPack();
    }

    void Start()
    {
        // The deadline is kept as text so it survives restarts. A new 75-hour window starts only
        // when nothing is saved under the key, and it is stored through UserDataUtils.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER_STARTERPACK"))
        {
            timeCount = System.DateTime.Parse(PlayerPrefs.GetString("COUNT_DOWN_TIMER_STARTERPACK"));
        }
        else
        {
            timeCount = System.DateTime.Now.AddHours(75);
            UserDataUtils.SetString("COUNT_DOWN_TIMER_STARTERPACK", timeCount.ToString());
        }
        startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.starterpack");
        coinReward.text = GameSetting.CoinStarterPack.ToString();
        gemReward.text = GameSetting.GemStarterPack.ToString();
    }

    void OnDisable()
    {
        instance = null;
    }
    void OnCountDownOffer()
    {
        timeSpan = timeCount - System.DateTime.Now;
        if (timeSpan.TotalSeconds > 0)
        {
            OnShowSales();
            // Whole days are folded into the hour field so the timer does not wrap at 24: 3 days,
            // 2 h, 5 min, 9 s left gives 74:05:09.
            int hours = timeSpan.Days * 24;
            txtTimer.text = (timeSpan.Hours + hours).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
        }
        else
        {
            // At or past the deadline, the regular offer is shown instead of the sale.
            OnHideSales();
        }
    }
    void OnShowSales()
    {
        SetSaleCode();
        // The price label sits higher (y 25) during the sale to make room for the full-price
        // label; OnHideSales moves it back to y 10.
        startPackPrice.transform.localPosition = new Vector3(0f, 25f, 0f);
        // Prices are read from the store only once the store controller exists; until then the
        // labels keep their previous text.
        if (IAPControler.m_StoreController != null)
        {
            startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.starterpacksale");
            txtSaleCost.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.starterpack");
        }
        txtSaleCost.gameObject.SetActive(true);
        countDown.SetActive(true);
        // Removing first leaves a single handler on the button even though this runs every frame.
        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPSales);
    }

    List<string> localPriceArray = new List<string>();
    void OnHideSales()
    {
        startPackPrice.transform.localPosition = new Vector3(0f, 10f, 0f);
        if (IAPControler.m_StoreController != null)
        {
            startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.starterpack");
        }
        else
        {
            if (isInitPurchasing)
            {
                startPackPrice.text = " " + localPriceArray[0];
                txtSaleCost.text = GameSetting.starterPackSaleCost;
            }
        }

        txtSaleCost.gameObject.SetActive(false);
        countDown.SetActive(false);

        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPs);
    }
    public void SetSaleCode()
    {
        // Skips the work on every per-frame call after the first one since enabling.
        if (CheckSalecode)
            return;
        int mainCost = GameSetting.getIAPPriceInt("com.belronex.tastykitchen.starterpack");
        int saleCost = GameSetting.getIAPPriceInt("com.belronex.tastykitchen.starterpacksale");
        // Discount is the share saved, rounded up to the next multiple of 5 when it isn't one
        // already. Full 3 and sale 2 give 2/3*100 = 66.67, truncated to 66, so 34, which becomes
        // "35% Off". Full 10 and sale 4 give exactly "60% Off".
        int sale = 100 - (int)((float)saleCost / mainCost * 100);
        if (sale % 5 != 0)
        {
            sale = sale / 5 * 5 + 5;
        }
        txtSale.text = sale + "% Off";
        CheckSalecode = true;
    }

    public void buyIAPs()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.tastykitchen.starterpack");
    }

    public void buyIAPSales()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.tastykitchen.starterpacksale");
    }

    /// <summary>
    /// Closes with no follow-up popups or ads. It clears the overlay alpha, drops the static
    /// instance at once and restores the normal time scale before the close tween starts.
    /// </summary>
    public void hideBuySP()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        instance = null;
        Time.timeScale = 1f;
        // SetUpdate(true) runs the tween on unscaled time, so it still plays while timeScale is 0.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
            imgBlack.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// Runs the same post-close flow as HideStarterPack's completion callback, but without
    /// animating. In a level it loads the map when isShowSPO is set, otherwise it replays pending
    /// popups; on the map it may show one interstitial ad.
    /// </summary>
    public void nextshow_orLoading()
    {
        if (UIGamePlayHandle.Instance)
        {
            if (GameSetting.isShowSPO)
            {
                GameSetting.isShowSPO = false;
                Loading(0, GameConstan.id_map);
            }
            else
            {
                checkShowPopUp();
            }
        }
        else
        {
            if (UIMapHandle.Instance)
            {
                // Players with the NoAds key saved are never shown the interstitial.
                if (PlayerPrefs.HasKey("NoAds"))
                {
                    return;
                }
                // The flag is cleared after showing, so the ad appears once until something sets
                // the flag again, and only when the network check passes.
                if (GameSetting.isAdsStaterPack && GameSupport.GameSupportUI.OnGetNetworkStatus())
                {
                    Singleton<ExternalModules.UpLTV.UpLtvController>.Instance.showInterstitial(null, "StarterPack");
                    GameSetting.isAdsStaterPack = false;
                    GameSetting.OnLogEvent("Ads StarterPack", 1);
                }
            }
        }
    }

    public void HideStarterPack()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        instance = null;
        // Time scale is restored here only on the map; inside a level it is left as it is.
        if (UIMapHandle.Instance)
        {
            Time.timeScale = 1f;
        }

        // The follow-up runs in the tween callback, so it starts only after the close animation
        // and after HideComplete has deactivated this object.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
            imgBlack.gameObject.SetActive(false);
            if (UIGamePlayHandle.Instance)
            {
                if (GameSetting.isShowSPO)
                {
                    GameSetting.isShowSPO = false;
                    Loading(0, GameConstan.id_map);
                }
                else
                {
                    checkShowPopUp();
                }
            }
            else
            {
                if (UIMapHandle.Instance)
                {
                    if (PlayerPrefs.HasKey("NoAds"))
                    {
                        return;
                    }
                    if (GameSetting.isAdsStaterPack && GameSupport.GameSupportUI.OnGetNetworkStatus())
                    {
                        Singleton<ExternalModules.UpLTV.UpLtvController>.Instance.showInterstitial(null, "StarterPack");
                        GameSetting.isAdsStaterPack = false;
                        GameSetting.OnLogEvent("Ads StarterPack", 1);
                    }
                }
            }
            
        });
    }

    /// <summary>
    /// Replays UI that was waiting behind this popup, using GameSetting flags in order. First comes
    /// a boost info popup, then at most one of need-customer, need-timer or boost-chance, in that
    /// priority, then the lose screen, then the map's level screen. Each flag it acts on is
    /// cleared, except isGameLose.
    /// </summary>
    void checkShowPopUp()
    {
        // isShowPopupBoost selects boost 1, 2 or 3. Any other nonzero value opens the popup
        // without boost details; the flag is reset to 0 in every case.
        if (GameSetting.isShowPopupBoost != 0)
        {
            BoostGameplay.Instance.popupInfoBoost.SetActive(true);
            BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            if (GameSetting.isShowPopupBoost == 1)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1, I2.Loc.LocalizationManager.GetTranslation("Boost1"), GameSetting.PriceSpeedCharacter.ToString(), I2.Loc.LocalizationManager.GetTranslation("Boost7"));
            }
            else if (GameSetting.isShowPopupBoost == 2)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, I2.Loc.LocalizationManager.GetTranslation("Boost10"), GameSetting.PricePartience.ToString(), I2.Loc.LocalizationManager.GetTranslation("Tus27"));
            }
            else if (GameSetting.isShowPopupBoost == 3)
            {
                BoostGameplay.Instance.popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3, I2.Loc.LocalizationManager.GetTranslation("Boost11"), GameSetting.PriceBoost3.ToString(), I2.Loc.LocalizationManager.GetTranslation("Tus28"));
            }
            GameSetting.isShowPopupBoost = 0;
        }
        // The flag is cleared even when no gameplay UI exists to show the popup.
        if (GameSetting.isNeedCus)
        {
            GameSetting.isNeedCus = false;
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(UIGamePlayHandle.Instance.needBuyCus.type);
            }
        }
        else if (GameSetting.isNeedTimer)
        {
            GameSetting.isNeedTimer = false;
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(UIGamePlayHandle.Instance.needBuyTimes.type);
            }
        }else if(GameSetting.isNeedBoostChance)
        {
            GameSetting.isNeedBoostChance = false;
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.OnUpdateChancePopup();
            }
        }

        if (GameSetting.isGameLose)
        {
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.gameLost.ShowGamelose();
            }
        }

        // Opens the level screen on the map through MapController and then clears the flag.
        if (GameSetting.isBuyBosster)
        {
            MapController.instance.levelScreen.SetActive(true);
            MapController.instance.levelScreen.GetComponent<LevelScreen>().Show();
            GameSetting.isBuyBosster = false;
        }
    }

    /// <summary>
    /// Leaves the popup inactive and at zero scale until the next opening.
    /// </summary>
    void HideComplete()
    {
        this.gameObject.SetActive(false);
        this.gameObject.transform.localScale = Vector3.zero;
    }
    public void ShowStarterPack()
    {
        transform.localPosition = Vector3.zero;
        // Starts flattened, then chains scale tweens on unscaled time. It grows to realScale,
        // jumps instantly to startScale1101, eases to startScale10797, then settles at realScale.
        transform.localScale = new Vector3(0f, 0.3f, 0f);
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart005).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.startScale1101, 0f).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(GameSupport.GameSupportUI.startScale10797, GameSupport.GameSupportUI.timeStart15).SetUpdate(true).OnComplete(() =>
                {
                    transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                    // When online with store prices not yet loaded, loading is started at the end
                    // of the open animation.
                    if (SkeletonIRVExample.HasInternet() && !GameSetting.isLoadIAPDone)
                    {
                        GameSetting.InitLoadAds(30);
                    }
                });
            });
        });
    }

    public void Close()
    {
        HideStarterPack();
    }

    /// <summary>
    /// Clears isShowSPO before closing, so the completion callback replays pending popups instead
    /// of loading the map.
    /// </summary>
    public void CompleteBuyStarterPack()
    {
        GameSetting.isShowSPO = false;
        HideStarterPack();
    }

    public void SetMoney(float money)
    {
        // Adds the amount to the stored total. It reads a float and falls back to an int saved
        // under the same key, with a default of 0; for example, 5 stored plus 5 gives 10.
        UserDataUtils.SetFloat("Money", PlayerPrefsX.GetFloat("Money", PlayerPrefsX.GetInt("Money", 0)) + money);
        GetTypeCustomer();
        MyFirebaseTracking.SetUserProperties("Money", "" + PlayerPrefsX.GetFloat("Money", 0));
    }

    /// <summary>
    /// Tags the player by total spent: 0 gives KM, under 10 gives PUR_ plus the amount (5 gives
    /// PUR_5), and 10 or more gives VIPC plus the amount (12 gives VIPC12). The tag is saved,
    /// copied to GameSetting.VipUser and reported as a tracking user property.
    /// </summary>
    public void GetTypeCustomer()
    {
        float money = PlayerPrefsX.GetFloat("Money", PlayerPrefsX.GetInt("Money", 0));
        if (money == 0)
        {
            UserDataUtils.SetString("VipUser", "KM");
            GameSetting.VipUser = "KM";
        }
        else if (money < 10)
        {
            UserDataUtils.SetString("VipUser", "PUR_" + money);
            GameSetting.VipUser = "PUR_" + money;
        }
        else
        {
            UserDataUtils.SetString("VipUser", "VIPC" + money);
            GameSetting.VipUser = "VIPC" + money;
        }
        MyFirebaseTracking.SetUserProperties("VipUser", PlayerPrefsX.GetString("VipUser", "KM") ?? "");
    }

    /// <summary>
    /// Opens the gameplay loading screen and starts loading the given scene;
    /// UIGamePlayHandle.Instance must exist.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }
}
