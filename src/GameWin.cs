/*
 * Runs the level-complete popup. When enabled, it grades the finished level into one to three
 * stars and records unlock progress, stars and gem-box eligibility in player preferences. After a
 * delay that depends on the star count, it plays a chain of count-up tweens for gems, coins and
 * combo, crediting each amount as its tween finishes. The chain ends by showing the continue
 * button and, when allowed, a watch button whose rewarded video doubles the coins. Pressing
 * continue hides the popup, stores per-restaurant earnings and runs a chain of checks that ends in
 * a rate prompt, a pack offer, or the loading screen with a possible interstitial. Most state is
 * shared with other screens through static GameSetting fields and PlayerPrefs keys.
 */
using DG.Tweening;
using ExternalModules.UpLTV;
using Mono.Data.Sqlite;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameWin : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it points at the popup most recently enabled and stays null until
    /// the first showing.
    /// </summary>
    public static GameWin Instance { get; private set; }

    /// <summary>
    /// Dimming overlay behind the popup; ShowGamewin fades it in and HideGamewin switches it off at
    /// once instead of fading it.
    /// </summary>
    [SerializeField] private Image imgBlack;

    [SerializeField] private Text txtGems;
    [SerializeField] private Text txtTotal;
    [SerializeField] private Text txtCombo;
    [SerializeField] private Text txtLevel;
    [SerializeField] private Text txtDoubleCoin;

    public GameObject btnContinue;
    public GameObject btnWatch;

    int i;
    /// <summary>
    /// Grade from 1 to 3, recomputed on each OnEnable; a level type matching no case in the grading
    /// switch leaves the value from the previous showing (0 before any).
    /// </summary>
    int star;
    int score;
    int numberScore;

    int tip, total;

    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    private string path = "";
    int CountClick;

    public ControlStar starEffect;

    private int CurrentCoins_Temp;

    public Sprite luckyBoxOn;
    public Sprite luckyBoxOff;
    /// <summary>
    /// Set in OnEnable when a three-star result beats the stored star count for this level; while
    /// true, Bonus3Star is kept so the gem tween credits it.
    /// </summary>
    private bool checkOpenBox;
    private bool checkShowTus;

    public GameObject popupRewardVideo;

    private void HideComplete()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses unscaled time (SetUpdate(true)) so the close tween still runs while Time.timeScale is
    /// 0; the object is deactivated only after the scale reaches endScale.
    /// </summary>
    public void HideGamewin()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Starts from zero scale, overshoots to startScale with OutBack, then settles to realScale;
    /// the overlay fade starts only after the first scale step ends.
    /// </summary>
    public void ShowGamewin()
    {
        AudioManage.instance.PlaySoundSlide();
        transform.localPosition = new Vector2(0.0f, 20.0f);
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void set_activeBtn()
    {
    }

    /// <summary>
    /// Runs on every activation of the popup, so every counter bumped here (_showRate, _showSP,
    /// _NumberWinAds) grows once per win and is later tested by modulo in checkShowPopUp and
    /// OnShowSBR.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;

        GameSetting.isShowChane = false;

        txtLevel.text = "LEVEL " + GameSetting.Num_Levels;

        // Clock objects are disabled before the win sound below starts.
        StopSoundClock();

        CurrentCoins_Temp = 0;
        GameSetting._showRate++;
        isReward = false;

        GameSetting._showSP++;

        // GetInt returns 0 for a missing key, so the first win stores 1.
        int win = PlayerPrefs.GetInt("_NumberWinAds");
        win++;
        PlayerPrefs.SetInt("_NumberWinAds", win);

        GameSetting.isShowCustomerAds = true;

        // The counter compared with the thresholds depends on the level type. Example with STAR2 =
        // 100 and STAR3 = 200: 99 gives 1 star, 150 gives 2, and 200 or more gives 3.
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                if (GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Likes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Likes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Dishes < GameSetting.STAR2)
                {
                    star = 1;
                }
                else if (GameSetting.Current_Dishes >= GameSetting.STAR3)
                {
                    star = 3;
                }
                else
                {
                    star = 2;
                }
                break;
        }

        CurrentCoins_Temp = GameSetting.Current_Coins;

        #region Mở khóa level mới

        // Index of the level after the one just won; the highest unlocked level is kept per
        // restaurant under Levels_<restaurant>, defaulting to 1.
        int tmpLevel = GameSetting.Num_Levels + 1;

        // Box eligibility needs three stars plus either no stored star record for this level or a
        // stored value below 3.
        if (star == 3)
        {
            if (!PlayerPrefs.HasKey("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels))
            {
                checkOpenBox = true;
            }
            else if (PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, 1) < star)
            {
                checkOpenBox = true;
            }
        }

        // Only winning the highest unlocked level takes this branch. The new value is capped at
        // 40, so winning level 40 stores 40 rather than 41. The star record is written only if it
        // is not lower than the stored one, and LstStar is zero-based, so level 1 fills slot 0.
        if (tmpLevel > PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 1))
        {
            if (tmpLevel > 40)
            {
                tmpLevel = 40;
            }
            UserDataUtils.SetInt("Levels_" + GameSetting.IDRestaurant, tmpLevel);
            if (star >= PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, 1))
            {
                UserDataUtils.SetInt("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, star);
                GameSetting.LstStar[GameSetting.Num_Levels - 1] = star;
            }
            PlayerPrefsX.SetBool("openNewLevel", true);
            PlayerPrefs.Save();
        }
        else
        {
            // Replaying an already unlocked level saves stars only when the grade exceeds
            // GameSetting.STAR and is not below the stored record.
            if (star > GameSetting.STAR)
            {
                if (star >= PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, 1))
                {
                    UserDataUtils.SetInt("numberStar_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, star);
                    GameSetting.LstStar[GameSetting.Num_Levels - 1] = star;
                }
            }
        }

        #endregion

        // The high-score key contains only the level number, so the same level in different
        // restaurants shares one entry.
        if (score > PlayerPrefsX.GetInt("highScoreLevel" + GameSetting.Num_Levels, 0))
        {
            UserDataUtils.SetInt("highScoreLevel" + GameSetting.Num_Levels, score);
        }
        SoundGameWin();

        starEffect.numberStar = star;

        // A higher grade waits longer before the count-up starts: 0.25 s, 0.5 s or 0.75 s.
        // Bonus3Star is zeroed in every case except an improved three-star result, so the gem
        // tween usually counts to +0.
        if (star == 1)
        {
            GameSetting.Bonus3Star = 0;
            OnStarEffectGameWin(0.25f);
        }
        else if (star == 2)
        {
            GameSetting.Bonus3Star = 0;
            OnStarEffectGameWin(0.5f);
        }
        else if (star == 3)
        {
            if (!checkOpenBox)
            {
                GameSetting.Bonus3Star = 0;
            }
            OnStarEffectGameWin(0.75f);
        }

    }

    /// <summary>
    /// The star overlay lives on the GamePlay singleton for restaurant 2 and on GameManage for
    /// restaurants 1, 3 and 4; other ids leave it untouched.
    /// </summary>
    private void OnHideStarWin()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                Singleton<GamePlay>.Instance.starWin.SetActive(false);
                break;
            case 1:
            case 3:
            case 4:
                Singleton<GameManage>.Instance.starWin.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Restaurant 1 skips the upgrade screen below level 5, matching the same level test in
    /// OnShowUpgrade.
    /// </summary>
    private void OnInitUpgrade()
    {
        if (GameSetting.Num_Levels < 5 && GameSetting.IDRestaurant == 1)
            return;

        switch (GameSetting.IDRestaurant)
        {
            case 1:
                UIGamePlayHandle.Instance.onShowUpgradeBBQ();
                break;

            case 2:
                UIGamePlayHandle.Instance.onShowUpgradeBurger();
                break;

            case 3:
                UIGamePlayHandle.Instance.onShowUpgradeSeafood();
                break;

            case 4:
                UIGamePlayHandle.Instance.onShowUpgradeSteakhouse();
                break;
        }
    }

    /// <summary>
    /// Start runs once per object lifetime after the first OnEnable, so the level-complete event is
    /// logged with the first showing's star grade, and the double-coin text is not refreshed on
    /// later showings or after WatchVideo lowers the count.
    /// </summary>
    private void Start()
    {
        txtDoubleCoin.text = GameSetting._countDoubleCoin.ToString();
        MyFirebaseTracking.LevelComplete(new Dictionary<string, object>()
        {
            { "level_type", GameSetting.Type_Level },
            { "star_win", star }
        });
    }

    private int idDelayCall;

    /// <summary>
    /// Cancels the pending delayed call so beginAnimationWin cannot fire on a destroyed popup.
    /// </summary>
    private void OnDestroy()
    {
        LeanTween.cancel(idDelayCall);
    }

    /// <summary>
    /// Hiding the popup before the star delay ends drops the queued animation, so no rewards from
    /// the tween chain are credited for that showing.
    /// </summary>
    private void OnDisable()
    {
        LeanTween.cancel(idDelayCall);
    }

    #region AnimationGameWin

    /// <summary>
    /// The id is kept so OnDisable and OnDestroy can cancel this call.
    /// </summary>
    private void OnStarEffectGameWin(float timeDelay)
    {
        idDelayCall = LeanTween.delayedCall(timeDelay, beginAnimationWin).id;
    }

    /// <summary>
    /// First link of the reward chain gem → coins → combo → onCompletedAnim3. Each link is a 0.5 s
    /// unscaled tween that credits its currency only in OnComplete and then starts the next link.
    /// </summary>
    private void PlayTextGem()
    {
        txtGems.text = "";

        int shownCount = 0;
        // Counts a local variable from 0 up to Bonus3Star and rewrites the label with a leading
        // plus on every update.
        DOTween.To(() => shownCount, x => shownCount = x, GameSetting.Bonus3Star, 0.5f).SetUpdate(true).OnUpdate(() =>
        {
            txtGems.text = "+" + shownCount.ToString();
        }).OnComplete(() =>
        {
            GameConstan.AddGem(GameSetting.Bonus3Star, true);
            PlayTextCoins();
        });
    }

    private void PlayTextCoins()
    {
        txtTotal.text = "";

        int shownCount = 0;
        DOTween.To(() => shownCount, x => shownCount = x, GameSetting.Current_Coins, 0.5f).SetUpdate(true).OnUpdate(() =>
        {
            txtTotal.text = "+" + shownCount.ToString();
        }).OnComplete(() =>
        {
            GameConstan.AddCoin(GameSetting.Current_Coins, true);
            PlayTextCombo();
        });


    }

    /// <summary>
    /// Continues from the number already shown to twice the level coins. It adds Current_Coins once
    /// more, so together with PlayTextCoins the player receives double. Example: 50 coins shows
    /// +50, tweens to +100 and credits another 50. The label must hold a number that int.Parse
    /// accepts.
    /// </summary>
    public void PlayTextDoubleCoins()
    {
        int shownCount = int.Parse(txtTotal.text);
        DOTween.To(() => shownCount, x => shownCount = x, GameSetting.Current_Coins * 2, 0.5f).SetUpdate(true).OnUpdate(() =>
        {
            txtTotal.text = "+" + shownCount.ToString();
        }).OnComplete(() =>
        {
            GameConstan.AddCoin(GameSetting.Current_Coins, true);
            // isReward is already true after a successful video, so this call leaves the watch
            // button hidden and shows only continue.
            ShowLuckyBox();
        });
    }

    private void PlayTextCombo()
    {
        txtCombo.text = "";

        int shownCount = 0;
        DOTween.To(() => shownCount, x => shownCount = x, GameSetting.Coins_Combo, 0.5f).SetUpdate(true).OnUpdate(() =>
        {
            txtCombo.text = "+" + shownCount.ToString();
        }).OnComplete(() =>
        {
            onCompletedAnim3();
        });
    }

    /// <summary>
    /// The three chained tweens take about 1.5 s, so the congratulation sound queued at 1.1 s
    /// normally plays before onCompletedAnim3 cancels pending invokes.
    /// </summary>
    private void beginAnimationWin()
    {
        PlayTextGem();
        Invoke("OnPlaySound", 1.1f);
    }

    private void onCompletedAnim3()
    {
        // CancelInvoke clears every pending Invoke on this component, including OnPlaySound if it
        // has not fired yet.
        CancelInvoke();

        // Milestone gems are paid once per restaurant and level, guarded by the GetGems_ key: 1
        // gem at levels 10 to 30 in steps of 5, 2 at level 35, 3 at level 40.
        switch (GameSetting.Num_Levels)
        {
            case 10:
            case 15:
            case 20:
            case 25:
            case 30:

                if (!PlayerPrefs.HasKey("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(1, true);
                    UserDataUtils.SetString("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, "Ok");
                }
                break;

            case 35:
                if (!PlayerPrefs.HasKey("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(2, true);
                    UserDataUtils.SetString("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, "Ok");
                }
                break;

            case 40:
                if (!PlayerPrefs.HasKey("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels))
                {
                    GameConstan.AddGem(3, true);
                    UserDataUtils.SetString("GetGems_" + GameSetting.IDRestaurant + "_" + GameSetting.Num_Levels, "Ok");
                }
                break;
        }

        ShowLuckyBox();
    }

    private void OnPlaySound()
    {
        AudioManage.instance.PlayCongrat();
    }
    #endregion

    /// <summary>
    /// A new AudioSource component is added on each showing; any grade other than 1 or 2 plays the
    /// gamewin_3 clip.
    /// </summary>
    private void SoundGameWin()
    {
        AudioSource audio;
        audio = gameObject.AddComponent<AudioSource>();
        if (star == 1)
        {
            audio.clip = Resources.Load<AudioClip>("Music/gamewin_1");
        }
        else if (star == 2)
        {
            audio.clip = Resources.Load<AudioClip>("Music/gamewin_2");
        }
        else
        {
            audio.clip = Resources.Load<AudioClip>("Music/gamewin_3");
        }
        audio.loop = false;
        audio.Play();
    }

    /// <summary>
    /// Adds to the running totals stored per restaurant and mirrors them into the matching
    /// res&lt;N&gt; fields. Example: stored 300 coins plus 50 writes 350. Restaurant ids outside 1
    /// to 4 store nothing.
    /// </summary>
    public void SaveCoinGem(int Coint, int Gem)
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GameSetting.res1_earcoin = PlayerPrefs.GetInt("earcoin_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res1_earcoin += Coint;
                PlayerPrefs.SetInt("earcoin_res" + GameSetting.IDRestaurant, GameSetting.res1_earcoin);
                GameSetting.res1_eargem = PlayerPrefs.GetInt("eargem_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res1_eargem += Gem;
                PlayerPrefs.SetInt("eargem_res" + GameSetting.IDRestaurant, GameSetting.res1_eargem);
                break;
            case 2:
                GameSetting.res2_earcoin = PlayerPrefs.GetInt("earcoin_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res2_earcoin += Coint;
                PlayerPrefs.SetInt("earcoin_res" + GameSetting.IDRestaurant, GameSetting.res2_earcoin);
                GameSetting.res2_eargem = PlayerPrefs.GetInt("eargem_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res2_eargem += Gem;
                PlayerPrefs.SetInt("eargem_res" + GameSetting.IDRestaurant, GameSetting.res2_eargem);
                break;
            case 3:
                GameSetting.res3_earcoin = PlayerPrefs.GetInt("earcoin_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res3_earcoin += Coint;
                PlayerPrefs.SetInt("earcoin_res" + GameSetting.IDRestaurant, GameSetting.res3_earcoin);
                GameSetting.res3_eargem = PlayerPrefs.GetInt("eargem_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res3_eargem += Gem;
                PlayerPrefs.SetInt("eargem_res" + GameSetting.IDRestaurant, GameSetting.res3_eargem);
                break;
            case 4:
                GameSetting.res4_earcoin = PlayerPrefs.GetInt("earcoin_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res4_earcoin += Coint;
                PlayerPrefs.SetInt("earcoin_res" + GameSetting.IDRestaurant, GameSetting.res4_earcoin);
                GameSetting.res4_eargem = PlayerPrefs.GetInt("eargem_res" + GameSetting.IDRestaurant, 0);
                GameSetting.res4_eargem += Gem;
                PlayerPrefs.SetInt("eargem_res" + GameSetting.IDRestaurant, GameSetting.res4_eargem);
                break;
        }
    }

    /// <summary>
    /// The interstitial counter grows only for restaurant 1 from level 5 on and only without a
    /// NoAds key; showAdsGameWin resets it after an ad. The close tween starts before earnings are
    /// saved and the next popup is chosen.
    /// </summary>
    public void btnGameWin()
    {
        AudioManage.instance.PlayButtonClick();

        if (GameSetting.Num_Levels >= 5 && GameSetting.IDRestaurant == 1 && !PlayerPrefs.HasKey("NoAds"))
        {
            GameSetting.MaxAdsEndgameTemp++;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }

        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        HideGamewin();
        SaveCoinGem(GameSetting.Current_Coins, GameSetting.Bonus3Star);
        GameSetting.Num_LevelsTmp = GameSetting.Num_Levels;
        GameSetting.UsingTestButton(GameSetting.Num_Levels);

        OnShowNextPopup();
    }

    private void OnShowNextPopup()
    {
        OnHideStarWin();

        // Integer division equals 1 only for progress values 26 to 51 (24 to 47 for seafood); 25
        // gives 0 and 52 gives 2. These flags are only set here, never cleared.
        if (PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS", 0) / 26 == 1)
            GameConstan.UpgradeRestBurger = true;
        if (PlayerPrefs.GetInt("BBQ_UPGRADE_PROGRESS", 0) / 26 == 1)
            GameConstan.UpgradeRestBBQ = true;
        if (PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS", 0) / 24 == 1)
            GameConstan.UpgradeRestSeafood = true;
        if (PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS", 0) / 26 == 1)
            GameConstan.UpgradeRestStekHouse = true;

        switch (GameSetting.IDRestaurant)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                checkShowPopUp();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shows the rate prompt on every Rate_Num-th win when online and the prompt is not already
    /// open; Rate_Num must be nonzero or the modulo throws. If the Rate key exists, the loading
    /// screen is shown instead. The counter resets in both cases.
    /// </summary>
    private void checkShowPopUp()
    {
        if (GameSetting._showRate > 0 && (GameSetting._showRate % GameSetting.Rate_Num) == 0 && !(UIGamePlayHandle.Instance.rate.gameObject.activeSelf) && SkeletonIRVExample.HasInternet())
        {
            if (!PlayerPrefs.HasKey("Rate"))
            {
                UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.rate.ShowRate();
            }
            else
            {
                Loading(0, GameConstan.id_map);
            }
            GameSetting._showRate = 0;
        }
        else
        {
            OnShowSBR();
        }
    }

    /// <summary>
    /// On every SP_Num-th win with SP_On set to 1, an online player sees the starter pack, then the
    /// special offer once the pack is bought, then just the loading screen; offline goes straight
    /// to loading. Only the non-offer path can reach the interstitial.
    /// </summary>
    private void OnShowSBR()
    {
        if (GameSetting._showSP > 0 && (GameSetting.SP_On == 1) && (GameSetting._showSP % GameSetting.SP_Num) == 0)
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                if (!PlayerPrefs.HasKey("BuyStaterPack"))
                {
                    GameSetting.isShowSPO = true;
                    UIGamePlayHandle.Instance.OnShowStarterPack();
                }
                else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                {
                    GameSetting.isShowSPO = true;
                    UIGamePlayHandle.Instance.OnShowSpecialOffer();
                }
                else
                {
                    Loading(0, GameConstan.id_map);
                }
            }
            else
            {
                Loading(0, GameConstan.id_map);
            }
            GameSetting._showSP = 0;
        }
        else
        {
            Loading(0, GameConstan.id_map);
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                showAdsGameWin();
        }
    }

    /// <summary>
    /// The NoAds key disables the ad entirely. Otherwise the ad is shown when the counter is a
    /// positive multiple of Ads_Num, after which the counter is reset and saved. Example: with
    /// Ads_Num 3, the third counted continue shows the ad.
    /// </summary>
    private void showAdsGameWin()
    {
        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        else
        {
            if ((GameSetting.MaxAdsEndgameTemp > 0) && (GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0) && (GameSetting.Ads_On == 1))
            {
                GameSetting.isShowadsBackmap = true;
                Singleton<UpLtvController>.Instance.showInterstitial(null, "GameWin");
                GameSetting.OnLogEvent("Ads GameWin", 1);
                GameSetting.MaxAdsEndgameTemp = 0;
                UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
            }
        }
    }

    /// <summary>
    /// The upgrade flow is entered only after the TutorialUpgrade key exists; otherwise the map
    /// loads.
    /// </summary>
    private void OnShowUpgradePopup()
    {
        if (PlayerPrefs.HasKey("TutorialUpgrade"))
            OnShowUpgrade();
        else
            Loading(0, GameConstan.id_map);
    }

    /// <summary>
    /// For restaurant 1 below level 5 the map loads and OnInitUpgrade then returns early for the
    /// same test.
    /// </summary>
    public void OnShowUpgrade()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (GameSetting.Num_Levels >= 5)
                    OnHideStarWin();
                else
                    Loading(0, GameConstan.id_map);
                break;

            case 2:
            case 3:
            case 4:
                OnHideStarWin();
                break;
        }
        OnInitUpgrade();
    }

    /// <summary>
    /// Shows the loading panel and hands it the scene id; every caller in this class passes
    /// GameConstan.id_map.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }
    /// <summary>
    /// Without internet the no-internet panel is shown and nothing else changes. A failed or
    /// skipped video leaves the counter and buttons as they were. When the remaining count reaches
    /// 0, the current time is saved under MaxDoubleCoin, which ShowLuckyBox checks to keep the
    /// watch button hidden.
    /// </summary>
    public void WatchVideo()
    {
        if (SkeletonIRVExample.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            Singleton<UpLtvController>.Instance.showRewardVideo((bool isVideoSuccess) =>
            {
                if (isVideoSuccess == true)
                {
                    GameSetting._countDoubleCoin--;
                    PlayerPrefs.SetInt("_countDoubleCoin", GameSetting._countDoubleCoin);
                    if (GameSetting._countDoubleCoin == 0)
                    {
                        PlayerPrefs.SetString("MaxDoubleCoin", System.DateTime.Now.ToString());
                    }
                    btnWatch.gameObject.SetActive(false);
                    isReward = true;
                    ShowRewardVideo();
                }
            }, "GameWin");
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }
    }

    private void ContentInternet()
    {
        UIGamePlayHandle.Instance.OnInitNoInternet();
    }

    public static int checkTypeBox;
    /// <summary>
    /// Static, so it is shared by every GameWin; OnEnable clears it and a successful video sets it.
    /// </summary>
    public static bool isReward;
    public void ShowRewardVideo()
    {
        popupRewardVideo.SetActive(true);
        GameSupport.GameSupportUI.OnLogEvent("Watch_ads_level_complete", 1);
    }

    /// <summary>
    /// The watch button appears only when the level type qualifies, no video reward has been taken
    /// this showing and no MaxDoubleCoin key exists; continue is shown on every path.
    /// </summary>
    public void ShowLuckyBox()
    {
        if (GameSetting.CheckTypeLevel() && !isReward)
        {
            if (!PlayerPrefs.HasKey("MaxDoubleCoin"))
            {
                btnWatch.gameObject.SetActive(true);
            }
            else
            {
                btnWatch.gameObject.SetActive(false);
            }
        }
        else
        {
            btnWatch.gameObject.SetActive(false);
        }

        btnContinue.gameObject.SetActive(true);
    }

    /// <summary>
    /// FindObjectsOfType returns only active objects, so each running clock is switched off and
    /// inactive ones are left alone.
    /// </summary>
    private void StopSoundClock()
    {
        ClockManage[] objects = GameObject.FindObjectsOfType<ClockManage>();
        foreach (ClockManage b in objects)
        {
            b.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// One guard shared by all three info bubbles, so only one can animate at a time and taps
    /// during an animation are ignored.
    /// </summary>
    private bool showBubbleInfo;

    /// <summary>
    /// The bubble pops in, settles, returns to scale 1, then fades while rising to y 50. It is then
    /// hidden, moved back to y 25 and the guard released, ready for the next tap.
    /// </summary>
    private void showInfo(Text info)
    {
        if (!showBubbleInfo)
        {
            showBubbleInfo = true;

            info.gameObject.transform.localScale = Vector3.zero;
            info.gameObject.SetActive(true);

            info.DOFade(GameSupport.GameSupportUI.fadeAmount1, 0.5f).SetUpdate(true);

            info.gameObject.transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                info.gameObject.transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true).OnComplete(() =>
                {
                    info.gameObject.transform.DOScale(Vector3.one, 0.3f).SetUpdate(true).OnComplete(() =>
                    {
                        info.DOFade(GameSupport.GameSupportUI.fadeAmount0, 0.3f).SetUpdate(true);
                        info.gameObject.transform.DOLocalMove(new Vector3(0f, 50f, 0f), 0.3f, false).SetUpdate(true).OnComplete(() =>
                        {
                            info.gameObject.SetActive(false);
                            info.gameObject.transform.localPosition = new Vector3(0f, 25f, 0f);
                            showBubbleInfo = false;
                        });
                    });
                });
            });
        }
    }

    public void clickGem()
    {
        showInfo(infoGem);
    }

    public void clickCoin()
    {
        showInfo(infoCoin);
    }

    public void clickCombo()
    {
        showInfo(infoCombo);
    }

    /// <summary>
    /// Bubble texts shown by clickGem, clickCoin and clickCombo through showInfo.
    /// </summary>
    public Text infoGem;
    public Text infoCoin;
    public Text infoCombo;
}
