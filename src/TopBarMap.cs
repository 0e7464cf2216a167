/*
 * Drives the map screen's top bar: it shows coins, gems and hearts, opens shop tabs, settings and
 * reward-video popups, and runs the timers that refill hearts or count down an immortal-heart
 * period. OnEnable registers the static Instance and fills the labels. Outside play mode it shows
 * the temporary coin and gem totals, so that Start can animate them to the stored values.
 * updateHeart is the hub of the heart logic: it reads saved times from PlayerPrefs, grants hearts
 * earned while away, starts one of two realtime coroutines that tick each second, and calls itself
 * again after each state change. The coroutines share countdown fields and the txtTimeHeart label,
 * which is why a running one is stopped before another starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using I2.Loc;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ExternalModules.UpLTV;
using GameSupport;

public class TopBarMap : MonoBehaviour
{
    public Transform imgCoins, imgGems;
    public Text txtCoins, txtGems, txtHeart, txtTimeHeart, txtCommentHeart;
    public GameObject popupVideo, popupVideoFree;
    public Button btnBuy, btnWatchHeart;
    public static TopBarMap Instance { get; set; }
    public SettingControler _setting;
    public WarningManage _warning;
    public WatchAd _videoAds;
    public Image btnHeart, iconHeart;
    public GameObject btnAddHeart;
    public GameObject PopupHeart, ObjMoregame;
    private RectTransform rectTopBar;
    [SerializeField]
    private Sprite sprHeart, sprHeartInfinity;
    /// <summary>
    /// Handles of the refill and immortal countdowns, kept so a new run can stop the old one, since
    /// both write txtTimeHeart.
    /// </summary>
    private Coroutine _countTimeHeart, _countTimeHeartInfinity;
    [SerializeField]
    private Canvas _canvasCoins;
    [SerializeField]
    private Canvas _canvasGems;
    [SerializeField]
    private Transform btnCupCakeNav;
    private int minute;
    private int second;
    private int countMinutes;
    private int countSeconds;
    /// <summary>
    /// Seconds left until the next heart in CountDownTime; updateHeart sets it and each refill
    /// resets it.
    /// </summary>
    private int countTime;
    /// <summary>
    /// Hearts granted in one catch-up pass of updateHeart; zeroed when the bar is full.
    /// </summary>
    private int refilledHearts;
    /// <summary>
    /// Seconds left of the immortal-heart period, decremented once per realtime second.
    /// </summary>
    private int countTimeHeart;
    private bool isCountTime;
    /// <summary>
    /// Moment the current heart's wait began, as read from or written to the TimeHeartBar key.
    /// </summary>
    private DateTime _timeLog;
    private DateTime dtHeart;
    private TimeSpan _timespan;
    private int totalTime;
    private string minutesHeartInfinity;
    private string secondsHeartInfinity;
    public void ShowMorgame()
    {
        AudioManage.instance.PlayButtonClick();
        ObjMoregame.gameObject.SetActive(true);
    }
    void Awake()
    {
        rectTopBar = GetComponent<RectTransform>();
    }
    void OnEnable()
    {
        // Instance is set here and cleared in OnDisable, so callers see null while the bar is
        // inactive.
        Instance = this;
        GameSetting.clickBuyShop = false;
        if (GameConstan.GetHeart() == GameConstan.maxHeart && btnAddHeart)
        {
            btnAddHeart.SetActive(false);
        }

        // On first run the coins key is created at zero. When playing, the label shows the stored
        // value; otherwise it shows Current_Coins_Temp, the earlier total that CountEffect later
        // counts from.
        if (!PlayerPrefs.HasKey("PlayerCoins"))
        {
            UserDataUtils.SetInt("PlayerCoins", 0);
            GameSetting.PlayerCoins = 0;
            txtCoins.text = GameSetting.PlayerCoins.ToString();
        }
        else
        {
            if (GameSetting.isPlayGame)
            {
                GameSetting.PlayerCoins = PlayerPrefs.GetInt("PlayerCoins");
                txtCoins.text = GameSetting.PlayerCoins.ToString();
            }
            else
            {
                txtCoins.text = GameSetting.Current_Coins_Temp.ToString();
            }
        }

        // Same pattern for gems under the PlayerGems1 key, with an explicit Save after creating
        // it.
        if (!PlayerPrefs.HasKey("PlayerGems1"))
        {
            UserDataUtils.SetInt("PlayerGems1", 0);
            PlayerPrefs.Save();
            GameSetting.PlayerGems = 0;
            txtGems.text = GameSetting.PlayerGems.ToString();
        }
        else
        {
            if (GameSetting.isPlayGame)
            {
                GameSetting.PlayerGems = PlayerPrefs.GetInt("PlayerGems1");
                txtGems.text = GameSetting.PlayerGems.ToString();
            }
            else
            {
                txtGems.text = GameSetting.Current_Gems_Temp.ToString();
            }
        }

        txtHeart.text = GameConstan.GetHeart().ToString();
        updateHeart();

        // On iPad layouts the cupcake button is moved left by a width-based offset: at a width of
        // 2048, scale is 4 and posCenter is 1024 - (268 + 50) = 706, so x becomes -706 at y -160.
        if (GameSetting.isSceneIPAD)
        {
            float scale = Screen.width / 1024f * 2f;
            float posCenter = Screen.width / 2f - (67 * scale + 50);
            if (btnCupCakeNav)
                btnCupCakeNav.localPosition = new Vector3(-posCenter, -160, 0);
        }

    }
    void OnDisable()
    {
        Instance = null;
    }
    void Start()
    {
        // Runs only outside play mode, matching OnEnable, which then showed the temporary totals.
        if (!GameSetting.isPlayGame)
        {
            StartCoroutine(CountEffect());
        }
    }

    IEnumerator CountEffect()
    {
        // Waits half a second of unscaled time, then animates each label from its shown number to
        // the stored amount; the labels must hold plain integers or int.Parse throws.
        yield return new WaitForSecondsRealtime(0.5f);
        int currCoins = int.Parse(txtCoins.text);
        int currgems = int.Parse(txtGems.text);
        GameSupportUI.OnPlayCountEffect(currCoins, GameConstan.GetCoin(), 0.5f, txtCoins);
        GameSupportUI.OnPlayCountEffect(currgems, GameConstan.GetGem(), 0.5f, txtGems);
    }

    /// <summary>
    /// Same animation without the delay, for use after a purchase changes the totals.
    /// </summary>
    public void UpdateCoinsGemEffect()
    {
        int currCoins = int.Parse(txtCoins.text);
        int currgems = int.Parse(txtGems.text);
        GameSupportUI.OnPlayCountEffect(currCoins, GameConstan.GetCoin(), 0.5f, txtCoins);
        GameSupportUI.OnPlayCountEffect(currgems, GameConstan.GetGem(), 0.5f, txtGems);
    }
    public void ShowTopbarIAP()
    {
        // overrideSorting makes each counter sort by its own Canvas order instead of its parent's;
        // HideTopbarIAP hands sorting back.
        _canvasCoins.overrideSorting = true;
        _canvasGems.overrideSorting = true;
    }

    public void HideTopbarIAP()
    {
        _canvasCoins.overrideSorting = false;
        _canvasGems.overrideSorting = false;
    }

    public void BuyCoins()
    {
        AudioManage.instance.PlayButtonClick();
        // Without internet the no-internet UI opens instead; an existing ShopController instance
        // blocks opening a second shop.
        if (!SkeletonIRVExample.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }
        if (ShopController.Instance != null)
            return;
        // Marks that the shop was opened from here; OnEnable resets the flag to false.
        GameSetting.clickBuyShop = true;
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
        GameSetting.OnLogEvent("Click_ShowShop", 1);
    }
    /// <summary>
    /// Variant with no internet check before opening the shop.
    /// </summary>
    public void BuyCoinsUpgrade()
    {
        AudioManage.instance.PlayButtonClick();
        if (ShopController.Instance != null)
            return;
        GameSupportUI.OnGetNetworkStatus();
        // The outfits are bought in a level too, where the level's shop opens.
        if (UIMapHandle.Instance != null)
            UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
        else
            UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
    }

    public void BuyGems()
    {
        AudioManage.instance.PlayButtonClick();
        if (!SkeletonIRVExample.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }
        if (ShopController.Instance != null)
            return;
        GameSetting.clickBuyShop = true;
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        GameSetting.OnLogEvent("Click_ShowShop", 1);
    }

    public void BuyGemsOnSelect()
    {
        AudioManage.instance.PlayButtonClick();
        if (ShopController.Instance != null)
            return;
        GameSupportUI.OnGetNetworkStatus();
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        GameSetting.OnLogEvent("Click_ShowShop", 1);
    }

    public void BuyGemsUpgrade()
    {
        AudioManage.instance.PlayButtonClick();
        if (ShopController.Instance != null)
            return;
        GameSupportUI.OnGetNetworkStatus();
        // The outfits are bought in a level too, where the level's shop opens.
        if (UIMapHandle.Instance != null)
            UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        else
            UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
    }

    /// <summary>
    /// clickBuyShop is set before the open-shop guard, so it stays true even when a shop is already
    /// open.
    /// </summary>
    public void BuyBosster()
    {
        GameSetting.clickBuyShop = true;
        AudioManage.instance.PlayButtonClick();
        if (ShopController.Instance != null)
            return;
        GameSupportUI.OnGetNetworkStatus();
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.BOOST);
        GameSetting.OnLogEvent("Click_ShowShop", 1);
    }

    public void BuyBossterOnLevel()
    {
        AudioManage.instance.PlayButtonClick();
        if (ShopController.Instance != null)
            return;

        GameSupportUI.OnGetNetworkStatus();
        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.BOOST);

        GameSetting.OnLogEvent("Click_ShowShop", 1);
    }

    public void BuyHeart()
    {
        AudioManage.instance.PlayButtonClick();
        // With hearts full nothing opens; otherwise the popup and its first child panel are shown
        // along with buy and watch options.
        if (GameConstan.GetHeart() == GameConstan.maxHeart)
            return;
        else
        {
            PopupHeart.SetActive(true);
            PopupHeart.transform.GetChild(0).gameObject.SetActive(true);
            if (GameConstan.GetHeart() < GameConstan.maxHeart)
            {
                btnBuy.gameObject.SetActive(true);
                btnWatchHeart.gameObject.SetActive(true);
                txtCommentHeart.text = LocalizationManager.GetTranslation("PopupHeart2");
            }
            else
            {
                btnBuy.gameObject.SetActive(false);
                btnWatchHeart.gameObject.SetActive(false);
                txtCommentHeart.text = "You have a full set lives. It's time to play!";
            }
        }
    }

    public void BuyHeartForGems()
    {
        AudioManage.instance.PlayButtonClick();
        // A heart costs 5 gems. Current_Gems_Temp keeps the count from before the purchase and the
        // gem label animates to the new total. The popup scales to GameSupportUI.endScale, then is
        // hidden and reset to scale one so the next open starts at full size. With fewer than 5
        // gems the gem shop opens instead.
        if (GameConstan.GetGem() >= 5)
        {
            GameSetting.Current_Gems_Temp = GameConstan.GetGem();
            GameConstan.AddGem((-5));
            UpdateCoinsGemEffect();
            GameConstan.AddHeart();
            Instance.PlusHeart();
            PopupHeart.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
            {
                PopupHeart.SetActive(false);
                PopupHeart.transform.localScale = Vector3.one;
                PopupHeart.transform.GetChild(0).gameObject.SetActive(false);
            });
        }
        else
            BuyGemsOnSelect();
    }

    public void ShowVideoAds()
    {
        // The RewardVideoRandom key is removed on every tap, before the watch-limit check. Past
        // MaxWatchAds nothing happens, not even the click sound; a successful reward (b true)
        // opens popupVideo.
        PlayerPrefs.DeleteKey("RewardVideoRandom");
        if (GameSetting.WatchAds <= GameSetting.MaxWatchAds)
        {
            AudioManage.instance.PlayButtonClick();
            if (this.gameObject)
            {
                if (SkeletonIRVExample.HasInternet())
                {
                    Singleton<UpLtvController>.Instance.showRewardVideo((bool b) =>
                    {
                        if (b)
                        {
                            ShowPopupVideo();
                        }
                    }, "TopBarMap");
                }
                else
                    UIMapHandle.Instance.OnInitUINoInternet();
            }
        }
    }
    public void ShowSetting()
    {
        AudioManage.instance.PlayButtonClick();
        // Returns early when settings are already active, so ShowSetting is not run twice.
        if (_setting.gameObject.activeSelf)
            return;
        _setting.gameObject.SetActive(true);
        _setting.ShowSetting();
    }
    public void ShowPopupVideo()
    {
        if (popupVideo)
        {
            popupVideo.SetActive(true);
        }
    }
    public void ShowPopupFree()
    {
        popupVideoFree.SetActive(true);
    }
    public void PlusHeart()
    {
        // Called after a heart is added; at maxHeart it deletes the saved refill start, so the
        // next drop below full makes updateHeart begin a fresh wait.
        int currHeart = GameConstan.GetHeart();
        txtHeart.text = currHeart.ToString();
        if (currHeart >= GameConstan.maxHeart)
        {
            UserDataUtils.DeleteKey("TimeHeartBar");
            UserDataUtils.DeleteKey("heartTem");
            txtTimeHeart.text = "5/5";
            refilledHearts = 0;
            btnAddHeart.SetActive(false);
        }
    }

    public void TimeImmortalHeart()
    {
        // Stops the immortal countdown and re-runs updateHeart. The handle is not nulled, so a
        // later immortal pass goes through updateHeart's stop-and-restart branch.
        if (_countTimeHeartInfinity != null)
            StopCoroutine(_countTimeHeartInfinity);
        updateHeart();
    }

    public void updateHeart()
    {
        // ImmortalHeart holds the period's start time. Common.SpinRewardPack8 is the period's
        // length in minutes, since it is multiplied by 60 and compared with elapsed seconds. An
        // elapsed time past that length, or one not above zero, ends the period: the key is
        // deleted and the normal heart path runs.
        if (GameSetting.CheckImmortalHeart())
        {
            iconHeart.sprite = sprHeartInfinity;
            dtHeart = DateTime.Parse(PlayerPrefs.GetString("ImmortalHeart"));
            _timespan = DateTime.Now - dtHeart;
            if (_timespan.TotalSeconds >= Common.SpinRewardPack8 * 60 || _timespan.TotalSeconds <= 0)
            {
                btnHeart.raycastTarget = true;
                UserDataUtils.DeleteKey("ImmortalHeart");
                TimeImmortalHeart();
                return;
            }
            if (_timespan.TotalSeconds > 0)
            {
                btnHeart.raycastTarget = false;
                if (_countTimeHeart != null)
                    StopCoroutine(_countTimeHeart);
                // Remaining seconds; for example, a length of 30 minutes and 200 s elapsed give
                // 1800 - 200 = 1600.
                countTimeHeart = (Common.SpinRewardPack8 * 60) - (int)_timespan.TotalSeconds;
                // A countdown already running is stopped and nulled, and the recursion then
                // reaches the start branch, so one fresh coroutine replaces it with the new
                // countTimeHeart.
                if (_countTimeHeartInfinity == null)
                {
                    _countTimeHeartInfinity = StartCoroutine(CountTimeHeartInfinity());
                    return;
                }
                else
                {
                    StopCoroutine(_countTimeHeartInfinity);
                    _countTimeHeartInfinity = null;
                    updateHeart();
                    return;
                }
            }
        }
        else
        {
            if (iconHeart)
                iconHeart.sprite = sprHeart;
            int currHeart = GameConstan.GetHeart();
            txtHeart.text = currHeart.ToString();
            // Full bar: any immortal countdown is stopped and the saved refill keys are cleared.
            if (currHeart == GameConstan.maxHeart)
            {
                if (_countTimeHeartInfinity != null)
                    StopCoroutine(_countTimeHeartInfinity);
                UserDataUtils.DeleteKey("TimeHeartBar");
                UserDataUtils.DeleteKey("heartTem");
                txtTimeHeart.text = "5/5";
                refilledHearts = 0;
            }
            else
            {
                // Below full, the add button shows and catch-up begins from the saved start time.
                btnAddHeart.SetActive(true);
                btnHeart.raycastTarget = true;
                try
                {
                    // A missing or unreadable saved time throws here; the fallback then saves the
                    // current time.
                    _timeLog = DateTime.Parse(PlayerPrefs.GetString("TimeHeartBar"));
                }
                catch (Exception)
                {
                    _timeLog = DateTime.Now;
                    UserDataUtils.SetString("TimeHeartBar", _timeLog.ToString());
                }

                // Catch-up example with a 600 s refill time, 2 of 5 hearts and 1500 s elapsed:
                // 1500 is not above 3 × 600, so the else path grants 1500 / 600 = 2 hearts, moves
                // the saved start forward 1200 s and recurses. The next pass sees 300 s elapsed
                // and starts CountDownTime with 300 s left.
                _timespan = DateTime.Now - _timeLog;
                totalTime = (int)_timespan.TotalSeconds;
                // Enough time to fill every missing heart, or a saved time in the future, fills
                // the bar at once. The saved start moves forward by the time those hearts took,
                // and the recursion then takes the full branch.
                if (totalTime > (GameConstan.maxHeart - GameConstan.GetHeart()) * GameConstan.timeCoutHeart || _timespan.TotalSeconds < 0)
                {
                    DateTime heartTime = _timeLog.AddSeconds(GameConstan.timeCoutHeart * (GameConstan.maxHeart - GameConstan.GetHeart()));
                    UserDataUtils.SetString("TimeHeartBar", heartTime.ToString());
                    GameConstan.AddHeart(GameConstan.maxHeart - GameConstan.GetHeart());
                    updateHeart();
                }
                else
                {
                    if (totalTime < GameConstan.timeCoutHeart)
                    {
                        // Less than one refill interval has passed, so only the countdown runs; an
                        // earlier countdown is stopped first since both would tick countTime.
                        countTime = GameConstan.timeCoutHeart - totalTime;
                        if (_countTimeHeart != null)
                            StopCoroutine(_countTimeHeart);
                        _countTimeHeart = StartCoroutine(CountDownTime());
                    }
                    else
                    {
                        refilledHearts = totalTime / GameConstan.timeCoutHeart;
                        DateTime heartTime = _timeLog.AddSeconds(GameConstan.timeCoutHeart * refilledHearts);
                        UserDataUtils.SetString("TimeHeartBar", heartTime.ToString());
                        GameConstan.AddHeart(refilledHearts);
                        updateHeart();
                    }
                }
            }
        }
    }

    private IEnumerator CountTimeHeartInfinity()
    {
        while (true)
        {
            // Each tick decrements first, so 1600 seconds left shows 26:39 after the first second;
            // the heart count label stays hidden while the timer shows.
            if (countTimeHeart > 0)
            {
                --countTimeHeart;
                minutesHeartInfinity = (countTimeHeart / 60).ToString("00");
                secondsHeartInfinity = (countTimeHeart % 60).ToString("00");
                txtTimeHeart.text = minutesHeartInfinity + ":" + secondsHeartInfinity;
                txtHeart.gameObject.SetActive(false);
            }
            else
            {
                // At zero the coroutine stops itself, which takes effect at its next yield. It
                // restores the heart label and deletes ImmortalHeart, then re-runs updateHeart.
                if (_countTimeHeartInfinity != null)
                    StopCoroutine(_countTimeHeartInfinity);
                txtHeart.gameObject.SetActive(true);
                btnHeart.raycastTarget = true;
                UserDataUtils.DeleteKey("ImmortalHeart");
                updateHeart();
            }
            yield return new WaitForSecondsRealtime(1f);
        }
    }
    private IEnumerator CountDownTime()
    {
        while (true)
        {
            // While hearts are below maxHeart, reaching zero grants a heart and restarts the
            // interval one second in, because this tick already counts.
            if (GameConstan.GetHeart() < GameConstan.maxHeart)
            {
                if (countTime > 0)
                {
                    --countTime;
                }
                else
                {
                    // Advances _timeLog by 1800 and saves it, so the saved time stays in step with
                    // the label after several refills.
                    _timeLog = _timeLog.AddSeconds(GameConstan.timeCoutHeart);
                    UserDataUtils.SetString("TimeHeartBar", _timeLog.ToString());
                    GameConstan.AddHeart();
                    txtHeart.text = GameConstan.GetHeart().ToString();
                    countTime = GameConstan.timeCoutHeart;
                    --countTime;
                }
                // For example, a countTime of 125 displays 02:05.
                string minutes = (countTime / 60).ToString("00");
                string seconds = (countTime % 60).ToString("00");
                txtTimeHeart.text = minutes + ":" + seconds;
                // Reaching full deletes the saved start, disables the heart button, shows Full and
                // stops this coroutine.
                if (GameConstan.GetHeart() == GameConstan.maxHeart)
                {
                    UserDataUtils.DeleteKey("TimeHeartBar");
                    btnAddHeart.SetActive(false);
                    btnHeart.raycastTarget = false;
                    txtTimeHeart.text = "Full";
                    if (_countTimeHeart != null)
                        StopCoroutine(_countTimeHeart);
                }
            }
            else
            {
                // If hearts are already full when a tick runs, the counter is zeroed and the loop
                // keeps waiting.
                countTime = 0;
                isCountTime = false;
                CancelInvoke();
            }
            yield return new WaitForSecondsRealtime(1f);
        }
    }

    public void HideTopBar()
    {
        // Slides the bar to local y 570 over 0.2 s; ShowTopBar slides it back to 360.
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0f, 570f, 0f), "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }

    public void ShowTopBar()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash("position", new Vector3(0f, 360f, 0f), "islocal", true, "time", 0.2f, "easetype", iTween.EaseType.linear));
    }

    public void updateCoinGem()
    {
        // Negative totals display as 0.
        if (GameConstan.GetCoin() >= 0)
            txtCoins.text = GameConstan.GetCoin().ToString();
        else
            txtCoins.text = "0";

        if (GameConstan.GetGem() >= 0)
            txtGems.text = GameConstan.GetGem().ToString();
        else
            txtGems.text = "0";
    }


    public static double StringToDouble(string target)
    {
        // Null or empty text reads as 0; other text goes to double.Parse, which throws on
        // non-numeric input.
        if (string.IsNullOrEmpty(target))
        {
            return 0;
        }
        return double.Parse(target);
    }

    private static string DoubleToString(double target)
    {
        // The R format writes enough digits for the string to parse back to the same double.
        return target.ToString("R");
    }
    //Getting a double from PlayerPrefs
    public static double GetDouble(string key)
    {
        return GetDouble(key, 0.0);
    }

    public static double GetDouble(string key, double defaultValue)
    {
        // The default is turned into a string so that a missing key passes through the same parse.
        string defaultStringValue = DoubleToString(defaultValue);
        return StringToDouble(PlayerPrefs.GetString(key, defaultStringValue));
    }

    public static void SetDouble(string key, double value)
    {
        UserDataUtils.SetString(key, DoubleToString(value));
    }

    public static void DeleTeFileSave(string key)
    {
        UserDataUtils.DeleteKey(key);
    }

    #region Utils

    private void DisableButton(Button button)
    {
        // GetComponent<Image>() finds the Image on the button's own GameObject, so this hides the
        // whole button and disables its Button component; EnableButton reverses both.
        button.GetComponent<Image>().gameObject.SetActive(false);
        button.enabled = false;
    }

    private void EnableButton(Button button)
    {
        button.GetComponent<Image>().gameObject.SetActive(true);
        button.enabled = true;
    }


    #endregion
}
