/*
 * Runs an upgrade popup. Each time it is enabled it registers itself as the shared instance and
 * tweens the coin and gem labels to the stored balances. It then animates the panel in with
 * DOTween tweens that run even when the time scale is zero, and after the opening scale finishes
 * it picks one upgrade item to recommend and scrolls to it. Closing goes through
 * OnClickCloseButton, which blocks repeat clicks with isClosePopup and then, depending on win and
 * lose flags, hides the panel and opens follow-up screens such as rating, offers, loading or an
 * interstitial ad. HidePopup deactivates the object only when its shrink tween completes, and that
 * clears Instance through OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class UIUpgradeHandle : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable and cleared in OnDisable, so other code sees a non-null value only while the
    /// popup is active.
    /// </summary>
    public static UIUpgradeHandle Instance { get; private set; }

    [SerializeField]
    private Transform imgBG;
    [SerializeField]
    private Transform _topbar;
    
    [SerializeField]
    private Image imgBlack;

    [Header("Button")]
    [SerializeField]
    private Button btnClose;
    [SerializeField]
    private Text txtCoins;
    [SerializeField]
    private Text txtGems;

    public GameObject prefabEffectUpgrade;

    [SerializeField]
    private ScrollRect _scroll;
    public ItemHandle itemMachineCoffee;

    public ItemHandle[] LstItemHandle;
    public UIRewardHandle uiRewardHandle;

    private bool checkrecoment = false;
    private int index;
    private int min;
	
    public bool isClosePopup = false;

    void Start()
    {
        Input.multiTouchEnabled = false;
        onInitData();
    }

    /// <summary>
    /// Refreshes every item, rebuilds GameSetting.IndexRecomedArray keyed by item id, then picks
    /// the smallest positive value among items that are unlocked at the stored level and not fully
    /// upgraded. Key i is matched to LstItemHandle[i - 1], so ids must run from 1 to Length in
    /// array order. Example: values {1:5, 2:0, 3:3}, all eligible: key 2 is skipped for being 0,
    /// and key 3 wins with 3, selecting LstItemHandle[2].
    /// </summary>
    public void CheckRecomend()
    {
        int levelBurger = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
        index = 0;

        GameSetting.IndexRecomedArray.Clear();

        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            LstItemHandle[i].LoadUnlockUpgrade();
        }

        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
        }
        

        
        
        // Only values below 40 can win. Because the comparison is strict, a tie keeps the lower
        // id.
        min = 40;

        for (int i = 1; i < GameSetting.IndexRecomedArray.Count + 1; i++)
        {
            if (min > GameSetting.IndexRecomedArray[i] && GameSetting.IndexRecomedArray[i] > 0 && LstItemHandle[i - 1].levelUnlock <= levelBurger && !LstItemHandle[i - 1].isUpFull)
            {

                index = i;

                min = GameSetting.IndexRecomedArray[i];

            }
        }

        // index stays 0 when no item qualifies, and then nothing is scrolled or highlighted.
        if (index > 0)
        {
            ItemHandle itemHandle = LstItemHandle[index - 1];
            // The tween moves a local copy and writes it to the scroll rect on each update.
            // SetUpdate(true) lets it run while the game is paused.
            float scrollPos = _scroll.verticalNormalizedPosition;
            DOTween.To(() =>
            {
                return scrollPos;
            }, (x) =>
            {
                scrollPos = x;
            }, itemHandle.indexScroll, 0.5f).SetUpdate(true).OnUpdate(() =>
            {
                _scroll.verticalNormalizedPosition = scrollPos;
            });
            itemHandle.ObjRecomemend.SetActive(true);
            // After the badge is shown, the item's own upgrade-button handler is run as if
            // clicked.
            itemHandle.OnClickUpgradeButton();
        }
    }

    private void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// Resets the scroll to the top and syncs balances. The panel starts at scale zero and grows to
    /// one with an overshoot. Only after that does it pick the recommendation, slide the top bar
    /// in, settle the panel at 0.95 and fade the black overlay from transparent to fadeAmount.
    /// </summary>
    private void OnEnable()
    {
        _scroll.verticalNormalizedPosition = 1;
        ResetBalance();
        Instance = this;
        checkrecoment = true;
        isClosePopup = false;
        if (GameSetting.isSceneIPAD)
        {
            imgBG.localPosition = new Vector3(0, -60, 0);
        }
        else
        {
            imgBG.localPosition = new Vector3(0, -75, 0);
        }
        imgBG.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // The map's top bar is hidden only when the map UI exists. HideComplete shows it again on
        // close.
        if (UIMapHandle.Instance != null)
        {
            TopBarMap.Instance.HideTopBar();
        }
        if (GameSetting.isSceneIPAD)
        {
            imgBG.DOScale(Vector3.one, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                CheckRecomend();
                // On iPad the top bar target depends on which scene handle exists. If neither
                // exists, the top bar does not move.
                if (UIGamePlayHandle.Instance)
                {
                    _topbar.DOLocalMoveY(340, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                }
                else if (UIMapHandle.Instance)
                {
                    _topbar.DOLocalMoveY(315, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                }

                imgBG.DOScale(Vector3.one * 0.95f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);

            });
        }
        else
        {
            // Outside iPad, the whole popup is shifted up by 20 before the animation.
            transform.localPosition = new Vector2(0, 20);
            imgBG.DOScale(Vector3.one, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
            {
                CheckRecomend();
                    _topbar.DOLocalMoveY(290, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBG.DOScale(Vector3.one * 0.95f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);

            });
        }

    }  

    #region button

    private void onInitData()
    {
        OnSettingButtons();
    }

    private void OnSettingButtons()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }

    /// <summary>
    /// Shows the map top bar again unless isShowTopbar is true, then deactivates the object, which
    /// triggers OnDisable.
    /// </summary>
    private void HideComplete(bool isShowTopbar = false)
    {
        if (UIMapHandle.Instance != null && !isShowTopbar)
        {
            TopBarMap.Instance.ShowTopBar();
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The overlay disappears at once and the top bar slides up to 450. Deactivation waits for the
    /// close-scale tween to finish.
    /// </summary>
    public void HidePopup(bool isShowTopbar = false)
    {
		AudioManage.instance.PlaySoundSlide();
		imgBlack.gameObject.SetActive(false);
        _topbar.DOLocalMoveY(450, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
        imgBG.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete(isShowTopbar);
        });
    }

    /// <summary>
    /// The click sound plays even for an ignored click. isClosePopup is cleared only in OnEnable,
    /// so each opening allows one close.
    /// </summary>
    public void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        if (isClosePopup)
        {
            return;
        }
        isClosePopup = true;
        // After hiding and possibly showing the lose screen, execution continues into the win
        // check below instead of returning.
        if (GameConstan._gameLostShow && GameLost.intance != null)
        {
            HidePopup();
            checkShowPopUp();
            GameConstan._gameLostShow = false;
        }

        if (GameSetting.isGamewin)
        {
            HidePopup();
            // The rating prompt comes up only when the counter equals Rate_Num, the rate panel is
            // not already visible and there is a connection. If the "Rate" key already exists, the
            // fashion screen is shown instead. Either way the counter resets to 0.
            if (GameSetting._showRate == GameSetting.Rate_Num)
            {
                if (!UIGamePlayHandle.Instance.rate.gameObject.activeSelf && SkeletonIRVExample.HasInternet())
                {
                    if (PlayerPrefs.HasKey("Rate"))
                    {

                        UIGamePlayHandle.Instance.OnShowFashion();
                    }
                    else
                    {
                        UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                        UIGamePlayHandle.Instance.rate.ShowRate();
                    }
                    GameSetting._showRate = 0;
                }
                else
                {
                    OnShowSBR();
                }
            }
            else
            {
                OnShowSBR();
            }
        }
        else
        {
            HidePopup();
        }
    }

    void checkShowPopUp()
    {
        if (GameSetting.isGameLose && UIGamePlayHandle.Instance)
        {
            UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
            UIGamePlayHandle.Instance.gameLost.ShowGamelose();

        }
    }

    /// <summary>
    /// When offers are on and _showSP is a multiple of SP_Num (for example 6 with SP_Num 3), an
    /// offer screen is shown, or the loading screen if there is no connection, and the counter
    /// resets. Otherwise it loads the map and may show an ad.
    /// </summary>
    void OnShowSBR()
    {
        if (GameSetting.SP_On == 1 && GameSetting._showSP % GameSetting.SP_Num == 0)
        {
            if (SkeletonIRVExample.HasInternet())
            {
                if (PlayerPrefs.HasKey("BuyStaterPack"))
                {
                    if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                    {
                        UIGamePlayHandle.Instance.OnShowSpecialOffer();
                    }
                    else
                    {
                        UIGamePlayHandle.Instance.OnShowFashion();
                    }
                }
                else
                {
                    UIGamePlayHandle.Instance.OnShowStarterPack();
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
            if (SkeletonIRVExample.HasInternet())
            {
                showAdsGameWin();
            }
            
        }
    }

    private void showAdsGameWin()
    {

        if (PlayerPrefs.HasKey("NoAds"))
        {
            return;
        }
        // An ad needs a positive counter that is a multiple of Ads_Num, with ads switched on. With
        // Ads_Num 2 and a counter of 4, the ad shows and the counter is reset to 0 and saved.
        if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1)
        {
            GameSetting.isShowadsBackmap = true;
            ExternalModules.UpLTV.UpLtvController.Instance.showInterstitial(null, "BurgerUpgradeHandle");
            GameSetting.OnLogEvent("Ads GameWin", 1);
            GameSetting.MaxAdsEndgameTemp = 0;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
    }

    /// <summary>
    /// Activates the gameplay loading view and starts loading nextScene.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }


    #endregion
    #region funtion Effect
    /// <summary>
    /// Scales obj up to 1.2 over 0.5s, then to 0.9 and back to 1 in a chain of callbacks. The
    /// looping yoyo applies only to the first tween. Assigning the parameter does not change the
    /// caller's reference.
    /// </summary>
    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart(true);
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(() =>
        {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    obj.transform.DOScale(new Vector3(1f, 1, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
                    {

                    });
                });
            });
        });
        if (loop)
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);

    }


    /// <summary>
    /// Creates one upgrade effect under parent at startPos, which defaults to the parent's origin,
    /// at unit scale.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3())
    {
        GameObject newObj = Instantiate(prefabEffectUpgrade, parent);
        newObj.transform.localScale = new Vector3(1f, 1, 1f);
        newObj.transform.localPosition = startPos;
    }

    /// <summary>
    /// Reads the labels' current text as integers, so non-numeric text throws. Each label that
    /// differs from the stored balance counts to it over one second and plays sound 16 once. A
    /// change to both labels plays it twice.
    /// </summary>
    public void ResetBalance()
    {
        int numGemsText = int.Parse(txtGems.text);
        int numCoinstext = int.Parse(txtCoins.text);
        if (numGemsText != GameConstan.GetGem())
        {
            DOTween.To(() =>
            {
                return numGemsText;
            }, (x) =>
            {
                numGemsText = x;
            }, GameConstan.GetGem(), 1f).SetUpdate(true).OnUpdate(() =>
            {
                txtGems.text = numGemsText.ToString();
            });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        }
        if (numCoinstext != GameConstan.GetCoin())
        {
            DOTween.To(() =>
            {
                return numCoinstext;
            }, (x) =>
            {
                numCoinstext = x;
            }, GameConstan.GetCoin(), 1f).SetUpdate(true).OnUpdate(() =>
            {
                txtCoins.text = numCoinstext.ToString();
            });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        }

        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.UpdateCoinsGemEffect();
        }
    }

    #endregion
}
