/*
 * Runs the BBQ restaurant's upgrade popup. It handles the animated open and close, highlights a
 * recommended item, and chains the rate, offer, ad and loading screens shown when the popup closes
 * after a win or loss. OnEnable publishes the component through the static Instance and OnDisable
 * clears it, so other scripts such as UIRewardHandle can tell the popup is open. After the open
 * tween finishes, CheckRecomend marks the unlocked item with the lowest positive rank and scrolls
 * to it. isClosePopup blocks repeated close clicks until OnEnable or a claimed reward clears it.
 */
using DG.Tweening;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using ExternalModules.UpLTV;
using System.Collections;

public class UIUpgradeBBQ : MonoBehaviour {

    public static UIUpgradeBBQ Instance { get; private set; }

    /****************************************Animation Fade****************************************/
    [SerializeField] private Transform imgBG;
    [SerializeField] private Transform _topbar;
    [SerializeField] private Image imgBlack;
    /****************************************INFO****************************************/
    [Header("Info")]
    [SerializeField] private Text txtCoin;
    [Header("Info")]
    [SerializeField] private Text txtGem;
    /*****************************BUTTON*************************/
    [Header("Button")]
    [SerializeField] private Button btnClose;
    public GameObject prefabEffectUpgrade;
    public UIRewardHandle uiRewardHandle;
    public ItemBBQHandle[] LstItemHandle;
    private bool checkrecoment = false;

    [SerializeField] private ScrollRect _scroll;
    /// <summary>
    /// index is the 1-based position of the recommended item, with 0 meaning none; min is the
    /// lowest rank seen so far.
    /// </summary>
    private int index=0, min;
    
    /// <summary>
    /// Set on the first close click so later clicks return early; OnEnable and UIRewardHandle's
    /// claim handler clear it.
    /// </summary>
    public bool isClosePopup;
     
    
    void Start() {
        Input.multiTouchEnabled = false;
        // Start runs once, so the close listener is added only once however often the popup is
        // re-enabled.
        onInitData();
    }

    public void CheckRecomend() {
        int levelunlock = PlayerPrefs.GetInt("Levels_1");
        Debug.LogError("levelunlock = " + levelunlock);
            index = 0;
            // The table is cleared, then refilled with each item's id and indexRecomed after every
            // item reloads its unlock state.
            GameSetting.IndexRecomedArray.Clear();
        for (int i = 0; i < LstItemHandle.Length; i++) {
            LstItemHandle[i].LoadUnlockUpgrade();
        }
        for (int i = 0; i <LstItemHandle.Length; i++) {
                GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
            }

            // Keys are read as 1 to Count, so item ids must equal array position plus one. Worked
            // case: for ranks {1:5, 2:0, 3:3} with all items unlocked, key 2 is skipped because it
            // is 0, and index ends at 3 with min 3. Ranks of 40 or more never win.
            min = 40;
        for (int i = 1; i < GameSetting.IndexRecomedArray.Count + 1; i++) {
            if (min > GameSetting.IndexRecomedArray[i] && GameSetting.IndexRecomedArray[i] > 0 && LstItemHandle[i-1].levelUnlock <= levelunlock && !LstItemHandle[i-1].isUpFull) {
                    index = i;
                    min = GameSetting.IndexRecomedArray[i];
                }
            }
            // With no qualifying item, index stays 0 and nothing is highlighted or scrolled.
            if (index > 0) {
                var iteamhandle = LstItemHandle[index -1];
                iteamhandle.ObjRecomemend.SetActive(true);
                iteamhandle.OnClickUpgradeButton();
            // Scroll to Compatible item
                float scrollPos = _scroll.verticalNormalizedPosition;
                DOTween.To(() => scrollPos, x => scrollPos = x, iteamhandle.indexScroll, 0.5f).SetUpdate(true)
                    .OnUpdate(() => _scroll.verticalNormalizedPosition = scrollPos);
            }
    }

    private void OnDisable() {
        Instance = null;
    }
    void OnEnable() {
        // A value of 1 puts the list at its top, so every opening starts there before the
        // recommendation scroll.
        _scroll.verticalNormalizedPosition = 1;
        imgBG.localScale = Vector3.zero;
        Instance =  this;
        checkrecoment = true;
        isClosePopup = false;
        //Init Popup
        if (GameSetting.isSceneIPAD) {
            imgBG.localPosition = new Vector3(0, -60, 0);
        } else {
            imgBG.localPosition = new Vector3(0, -75, 0);
        }
        imgBG.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        if (UIMapHandle.Instance != null) 
            TopBarMap.Instance.HideTopBar();
        // The panel scales from 0 to 1 with an overshoot. Only after that do the recommendation,
        // the top bar slide, the settle to 0.95 and the backdrop fade run.
        imgBG.DOScale(Vector3.one,GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
          
            CheckRecomend();
            
            if (GameSetting.isSceneIPAD) {
                if (UIGamePlayHandle.Instance) {
                        _topbar.DOLocalMoveY(340, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                    }
                else if (UIMapHandle.Instance) {
                    _topbar.DOLocalMoveY(315, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                }
            }
            else {
                _topbar.DOLocalMoveY(315, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            }

                imgBG.DOScale(Vector3.one * 0.95f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);

        });
        // Labels get the stored balances on open; ResetBalance later counts from these values.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }

    private void onInitData() {
        OnSettingButtons();
        OnUpdateData(false);
    }
    private void OnSettingButtons() {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }
    private void HideComplete(bool isShowTopbar = false) {
        if (UIMapHandle.Instance != null && !isShowTopbar)
        {
            TopBarMap.Instance.ShowTopBar();
        }

        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The panel is deactivated only when the shrink tween completes; passing true leaves the map's
    /// top bar hidden.
    /// </summary>
    public void HidePopup(bool isShowTopbar = false) {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        _topbar.DOLocalMoveY(450, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
        imgBG.DOScale(GameSupport.GameSupportUI.endScale,GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate {
            HideComplete(isShowTopbar);
        });
    }

    private void OnClickCloseButton() {
        AudioManage.instance.PlayButtonClick();
        if (isClosePopup) {
            return;
        }
        isClosePopup = true;
        // A pending loss screen takes priority over the win flow, and the flag is cleared so it is
        // handled once.
        if (GameConstan._gameLostShow && GameLost.intance) {
            HidePopup();
            checkShowPopUp();
            GameConstan._gameLostShow = false;
        } else if (GameSetting.isGamewin) {
            HidePopup();
            // When the rate counter reaches Rate_Num online, first-time raters get the rate dialog
            // and others the fashion screen. The counter resets, and the return skips OnShowSBR,
            // so no offer, loading or ad follows.
            if (GameSetting._showRate == GameSetting.Rate_Num && !UIGamePlayHandle.Instance.rate.gameObject.activeSelf && SkeletonIRVExample.HasInternet()) {
                if (!PlayerPrefs.HasKey("Rate"))
                {
                    UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                    UIGamePlayHandle.Instance.rate.ShowRate();
                }
                else
                {
                    UIGamePlayHandle.Instance.OnShowFashion();
                }

                GameSetting._showRate = 0;
                return;
            }

            OnShowSBR();
        } else {
            HidePopup();
        }
    }

    private void checkShowPopUp()
    {
        if (GameSetting.isGameLose && UIGamePlayHandle.Instance) {
            UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
            UIGamePlayHandle.Instance.gameLost.ShowGamelose();
        }
    }


    private void OnShowSBR() {
        // Passes every SP_Num-th time by _showSP, and also at 0. It offers the starter pack, then
        // the special offer once that pack is bought, then the fashion screen; offline it loads
        // the map. This path resets _showSP and returns before the interstitial check.
        if (GameSetting.SP_On == 1 && GameSetting._showSP % GameSetting.SP_Num == 0) {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus()) {
                if (!PlayerPrefs.HasKey("BuyStaterPack")) {
                    UIGamePlayHandle.Instance.OnShowStarterPack();
                } else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER")) {
                    UIGamePlayHandle.Instance.OnShowSpecialOffer();
                } else {
                    UIGamePlayHandle.Instance.OnShowFashion();
                }
            }
            else {
                Loading(0, GameConstan.id_map);
            }

            GameSetting._showSP = 0;
            return;
        }
        Loading(0, GameConstan.id_map);
        if (GameSupport.GameSupportUI.OnGetNetworkStatus()) {
            showAdsGameWin();
        }
    }

    private void showAdsGameWin() {
        if (PlayerPrefs.HasKey("NoAds")) {
            return;
        }
        // Shows only when the counter is positive and a multiple of Ads_Num, e.g. 6 with Ads_Num
        // 3. The counter is then reset to 0 and saved, so the next ad needs Ads_Num more counts.
        if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1) {
            GameSetting.isShowadsBackmap = true;
            Singleton<UpLtvController>.Instance.showInterstitial(null, "BBQ_GameWin");
            GameSetting.OnLogEvent("Ads GameWin", 1);
            GameSetting.MaxAdsEndgameTemp = 0;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
    }

    /// <summary>
    /// Shows the gameplay loading screen and starts loading scene id nextScene.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene) {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    /*----------------------------------------------------MAIN UI UPGRADE----------------------------------------------------*/
    private void OnClickGiftButton(int typeReward) {
        // The reward popup is activated before its BBQ reward is loaded and its reveal started.
        uiRewardHandle.gameObject.SetActive(true);
        uiRewardHandle.OnRewardUpgradeBBQ(typeReward);
    }

    /// <summary>
    /// Waits 2.5 seconds of real time, unaffected by timeScale, then opens the reward for ids 1 to
    /// 3; any other id does nothing.
    /// </summary>
    IEnumerator ShowRewardUpgrade(int id) {
        yield return new WaitForSecondsRealtime(2.5f);
        switch (id) {
            case 1:
                OnClickGiftButton(1);
                break;
            case 2:
                OnClickGiftButton(2);
                break;
            case 3:
                OnClickGiftButton(3);
                break;
        }
    }

    /// <summary>
    /// Scales obj to 1.2 over 0.5 s, then to 0.9 and back to 1 in 0.2 s steps; with loop set, only
    /// that first scale-up tween repeats back and forth forever.
    /// </summary>
    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop) {
        tweenEffect.Kill();
        tweenEffect.Restart();
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(delegate {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate {
                    obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate {
                    });
                });
            });
        });
        if (loop) {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }


    /// <summary>
    /// Counts each label from its shown value to the stored balance over one second, with a sound
    /// for each that changed. int.Parse throws if a label holds anything but an integer; the values
    /// OnEnable writes always parse.
    /// </summary>
    public void ResetBalance() {
        var gemText = int.Parse(txtGem.text);
        var coinText = int.Parse(txtCoin.text);
        if (gemText != GameConstan.GetGem()) {
            DOTween.To(() => gemText, x => gemText = x, GameConstan.GetGem(), 1).SetUpdate(true).OnUpdate(() => {
                txtGem.text = gemText.ToString();
            });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]); 
        }
        ;
        if (coinText != GameConstan.GetCoin()) {
            DOTween.To(() => coinText, x => coinText = x, GameConstan.GetCoin(), 1).SetUpdate(true).OnUpdate(() => {
                txtCoin.text = coinText.ToString();
            });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]); 
        }
     
    }
    public void OnUpdateData(bool isPlayAnimation = false) {
        OnUpdateProgress(isPlayAnimation);
    }

    public void OnUpdateProgress(bool isPlayAnimation) {
        // Progress defaults to 0 and is divided by 26 into a fraction, e.g. 13 gives 0.5.
        int progress = PlayerPrefs.GetInt("BBQ_UPGRADE_PROGRESS", 0);
        float multi = progress / 26f;
    }

    /// <summary>
    /// Spawns the upgrade effect under parent at unit scale, at startPos in parent space, or at the
    /// origin if it is omitted.
    /// </summary>
    public void OnCreateEffect(Transform parent ,Vector3 startPos = default(Vector3)){
        GameObject obj  = Instantiate(prefabEffectUpgrade,parent);
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = startPos;
    }

}
