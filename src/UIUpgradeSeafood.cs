/*
 * Runs a popup for upgrading seafood items. On enable it resets the list scroll, grows the
 * background in with a tween and hides the map top bar. When that animation finishes it picks a
 * recommended item and scrolls to it. Closing plays a close tween and then, based on game-over
 * flags in GameSetting and GameConstan, shows the lose popup, a rate prompt, an offer popup or the
 * loading screen, sometimes followed by an interstitial ad. The static Instance is set in OnEnable
 * and cleared in OnDisable, and every tween uses SetUpdate(true) so it still runs when the time
 * scale is zero.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;
using GameSupport;
using Spine.Unity;

public class UIUpgradeSeafood : MonoBehaviour
{
    #region VARIABLE

    /// <summary>
    /// Non-null only while this popup is enabled, because OnDisable sets it back to null.
    /// </summary>
    public static UIUpgradeSeafood Instance { get; private set; }

    [SerializeField] private Transform imgBG;

    [SerializeField] Transform _topbar;
    [SerializeField] private Image imgBlack;
    #region HEADER
    [Header("Info")]
    [SerializeField] private UnityEngine.UI.Text txtCoin;
    [Header("Info")]
    [SerializeField] private UnityEngine.UI.Text txtGem;

    #endregion
    
    #region BUTTON
    [Header("Button")]
    [SerializeField] UnityEngine.UI.Button btnClose;
    public GameObject prefabEffectUpgrade;
    public UIRewardHandle uiRewardHandle;
   
    /// <summary>
    /// CheckRecomend reads element id - 1 as the item whose id is id, so the array must hold ids 1
    /// to Length in order.
    /// </summary>
    public ItemSeafoodHandle[] LstItemHandle;
    private bool checkrecoment;
    [SerializeField] ScrollRect _scroll;
    /// <summary>
    /// Set by CheckRecomend to the id of the recommended item, or left at 0 when no item qualifies.
    /// </summary>
    private int index;
    private int min;
    #endregion

    /// <summary>
    /// Blocks repeated close clicks until OnEnable clears it on the next open.
    /// </summary>
    public bool isClosePopup;
    #endregion

    #region UNITY FUNCTIONS
    private void Start()
    {
        // This setting is global, so it turns off multi-touch for the whole app and not only for
        // this popup.
        Input.multiTouchEnabled = false;
        onInitData();
    }
    public void CheckRecomend()
    {
        index = 0;
        // Reads 0 when no level has been saved for this restaurant, so only items with a
        // levelUnlock of 0 or less can be recommended.
        var level = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
        // Emptied before refilling so each call builds the table from current item state only.
        GameSetting.IndexRecomedArray.Clear();

        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            // Runs on every item before any indexRecomed, levelUnlock or isUpFull value is read
            // below.
            LstItemHandle[i].LoadUnlockUpgrade();
        }

        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
        }

       

        // Only positive values below 40 can win. The strict comparison keeps the first id on a
        // tie. For example, with values 1:3, 2:0, 3:2, 4:2, all unlocked and not full, id 2 is
        // skipped for being 0, id 3 wins with 2, and id 4 ties so it does not replace id 3.
        min = 40;
        for (int id = 1; id < GameSetting.IndexRecomedArray.Count + 1; id++)
        {
            if (min > GameSetting.IndexRecomedArray[id] && GameSetting.IndexRecomedArray[id] > 0 &&
                LstItemHandle[id - 1].levelUnlock <= level)
                if (!(LstItemHandle[id - 1].isUpFull))
                {
                    index = id;
                    min = GameSetting.IndexRecomedArray[id];
                }
        }

        if (index > 0)
        {
            // Turns the one-based id back into an array index.
            var item = LstItemHandle[index - 1];
            item.ObjRecomemend.SetActive(true);
            // Opens the chosen item's upgrade as if the player had clicked it.
            item.OnClickUpgradeButton();
            float scrollPos = _scroll.verticalNormalizedPosition;
            // The tween runs on a local copy because verticalNormalizedPosition is a property, and
            // OnUpdate copies the value to the scroll rect on every step. The position runs from 0
            // at the bottom to 1 at the top.
            DOTween.To(() => scrollPos, x => scrollPos = x, item.indexScroll, 0.5f).SetUpdate(true).OnUpdate(()=> {
                _scroll.verticalNormalizedPosition = scrollPos;
            });
        }
    }
    private void OnDisable()
    {
        Instance = null;
    }


    private void OnEnable()
    {
        // Each open starts at the top of the list.
        _scroll.verticalNormalizedPosition = 1;
        // Scale starts at zero so the OutBack tween grows the panel from nothing.
        imgBG.localScale = Vector3.zero;
        Instance = this;
        checkrecoment = true;
        isClosePopup = false;
        // The panel sits at a different vertical offset in the iPad layout.
        if (GameSetting.isSceneIPAD)
        {
            imgBG.localPosition = new Vector3(0f, -60, 0);
        }
        else
        {
            imgBG.localPosition = new Vector3(0f, -75f, 0);
        }
        imgBG.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack,0);
        // The top bar is hidden only when the map UI exists, and HideComplete brings it back under
        // the same check.
        if (UIMapHandle.Instance != null)
        {
            TopBarMap.Instance.HideTopBar();
        }
        // Waits for the open animation before recommending, then slides the top bar in, eases the
        // panel to 0.95 and fades the overlay up.
        imgBG.DOScale(Vector3.one, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            CheckRecomend();
            if (GameSetting.isSceneIPAD)
            {
                if (UIGamePlayHandle.Instance)
                {
                    _topbar.DOLocalMoveY(340, GameSupportUI.timeStart2).SetUpdate(true);
                }
                else if (UIMapHandle.Instance)
                {
                    _topbar.DOLocalMoveY(315, GameSupportUI.timeStart2).SetUpdate(true);
                }
            }
            else
            {
                _topbar.DOLocalMoveY(315, GameSupportUI.timeStart2).SetUpdate(true);
            }
            imgBG.DOScale(Vector3.one * 0.95f, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
        // These plain integer strings are what OnRefreshData later parses as its starting values.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }
    #endregion

    #region FUNCTIONS
    void onInitData()
    {
        // Start runs once, after the first OnEnable, so the close listener is added only once no
        // matter how often the popup reopens.
        OnSettingButtons();
        OnUpdateData();
    }

    void OnSettingButtons()
    {
        btnClose.onClick.AddListener(OnClickCloseButton);
    }


   

    /// <summary>
    /// Passing true for isShowTopbar skips restoring the map top bar.
    /// </summary>
    void HideComplete(bool isShowTopbar = false)
    {
        if (UIMapHandle.Instance != null)
        {
            if (!isShowTopbar)
                TopBarMap.Instance.ShowTopBar();
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The overlay disappears at once, but the object is only deactivated when the scale tween
    /// finishes, and that deactivation runs OnDisable and clears Instance.
    /// </summary>
    public void HidePopup(bool isShowTopbar = false)
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        _topbar.DOLocalMoveY(450f, GameSupportUI.timeStart2).SetUpdate(true);
        imgBG.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => { HideComplete(isShowTopbar); });
    }

    void OnClickCloseButton()
    {
        // The click sound plays even when the close is then ignored.
        AudioManage.instance.PlayButtonClick();
        if (isClosePopup == true)
        {
            return;
        }
        isClosePopup = true;
        // On a loss, the lose popup is shown after the hide starts, and the flag is cleared so it
        // is not shown again.
        if (GameConstan._gameLostShow && GameLost.intance)
        {
            HidePopup();
            checkShowPopUp();
            GameConstan._gameLostShow = false;
        }
        else
        {
            if (GameSetting.isGamewin)
            {
                HidePopup();
                // A rate prompt needs the counter to equal Rate_Num, the rate popup to be inactive
                // and an internet connection. If the "Rate" key already exists, the fashion offer
                // is shown instead. The counter is reset only on this internet path.
                if (GameSetting._showRate == GameSetting.Rate_Num)
                {
                    if (!UIGamePlayHandle.Instance.rate.gameObject.activeSelf)
                    {
                        if (SkeletonIRVExample.HasInternet())
                        {
                            if (!PlayerPrefs.HasKey("Rate"))
                            {
                                UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                                UIGamePlayHandle.Instance.rate.ShowRate();
                            }
                            else UIGamePlayHandle.Instance.OnShowFashion();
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
                    OnShowSBR();
                }
            }
            else
            {
                HidePopup();
            }
        }    
    }

    void checkShowPopUp()
    {
        if (GameSetting.isGameLose)
        {
            if (UIGamePlayHandle.Instance)
            {
                UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.gameLost.ShowGamelose();
            }
        }
    }

    private void OnShowSBR()
    {
        // Every SP_Num-th time, which includes a counter of 0, the code tries the starter pack
        // first, then the special offer, then the fashion offer, skipping any already bought.
        // Without internet it loads the map instead.
        if (GameSetting.SP_On == 1)
        {
            if (GameSetting._showSP % GameSetting.SP_Num == 0)
            {
                if (SkeletonIRVExample.HasInternet())
                {
                    if (!PlayerPrefs.HasKey("BuyStaterPack"))
                    {
                        UIGamePlayHandle.Instance.OnShowStarterPack();

                    }
                    else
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
                    showAdsGameWin();
            }
        }
        else
        {
            Loading(0, GameConstan.id_map);
            if (SkeletonIRVExample.HasInternet())
                showAdsGameWin();
        }
    }

    private void showAdsGameWin()

    {
        // An interstitial needs no "NoAds" key, a positive counter that is a multiple of Ads_Num,
        // and Ads_On equal to 1. For example, with Ads_Num 3 and a counter of 6, the ad is shown
        // and the counter is saved as 0.
        if (PlayerPrefs.HasKey("NoAds")) return;
        if (GameSetting.MaxAdsEndgameTemp > 0)
            if (GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On ==1)
            {
                GameSetting.isShowadsBackmap = true;

                Singleton<ExternalModules.UpLTV.UpLtvController>.Instance.showInterstitial(null, "SeaFoodUpgradeHandle");
                GameSetting.OnLogEvent("Ads GameWin", 1);
                GameSetting.MaxAdsEndgameTemp = 0;
                UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);

            }
    }

    void Loading(int timeAnimation, int nextScene)
    {
        // Hands nextScene to the gameplay loading screen, so UIGamePlayHandle.Instance must exist
        // here.
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    void OnClickGiftButton(int typeReward)
    {
        uiRewardHandle.gameObject.SetActive(true);
        uiRewardHandle.OnRewardUpgradeSeafood(typeReward);
    }

    IEnumerator ShowRewardUpgrade(int id)
    {
        // Waits 2.5 seconds of real time, so a paused time scale does not stop it. Any id other
        // than 1, 2 or 3 does nothing.
        yield return new WaitForSecondsRealtime(2.5f);
        switch (id)
        {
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

    void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart();
        // Chains scale steps of 1.2, then 0.9, then 1, then 1 again. With loop true, only the
        // first step repeats back and forth forever.
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(() => {
            obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {
                obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {
                    obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() => {});
                });
            });
        });

        if (loop == true)
        {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }

    public void OnRefreshData()
    {
        // Starts from the numbers currently shown. The labels must hold plain integers or
        // int.Parse throws.
        int gemText = int.Parse(txtGem.text),
        coinText = int.Parse(txtCoin.text);
        if (gemText != GameConstan.GetGem ())
        {
            // Counts the label from its shown value to the current balance over one second,
            // rewriting the text on each update. The sound plays once for each currency that
            // changed.
            DOTween.To(() => gemText, x => gemText = x, GameConstan.GetGem(), 1f).SetUpdate(true).OnUpdate(() => { txtGem.text = gemText.ToString(); });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);//sound dem tien
        }
        if (coinText != GameConstan.GetCoin())
        {
            DOTween.To(() => coinText, x => coinText = x, GameConstan.GetCoin(), 1f).SetUpdate(true).OnUpdate(() => { txtCoin.text = coinText.ToString(); });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);//sound dem tien
        }
    }

    /// <summary>
    ///  set value UI Main
    /// </summary>
    public void OnUpdateData(bool isPlayAnimation = false)
    {
        OnRefreshData();
        OnUpdateProgress(isPlayAnimation);
    }

    public void OnUpdateProgress(bool isPlayAnimation)
    {
        // The saved total reads 0 when the key is missing.
        var totalUpgrade = PlayerPrefs.GetInt("SEAFOOD_UPGRADE_PROGRESS",0);
        var percent = totalUpgrade / 24f;
    }

    public void OnCreateEffect(Transform parent, Vector3 startPos = default)
    {
        // The effect is created under the given parent with its scale reset. startPos is a local
        // position and defaults to the parent's origin.
        var obj = Instantiate(prefabEffectUpgrade, parent);
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        obj.transform.localPosition = startPos;
    }
    #endregion
}
