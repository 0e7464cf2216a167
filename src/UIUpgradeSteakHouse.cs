/*
 * Runs the steak-house upgrade popup. On enable it resets the scroll, scales the panel in from
 * zero, and fills the coin and gem labels; only when that scale-in ends does it pick a recommended
 * upgrade item, highlight it, scroll to it, slide the top bar in and fade the backdrop.
 * OnRefreshData later counts those labels toward the current currency values. Closing goes through
 * OnClickCloseButton, guarded by isClosePopup, which hides the panel and, in the lost or win case,
 * opens a lose, rate, offer, loading or ad flow. Instance points at this popup only while it is
 * enabled.
 */
using System.Collections;
using System.Collections.Generic;
using ExternalModules.UpLTV;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeSteakHouse : MonoBehaviour
{
    [SerializeField]
    private Transform imgBG;
    [SerializeField]
    private Transform _topbar;
    [SerializeField]
    private Image imgBlack;

    [Header("Info")]
    [SerializeField]
    private Text txtCoin;
    [Header("Info")]
    [SerializeField]
    private Text txtGem;

    [Header("Button")]
    [SerializeField]
    private Button btnClose;

    public GameObject prefabEffectUpgrade;

    public static UIUpgradeSteakHouse Instance { get; private set; }

    public UIRewardHandle uiRewardHandle;
    public ItemSteakHouse[] LstItemHandle;
    private bool checkrecoment;
    [SerializeField]
    private ScrollRect _scroll;
    private void Start()
    {
        // Turns multi-touch off for the whole app, not just this popup.
        Input.multiTouchEnabled = false;
        // Start runs once, after the first OnEnable, so the close listener is added once while
        // OnEnable repeats on every show.
        onInitData();
    }
    /// <summary>
    /// Hold the 1-based winner and its lowest recommend value found by CheckRecomend; index 0 means
    /// no item qualified.
    /// </summary>
    int index;
    int min;
    public void CheckRecomend()
    {
       GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
        index = 0;
        // Cleared first so the same item ids can be added again on every call.
        GameSetting.IndexRecomedArray.Clear();
        for (int i = 0; i < LstItemHandle.Length; i++)
        {
            // Each item reloads its unlock state before its indexRecomed, levelUnlock and isUpFull
            // are read below.
            LstItemHandle[i].LoadUnlockUpgrade();
        }
        for(int i = 0; i < LstItemHandle.Length; i++)
        {
            GameSetting.IndexRecomedArray.Add(LstItemHandle[i].id, LstItemHandle[i].indexRecomed);
        }
        min = 40;
        // Keys run 1..Count and are paired with LstItemHandle[i - 1], so item ids must be 1-based
        // and match array order. Example: values 5, 0, 3 with all items unlocked and not full: i=1
        // takes 5, i=2 skips 0, i=3 takes 3, so index is 3. Strict '>' keeps the earlier item on
        // ties, and values of 40 or more are never picked.
        for(int i = 1; i < GameSetting.IndexRecomedArray.Count + 1; i++)
        {   
            if(min > GameSetting.IndexRecomedArray[i] && GameSetting.IndexRecomedArray[i] > 0 && LstItemHandle[i - 1].levelUnlock <= GameSetting.Num_Levels && !LstItemHandle[i - 1].isUpFull)
            {
                index = i;
                min = GameSetting.IndexRecomedArray[i];
            }
        }

        if(index > 0)
        {
            ItemSteakHouse itemrc = LstItemHandle[index - 1];
            itemrc.ObjRecomemend.SetActive(true);
            itemrc.OnClickUpgradeButton();
            // Tweens a local copy from the current position to the item's indexScroll and writes
            // it back each update; SetUpdate(true) makes it run on unscaled time, so it still
            // moves when Time.timeScale is 0.
            float scrollPos = _scroll.verticalNormalizedPosition;
            DOTween.To(() => scrollPos, x => scrollPos = x, itemrc.indexScroll, 0.5f).SetUpdate(true).OnUpdate(() =>
            {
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
        // 1 is the top of a vertical ScrollRect.
        _scroll.verticalNormalizedPosition = 1;
        imgBG.localScale = Vector3.zero;
        Instance = this;
        checkrecoment= true;
        // Re-arms the close guard so each opening can be closed once.
        isClosePopup = false;

        if (GameSetting.isSceneIPAD)
        {
            imgBG.localPosition = new Vector3(0,-60,0);
        }
        else
        {
            imgBG.localPosition = new Vector3(0, -75, 0);
            
        }
        imgBG.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);

        // Backdrop starts transparent and fades to fadeAmount after the scale-in.
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        if (UIMapHandle.Instance != null)
        {
            // Hides the map top bar while open; HideComplete shows it again.
            TopBarMap.Instance.HideTopBar();
        }

        // On iPad the top bar moves only if a gameplay or map handle exists, to 340 or 315;
        // elsewhere it goes to 315.
        imgBG.DOScale(Vector3.one, GameSupportUI.timeStart).SetUpdate(true).SetEase(Ease.OutBack).OnComplete(() => {
            CheckRecomend();
            if (GameSetting.isSceneIPAD)
            {
                if (UIGamePlayHandle.Instance) {
                    _topbar.DOLocalMoveY(340, GameSupportUI.timeStart2).SetUpdate(true);
                }

                else if (UIMapHandle.Instance) {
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

        // OnRefreshData parses these labels with int.Parse, so they must hold plain integers.
        txtCoin.text = GameConstan.GetCoin().ToString();
        txtGem.text = GameConstan.GetGem().ToString();
    }

    private void onInitData()
    {
        this.OnSettingButtons();
        this.OnUpdateData(false);
    }

    private void OnSettingButtons()
    {
        this.btnClose.onClick.AddListener(this.OnClickCloseButton);
    }

    /// <summary>
    /// Passing true keeps the map top bar hidden after the popup closes.
    /// </summary>
    private void HideComplete(bool isShowTopbar = false)
    {
        if (UIMapHandle.Instance != null && !isShowTopbar)
        {
            TopBarMap.Instance.ShowTopBar();
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Backdrop goes at once; the top bar slides up to 450 and the panel scales to endScale, and
    /// only then is the object deactivated.
    /// </summary>
    public void HidePopup(bool isShowTopbar = false)
    {
        AudioManage.instance.PlaySoundSlide();
        this.imgBlack.gameObject.SetActive(false);
        _topbar.DOLocalMoveY(450, GameSupportUI.timeStart2).SetUpdate(true);
        this.imgBG.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
            HideComplete(isShowTopbar);
        });
    }

    public bool isClosePopup;
    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        // The click sound plays before the guard, so extra clicks still make a sound but do
        // nothing.
        if (isClosePopup) return;
       
        isClosePopup = true;
        // After a lost game, the lose screen is reopened and the flag cleared so the next close
        // takes the normal path.
        if (GameConstan._gameLostShow && GameLost.intance)
        {
            HidePopup();
            checkShowPopUp();
            GameConstan._gameLostShow = false;
            return;
        }

        // With no "Rate" key, a due rate counter shows the rate panel; once "Rate" exists, the
        // same condition opens fashion instead. Either way the counter resets to 0, and every
        // other case falls to OnShowSBR.
        if (GameSetting.isGamewin)
        {
            HidePopup();
            if (!PlayerPrefs.HasKey("Rate"))
            {
                if (GameSetting._showRate == GameSetting.Rate_Num && !UIGamePlayHandle.Instance.rate.gameObject.activeSelf && SkeletonIRVExample.HasInternet())
                {
                    UIGamePlayHandle.Instance.rate.gameObject.SetActive(true);
                    UIGamePlayHandle.Instance.rate.ShowRate();
                    GameSetting._showRate = 0;
                }
                else
                {
                    OnShowSBR();
                }
            }
            else
            {
                if (GameSetting._showRate == GameSetting.Rate_Num && !UIGamePlayHandle.Instance.rate.gameObject.activeSelf && SkeletonIRVExample.HasInternet())
                {
                 UIGamePlayHandle.Instance.OnShowFashion();
                   
                    GameSetting._showRate = 0;
                }
                else 
                {
                    OnShowSBR();
                }
            }
            return;
        }

        // Neither lost nor won: the popup just closes.
        HidePopup();
    }

    void checkShowPopUp()
    {
        if(GameSetting.isGameLose && UIGamePlayHandle.Instance)
        {
           UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
           UIGamePlayHandle.Instance.gameLost.ShowGamelose();
            
        }
    }

    void OnShowSBR()
    {
        // Offers appear when _showSP is a multiple of SP_Num; with SP_Num 3 that is 0, 3, 6. The
        // order is starter pack if not bought, then special offer, then fashion, and without
        // internet the map loads instead.
        if (GameSetting.SP_On == 1 && (GameSetting._showSP % GameSetting.SP_Num) == 0)
        {
            if (SkeletonIRVExample.HasInternet())
            {
             if (!PlayerPrefs.HasKey("BuyStaterPack"))
            {
                UIGamePlayHandle.Instance.OnShowStarterPack();
            }
             else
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
                Loading(0, GameConstan.id_map);
            }
            GameSetting._showSP = 0;
        }
        else
        {
            // The map load starts before the interstitial check.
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
        // With Ads_Num 2 an interstitial shows at counts 2, 4 and so on, but never at 0; the
        // counter is reset and saved after each show.
        if (GameSetting.MaxAdsEndgameTemp > 0 && GameSetting.MaxAdsEndgameTemp % GameSetting.Ads_Num == 0 && GameSetting.Ads_On == 1)
        {
            GameSetting.isShowadsBackmap = true;
            UpLtvController.Instance.showInterstitial(null, "SteakHouse_GameWin");
            GameSetting.OnLogEvent("Ads GameWin", 1);
            MyFirebaseTracking.ViewAdsInterstitial("Ads GameWin");
            GameSetting.MaxAdsEndgameTemp = 0;
            UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
        }
    }

    private void Loading(int timeAnimation, int nextScene)
    {
        // Shows the gameplay loading overlay and starts loading nextScene.
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    private void OnClickGiftButton(int typeReward)
    {
        this.uiRewardHandle.gameObject.SetActive(true);
        this.uiRewardHandle.OnRewardUpgradeSteakHouse(typeReward);
    }

    /// <summary>
    /// Waits 2.5 real seconds, ignoring timeScale, then opens the reward for ids 1 to 3; any other
    /// id does nothing.
    /// </summary>
    IEnumerator ShowRewardUpgrade(int id)
    {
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

    private void OnPlayEffectLoop(GameObject obj, Tweener tweenEffect, bool loop)
    {
        tweenEffect.Kill();
        tweenEffect.Restart(true);
        // Chains scale tweens of 1.2, then 0.9, then 1; with loop set, only this first 1.2 tween
        // is looped, as a yoyo.
        tweenEffect = obj.transform.DOScale(new Vector3(1.2f, 1.2f, 1f), 0.5f).SetUpdate(true).OnComplete(()
            => obj.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.2f).SetUpdate(true).OnComplete(()
            => obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(()
            => obj.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).SetUpdate(true).OnComplete(() => { }))));
        if (loop)
        {
            tweenEffect.SetLoops(-1, LoopType.Yoyo).SetUpdate(true);
        }
    }

    public void OnRefreshData()
    {
        // Current values come from the label text, so the count starts from what is shown: label
        // 100 and gem 150 counts 100 to 150 over one second.
        int gemText = int.Parse(this.txtGem.text);
        int coinText = int.Parse(this.txtCoin.text);

        if (gemText != GameConstan.GetGem())
        {
            DOTween.To(() => gemText, x => gemText = x, GameConstan.GetGem(), 1f).SetUpdate(true).OnUpdate(() =>
            {
                this.txtGem.text = gemText.ToString();

            });
            // One sound plays for each currency that changed.
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        }

        if (coinText != GameConstan.GetCoin())
        {
            DOTween.To(() => coinText, x => coinText = x, GameConstan.GetCoin(), 1f).SetUpdate(true).OnUpdate(() =>
            {
                this.txtCoin.text = coinText.ToString();
            });
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        }
    }

    public void OnUpdateData(bool isPlayAnimation = false)
    {
        this.OnRefreshData();
        this.OnUpdateProgress(isPlayAnimation);
    }

    public void OnUpdateProgress(bool isPlayAnimation)
    {
        // Stored progress is divided by 26, so 13 gives 0.5.
        float progress = PlayerPrefs.GetInt("STEAKHOUSE_UPGRADE_PROGRESS", 0) / 26f;
    }

    /// <summary>
    /// startPos is in the parent's local space and defaults to its origin.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3())
    {
        GameObject effect = Instantiate(this.prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1f, 1f, 1f);
        effect.transform.localPosition = startPos;
    }
}
