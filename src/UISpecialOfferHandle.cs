/*
 * Runs a special-offer purchase popup that mirrors the starter-pack popup, with its own product
 * IDs, deadline key COUNT_DOWN_TIMER_SPECIAL_OFFER and coin and gem rewards. OnEnable animates it
 * in, and Start loads or creates the 75-hour deadline. Once IAP loading is flagged done, Update
 * switches each frame between the sale view (countdown and discount) and the regular view,
 * rebinding the buy button each time. HideSO tweens the popup out and, inside a level, then loads
 * the map or replays pending popups. Helpers credit the offer's rewards and record spending.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class UISpecialOfferHandle : MonoBehaviour
{
    /// <summary>
    /// Background that is shrunk to 90% in the iPad scene.
    /// </summary>
    [SerializeField]
    private Transform imgBG;
    private string _Currency;
    public Text txtSaleCode;
    public Text startPackPrice;
    public Text coinReward;
    public Text gemReward;
    public Image imgBlack;
    public Button btnBuy;
    public GameObject countDown;
    public Text txtTimer;
    public Text txtSale;
    private System.DateTime timeCount;
    private System.TimeSpan timeSpan;
    /// <summary>
    /// Set once the discount text is computed; OnEnable resets it so each opening recomputes it
    /// once.
    /// </summary>
    private bool CheckSalecode;
    /// <summary>
    /// Static access to the open popup; set in OnEnable and cleared in OnDisable.
    /// </summary>
    public static UISpecialOfferHandle Instance { get; set; }

    void OnEnable()
    {
        Instance = this;
        CheckSalecode = false;
        AudioManage.instance.PlayIapSound();
        // The iPad scene gets a 0.9 background scale; other scenes instead get the popup at 1.1
        // times in ShowSO.
        if (GameSetting.isSceneIPAD)
        {
            imgBG.localScale = Vector3.one * 0.9f;
        }
        if (UIGamePlayHandle.Instance)
        {
            GameSetting.StopAllAudio();
        }
        ShowSO();
    }
    void OnDisable()
    {
        Instance = null;
    }
    /// <summary>
    /// Deadline and reward labels are loaded once here, not on each enable; price labels come only
    /// from the per-frame sale check.
    /// </summary>
    void Start()
    {
        RefreshData();
    }
    public void RefreshData()
    {
        // Deadline text survives restarts; a fresh 75-hour window starts only when nothing is
        // saved under the key.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER_SPECIAL_OFFER"))
        {
            timeCount = System.DateTime.Parse(PlayerPrefs.GetString("COUNT_DOWN_TIMER_SPECIAL_OFFER"));
        }
        else
        {
            timeCount = System.DateTime.Now.AddHours(75);
            UserDataUtils.SetString("COUNT_DOWN_TIMER_SPECIAL_OFFER", timeCount.ToString());
        }
        coinReward.text = GameSetting.CoinSpecialOffer.ToString();
        gemReward.text = GameSetting.GemSpecialOffer.ToString();

    }
    public void SetSaleCode()
    {
        // Only the first per-frame call after enabling computes the text.
        if (CheckSalecode)
            return;
        int mainCost = GameSetting.getIAPPriceInt("com.belronex.tastykitchen.special");
        int saleCost = GameSetting.getIAPPriceInt("com.belronex.tastykitchen.specialsale");
        // Same rounding as the starter pack. Full 4 and sale 1 give exactly "75% Off". Full 7 and
        // sale 5 give 71.43, truncated to 71, so 29, which rounds up to "30% Off".
        int sale = 100 - (int)((float)saleCost / mainCost * 100);
        if (sale % 5 != 0)
        {
            sale = sale / 5 * 5 + 5;
        }
        txtSale.text = sale + "% Off";
        CheckSalecode = true;
    }
    void Update()
    {
        // Does nothing until store prices are loaded, then runs every frame.
        if (GameSetting.isLoadIAPDone)
        {
            OnCountDownOffer();
        }
    }
    void OnCountDownOffer()
    {
        timeSpan = timeCount - System.DateTime.Now;
        if (timeSpan.TotalSeconds > 0)
        {
            OnShowSales();
            // Days are folded into hours, so 1 day, 3 h, 0 min, 7 s shows 27:00:07.
            int hours = timeSpan.Days * 24;
            txtTimer.text = (timeSpan.Hours + hours).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
        }
        else
        {
            OnHideSales();
        }
    }
    void OnShowSales()
    {
        SetSaleCode();
        // The price label sits at y 25 while on sale and at y 10 otherwise.
        startPackPrice.transform.localPosition = new Vector3(0f, 25f, 0f);
        if (IAPControler.m_StoreController != null)
        {
            startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.specialsale");
            txtSaleCode.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.special");
        }
        txtSaleCode.gameObject.SetActive(true);
        countDown.SetActive(true);
        // Clearing first keeps a single handler although this runs every frame.
        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPSales);
    }

    void OnHideSales()
    {
        // Only the price label is refreshed here; txtSaleCode keeps its last text but is hidden.
        startPackPrice.transform.localPosition = new Vector3(0f, 10f, 0f);
        if (IAPControler.m_StoreController != null)
        {
            startPackPrice.text = GameSetting.getIAPPriceText("com.belronex.tastykitchen.special");
        }
        txtSaleCode.gameObject.SetActive(false);
        countDown.SetActive(false);

        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPs);
    }

    //Buy pack
    public void buyIAPs()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.tastykitchen.special");
    }

    //Buy Sale pack
    public void buyIAPSales()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.tastykitchen.specialsale");
    }
    /// <summary>
    /// Credits the offer rewards by reading current totals from PlayerPrefs, where missing keys
    /// count as 0, and saving the sums through UserDataUtils.
    /// </summary>
    public void addCoinGem()
    {
        UserDataUtils.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins") + GameSetting.CoinSpecialOffer);
        UserDataUtils.SetInt("PlayerGems1", PlayerPrefs.GetInt("PlayerGems1") + GameSetting.GemSpecialOffer);
    }
    /// <summary>
    /// Always restores the time scale. Instance is cleared later by OnDisable when HideComplete
    /// deactivates the object. On the map nothing runs after closing.
    /// </summary>
    public void HideSO()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        Time.timeScale = 1f;
        // Unscaled-time tween, so closing still animates while the game is paused.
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
        });
    }

    /// <summary>
    /// Same replay order as the starter pack's: boost info, then one need popup, then the lose
    /// screen, then the map level screen.
    /// </summary>
    void checkShowPopUp()
    {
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
        }
        else if (GameSetting.isNeedBoostChance)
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

        if (GameSetting.isBuyBosster)
        {
            MapController.instance.levelScreen.SetActive(true);
            MapController.instance.levelScreen.GetComponent<LevelScreen>().Show();
            GameSetting.isBuyBosster = false;
        }
    }

    /// <summary>
    /// Leaves the popup inactive and at zero scale.
    /// </summary>
    void HideComplete()
    {
        this.gameObject.SetActive(false);
        this.gameObject.transform.localScale = Vector3.zero;
    }
    public void ShowSO()
    {
        // Starts 40 units below centre at zero scale. Ease.OutBack overshoots while growing to
        // startScale, then the popup settles at realScale, and only then does the overlay fade in.
        transform.localPosition = new Vector3(0, -40f, 0);
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        if (GameSetting.isSceneIPAD)
        {
            transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                // Starts loading when online with store prices not yet loaded.
                if (SkeletonIRVExample.HasInternet() && !GameSetting.isLoadIAPDone)
                {
                    GameSetting.InitLoadAds(30);
                }
            });
        }
        else
        {
            // Outside the iPad scene, both target scales are enlarged by 1.1.
            transform.DOScale(GameSupport.GameSupportUI.startScale *1.1f, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                transform.DOScale(GameSupport.GameSupportUI.realScale*1.1f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                if (SkeletonIRVExample.HasInternet() && !GameSetting.isLoadIAPDone)
                {
                    GameSetting.InitLoadAds(30);
                }
            });
        }
    }

    public void Close()
    {
        HideSO();
    }

    public void CompleteBuyStarterPack()
    {
        // Clearing isShowSPO makes the close callback replay pending popups rather than load the
        // map.
        GameSetting.isShowSPO = false;
        HideSO();
    }

    public void SetMoney(float money)
    {
        // Adds to the stored total, falling back to an int under the same key, default 0, then
        // re-tags the player and reports the new total.
        UserDataUtils.SetFloat("Money", PlayerPrefsX.GetFloat("Money", PlayerPrefsX.GetInt("Money", 0)) + money);
        GetTypeCustomer();
        MyFirebaseTracking.SetUserProperties("Money", "" + PlayerPrefsX.GetFloat("Money", 0));
    }

    public void GetTypeCustomer()
    {
        // Reads the total as a float only, default 0. Then 0 gives KM, below 10 gives PUR_ plus
        // the amount, and anything else gives VIPC plus the amount.
        float money = PlayerPrefsX.GetFloat("Money", 0);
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

    private void Loading(int timeAnimation, int nextScene)
    {
        // Needs UIGamePlayHandle.Instance; shows its loading screen and starts loading nextScene.
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }
}
