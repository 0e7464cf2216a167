/*
 * Runs a rewarded-ad popup that offers one randomly rolled prize. Start rolls the prize into Type.
 * showVideo requests a rewarded video and, on success, hides the ad prompt and calls ShowReward,
 * which fills in the coin, gem or booster panel for that Type and schedules an automatic claim
 * after ten seconds. ClaimBtnClick, reached from the claim button or that timer, grants the prize
 * behind the AutoClaim guard and animates the panel away, and Hide then shrinks the background and
 * deactivates the popup. Type and AutoClaim are the state these methods share.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using DG.Tweening;
using System;

public class CustomerAds : MonoBehaviour
{
    public static ManageLevel instance;
    [SerializeField] GameObject imgBG, imgBlack;
    [SerializeField] GameObject BoxReward, GroupCoins, GroupGems, GropBoost;
    [SerializeField] Text coinNum, gemNum, BoostNum, NameBoost, HeartIntinifi;
    [SerializeField] Button ButtonClaim, ButtonAds;

    /// <summary>
    /// Indexed directly by Type in ShowReward, so entries 1 through 9 must exist; index 0 is never
    /// read here.
    /// </summary>
    [SerializeField] Sprite[] img_Boost;
    /// <summary>
    /// Assigned in Start, so it stays null until Start has run on the first activation.
    /// </summary>
    public static CustomerAds Instance { get; set; }
    /// <summary>
    /// Prize code: 0 is coins, 10 is gems, 1 to 8 are boosters and 9 is the infinite heart;
    /// ShowReward and ClaimBtnClick both switch on it.
    /// </summary>
    int Type;
    [SerializeField] Image imgBoost;
    /// <summary>
    /// Becomes true on the first claim and is not reset here, so a button press and the delayed
    /// Invoke together still grant the prize only once.
    /// </summary>
    bool AutoClaim;
    /// <summary>
    /// Runs on every activation, so the dark overlay and background, which showVideo hides after a
    /// successful ad, come back whenever the popup is shown again. In the iPad scene the background
    /// is drawn at 80% size and raised by 100 units.
    /// </summary>
    void OnEnable()
    {
        imgBlack.SetActive(true);
        imgBG.SetActive(true);
        if(GameSetting.isSceneIPAD){
            this.imgBG.transform.localScale = Vector3.one * 0.8f;
            this.imgBG.transform.localPosition = new Vector3(0, 100, 0);
        }
    }
    /// <summary>
    /// Start runs once per component, so the prize is rolled on the first activation only and kept
    /// through later hide and show cycles.
    /// </summary>
    private void Start()
    {
        Instance = this;
        
        // Weighted draw: each branch compares rd with a running sum of the prize percentages, so
        // before any re-roll each prize gets as many of the 99 possible rolls as its own
        // percentage. For example, with coins 30 and gem 20, rolls 0 to 29 give coins (Type 0) and
        // 30 to 49 give gems (Type 10). A roll beyond every sum falls through to Type 9.
        while (true) {
            // The integer overload of Random.Range excludes its upper bound, so rd runs from 0 to
            // 98.
            int rd = UnityEngine.Random.Range(00, 99);

            if(rd < GameSetting.Per_customerAds_coins) {
                Type = 0;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem) {
                Type = 10;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1) {
                // In restaurant 1, a booster whose unlock level has not been reached yet is not
                // offered; continue throws away the whole roll and draws again, which spreads that
                // booster's share across the prizes still allowed.
                if(GameSetting.Num_Levels < GameSetting.LevBossterNofire && GameSetting.IDRestaurant == 1) {
                    continue;
                }else {
                    Type = 1;
                }
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2) {
                // Same unlock rule, checked against LevBossterPrice.
                if(GameSetting.Num_Levels < GameSetting.LevBossterPrice && GameSetting.IDRestaurant == 1) {
                    continue;
                }else {
                    Type = 2;
                }
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3) {
                // Same unlock rule, checked against LevBossterTimer.
                if(GameSetting.Num_Levels < GameSetting.LevBossterTimer && GameSetting.IDRestaurant == 1) {
                    continue;
                }else {
                    Type = 3;
                }
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3 + GameSetting.Per_customerAds_boost4) {
                Type = 4;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3 + GameSetting.Per_customerAds_boost4 + GameSetting.Per_customerAds_boost5) {
                Type = 5;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3 + GameSetting.Per_customerAds_boost4 + GameSetting.Per_customerAds_boost5 + GameSetting.Per_customerAds_boost6) {
                Type = 6;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3 + GameSetting.Per_customerAds_boost4 + GameSetting.Per_customerAds_boost5 + GameSetting.Per_customerAds_boost6 + GameSetting.Per_customerAds_boost7) {
                Type = 7;
            }else if(rd < GameSetting.Per_customerAds_coins + GameSetting.Per_customerAds_gem + GameSetting.Per_customerAds_boost1 + GameSetting.Per_customerAds_boost2 + GameSetting.Per_customerAds_boost3 + GameSetting.Per_customerAds_boost4 + GameSetting.Per_customerAds_boost5 + GameSetting.Per_customerAds_boost6 + GameSetting.Per_customerAds_boost7 + GameSetting.Per_customerAds_boost8) {
                Type = 8;
            }else {
                Type = 9;
            }
            // Reached only after a Type has been set, so this is the one exit from the retry loop.
            break;
        }


        // The popup opens with only the watch-ad button; ShowReward switches the claim button on
        // later.
        ButtonAds.gameObject.SetActive(true);
        ButtonClaim.gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Shrinks the background to GameSupportUI.endScale over timeClose. SetUpdate(true) runs the
    /// tween on unscaled time so it finishes while the game is paused, and deactivation waits for
    /// it to complete.
    /// </summary>
    public void Hide()
    {
        this.imgBG.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate ()
        {
            this.HideComplete();
        });
    }
    /// <summary>
    /// Deactivates the popup first, then calls ManageLevel's ReUpdateUI; that call is skipped when
    /// no ManageLevel instance exists.
    /// </summary>
    void HideComplete()
    {
        this.gameObject.SetActive(false);
        if(ManageLevel.Instance) {
            ManageLevel.Instance.ReUpdateUI();
        }
    }
    /// <summary>
    /// Clears GameSetting.isShowCustomerAds and does nothing else.
    /// </summary>
    public void ShowPopUp(int level)
    {
        GameSetting.isShowCustomerAds = false;
    }

    /// <summary>
    /// Plays the click sound, then requests a rewarded video tagged "CustomerAds" when a connection
    /// is available, or opens the no-internet UI instead.
    /// </summary>
    public void showVideo()
    {
        AudioManage.instance.PlayButtonClick();
        // Unity's bool conversion is false once the object has been destroyed, so a click arriving
        // after teardown goes no further.
        if (this.gameObject)
        {
            if (SkeletonIRVExample.HasInternet())
            {
                ExternalModules.UpLTV.UpLtvController.Instance.showRewardVideo((b)=>{
                    // The prize panel opens only when the callback passes true; on false the ad
                    // button stays visible and nothing else changes.
                    if(b){
                        // The overlay, background and ad button are hidden first so BoxReward is
                        // shown on its own.
                        imgBlack.SetActive(false);
                        imgBG.SetActive(false);
                        ButtonAds.gameObject.SetActive(false);
                        ShowReward();
                    }
                },"CustomerAds");
            }
            else
            {
                UIMapHandle.Instance.OnInitUINoInternet();
            }
        }
    }

    /// <summary>
    /// Opens BoxReward with a congratulation sound, fills in the group that matches Type and shows
    /// the claim button. If no claim has happened yet, ClaimBtnClick is scheduled through Invoke
    /// after 10 seconds, so the prize is granted even when the player never taps.
    /// </summary>
    public void ShowReward()
    {
        BoxReward.SetActive(true);
        AudioManage.instance.PlayCongrat();
        switch (Type)
        {
            case 0:
                coinNum.text = "+" + GameSetting.Customerads_coins;
                // Position and scale are reset because ClaimBtnClick slides the group up to y 135
                // and sets its scale to zero; every case repeats this reset.
                GroupCoins.transform.localPosition = Vector3.zero;
                GroupCoins.transform.localScale = Vector3.one;
                GroupCoins.SetActive(true);
                break;
            case 1:
                NameBoost.text = "Super Cooker";
                BoostNum.text = "x " + GameSetting.Customerads_Boost1;
                // The sprite index equals Type, so booster 1 uses img_Boost[1], and so on up to
                // index 9.
                imgBoost.sprite = img_Boost[1];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 2:
                NameBoost.text = "Cook doubler";
                BoostNum.text = "x " + GameSetting.Customerads_Boost2;
                imgBoost.sprite = img_Boost[2];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 3:
                NameBoost.text = "Double Profit";
                BoostNum.text = "x " + GameSetting.Customerads_Boost3;
                imgBoost.sprite = img_Boost[3];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 4:

                NameBoost.text = "Speed";
                BoostNum.text = "x " + GameSetting.Customerads_Boost4;
                imgBoost.sprite = img_Boost[4];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 5:
                NameBoost.text = "Patience";
                BoostNum.text = "x " + GameSetting.Customerads_Boost5;
                imgBoost.sprite = img_Boost[5];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 6:
                NameBoost.text = "Fast Cooking";
                BoostNum.text = "x " + GameSetting.Customerads_Boost6;
                imgBoost.sprite = img_Boost[6];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 7:
                NameBoost.text = "+30 seconds";
                BoostNum.text = "x " + GameSetting.Customerads_Boost7;
                imgBoost.sprite = img_Boost[7];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 8:
                NameBoost.text = "+3 customers";
                BoostNum.text = "x " + GameSetting.Customerads_Boost8;
                imgBoost.sprite = img_Boost[8];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 9:
                NameBoost.text = "Infinite Heart";
                // Only the heart prize switches on HeartIntinifi, which shows a fixed 30' label.
                HeartIntinifi.gameObject.SetActive(true);
                HeartIntinifi.text = "30'";
                // A configured count of zero is raised to 1 and written back into GameSetting, so
                // the label reads "x 1" rather than "x 0".
                if(GameSetting.Customerads_HeartIntinifi == 0){
                    GameSetting.Customerads_HeartIntinifi = 1;
                }
                BoostNum.text = "x " + GameSetting.Customerads_HeartIntinifi;
                imgBoost.sprite = img_Boost[9];
                GropBoost.transform.localPosition = Vector3.zero;
                GropBoost.transform.localScale = Vector3.one;
                GropBoost.SetActive(true);
                break;
            case 10:
                gemNum.text = "+" + GameSetting.Customerads_gems;
                GroupGems.transform.localPosition = Vector3.zero;
                GroupGems.transform.localScale = Vector3.one;
                GroupGems.SetActive(true);
                break;
            default:
                break;
        }
        ButtonClaim.gameObject.SetActive(true);
        if(AutoClaim == false) {
            Invoke(nameof(ClaimBtnClick), 10f);
        }
    }

    /// <summary>
    /// Grants the prize at most once. The first call, from the button or the 10 second Invoke, sets
    /// AutoClaim, and any later call returns without doing anything. For each Type it slides the
    /// shown group up to y 135 in half a second on unscaled time. When the slide completes, the
    /// group is hidden by zeroing its scale, the reward is added and Hide is called.
    /// </summary>
    public void ClaimBtnClick()
    {
        if(AutoClaim == false) {
            AudioManage.instance.PlayButtonClick();
            AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
            // Set before the tween starts, so a second call during the half-second slide is
            // already blocked, even though the reward itself is only applied when the tween
            // completes.
            AutoClaim = true;
            switch (Type)
            {
                case 0:
                    GroupCoins.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GroupCoins.transform.localScale = Vector3.zero;
                        // Coins go through UpdateCoinGemEffect with a gem amount of 0; case 10
                        // mirrors this for gems with a coin amount of 0.
                        GameSetting.UpdateCoinGemEffect(GameSetting.Customerads_coins,0);
                        Hide();
                    });
                    break;
                case 1:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        // Cases 1 to 8 add the configured amount for their Type directly onto one
                        // GameData counter each; this case raises boostNoFire by
                        // Customerads_Boost1.
                        GameData.boostNoFire += GameSetting.Customerads_Boost1;
                        Hide();
                    });
                    break;
                case 2:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostTimer += GameSetting.Customerads_Boost2;
                        Hide();
                    });
                    break;
                case 3:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostPrice += GameSetting.Customerads_Boost3;
                        Hide();
                    });
                    break;
                case 4:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostShoeSpeed += GameSetting.Customerads_Boost4;
                        Hide();
                    });
                    break;
                case 5:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostPatience += GameSetting.Customerads_Boost5;
                        Hide();
                    });
                    break;
                case 6:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostFastCook += GameSetting.Customerads_Boost6;
                        Hide();
                    });
                    break;
                case 7:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostNeedMoreTime += GameSetting.Customerads_Boost7;
                        Hide();
                    });
                    break;
                case 8:
                    GropBoost.transform.DOLocalMove(new Vector3(1, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        GameData.boostNeedMoreCus += GameSetting.Customerads_Boost8;
                        Hide();
                    });
                    break;
                case 9:
                    GropBoost.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GropBoost.transform.localScale = Vector3.zero;
                        // The heart prize stores the current local time as text under the
                        // ImmortalHeart key, then calls TopBarMap.Instance.TimeImmortalHeart.
                        UserDataUtils.SetString("ImmortalHeart", System.DateTime.Now.ToString());
                        TopBarMap.Instance.TimeImmortalHeart();
                        Hide();
                    });
                    break;

                case 10:
                    GroupGems.transform.DOLocalMove(new Vector3(0, 135, 0), 0.5f).SetUpdate(true).OnComplete(delegate ()
                    {
                        GroupGems.transform.localScale = Vector3.zero;
                        GameSetting.UpdateCoinGemEffect(0,GameSetting.Customerads_gems);
                        Hide();
                    });
                    break;
                default:
                    break;
            }
        }
        
    }
}
