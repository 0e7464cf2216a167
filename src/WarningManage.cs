/*
 * Drives a confirmation popup whose behaviour is chosen by the integer ID, which ShowWarning
 * reads, so ID has to be set before it is called. ShowWarning uses ID to pick the title, message,
 * heart icon and either a single OK button or a Yes/No pair, then animates the panel in.
 * btnYesClick acts on the same ID: it routes to a purchase screen when gems are short, spends gems
 * on three uses of a booster, or trades 5 gems for a heart. HideWarning closes the popup through a
 * scale tween.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class WarningManage : MonoBehaviour
{
    public Text txtWarning;
    public Image imgBlack;
    public ShopController _shop;
    public GameObject _panel;
    public GameObject btnOK;
    public GameObject btnYes;
    public GameObject btnNo;
    public Image ImgHeart;
    public BuyBosster _buyBosster;
    /// <summary>
    /// ID 0 is the not-enough-gems prompt, 1 to 3 buy boosters, 5 buys a heart and 6 is an info
    /// message with only OK.
    /// </summary>
    public int ID;
    public Text txtTitle;

    public void btnYesClick()
    {
        AudioManage.instance.PlayButtonClick();
        switch (ID)
        {
            // The has-internet and no-internet branches route the same way. Only the has-internet
            // branch hides this popup first and logs Buy_Boost_ShowShop.
            case 0:
                if (SkeletonIRVExample.HasInternet())
                {
                    HideWarning();
                    if (UIGamePlayHandle.Instance)
                    {
                        // In gameplay, offers come in order: the starter pack while BuyStaterPack
                        // is absent from PlayerPrefs, then the special offer while
                        // BUY_SPECIAL_OFFER is absent, otherwise the gem tab of the shop. Without
                        // network status it shows the no-internet screen. On the map only the gem
                        // shop opens.
                        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                        {
                            if (!PlayerPrefs.HasKey("BuyStaterPack"))
                            {
                                UIGamePlayHandle.Instance.OnShowStarterPack();
                            }
                            else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                            {
                                UIGamePlayHandle.Instance.OnShowSpecialOffer();
                            }
                            else
                            {
                                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                            }
                        }
                        else
                        {
                            UIGamePlayHandle.Instance.OnInitNoInternet();
                        }
                    }
                    else if (UIMapHandle.Instance)
                    {
                        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                    }
                    GameSetting.OnLogEvent("Buy_Boost_ShowShop", 1);

                }
                else
                {
                    if (UIGamePlayHandle.Instance)
                    {
                        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                        {
                            if (!PlayerPrefs.HasKey("BuyStaterPack"))
                            {
                                UIGamePlayHandle.Instance.OnShowStarterPack();
                            }
                            else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                            {
                                UIGamePlayHandle.Instance.OnShowSpecialOffer();
                            }
                            else
                            {
                                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                            }
                        }
                        else
                        {
                            UIGamePlayHandle.Instance.OnInitNoInternet();
                        }

                    }
                    else if (UIMapHandle.Instance)
                    {
                        UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                    }


                }
                break;
            case 1:
                // Cases 1 to 3 each take GameConstan.gem_buyBoost gems, add three uses to one
                // booster and write the new count to txtNumBosst at index 0, 1 or 2. For example,
                // 2 timer boosters become 5 and the text reads "You have: 5". _buyBosster and
                // _shop have to be assigned, since their texts are written directly.
                GameConstan.AddGem(-GameConstan.gem_buyBoost, true);
                if (!PlayerPrefs.HasKey("BossterNofire"))
                {
                    GameData.boostNoFire += 3;
                }
                else
                {
                    GameData.boostNoFire += 3;
                }
                _buyBosster.txtNumBosst[0].text = "You have: " + GameData.boostNoFire;
                HideWarning();
                _shop.txtCoins.text= GameConstan.GetCoin().ToString();
                _shop.txtGems.text= GameConstan.GetGem().ToString();
                break;
            case 2:
                GameConstan.AddGem(-GameConstan.gem_buyBoost, true);
                GameData.boostTimer += 3;
                _buyBosster.txtNumBosst[1].text = "You have: " + GameData.boostTimer;
                HideWarning();
                _shop.txtCoins.text = GameConstan.GetCoin().ToString();
                _shop.txtGems.text = GameConstan.GetGem().ToString();
                break;
            case 3:
                GameConstan.AddGem(-GameConstan.gem_buyBoost, true);
                GameData.boostPrice += 3;
                _buyBosster.txtNumBosst[2].text = "You have: " + GameData.boostPrice;
                HideWarning();
                _shop.txtCoins.text = GameConstan.GetCoin().ToString();
                _shop.txtGems.text = GameConstan.GetGem().ToString();
                break;
            case 4:
                break;
            case 5:
                // The gem total before the 5-gem charge is kept in GameSetting.Current_Gems_Temp.
                // Then the top bar refresh runs, a heart is added, the popup hides and PlusHeart
                // runs, all through TopBarMap.Instance.
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                GameConstan.AddGem(-5,isPlus:false);
                TopBarMap.Instance.UpdateCoinsGemEffect();
                GameConstan.AddHeart(1);
                HideWarning();
                TopBarMap.Instance.PlusHeart();
                break;
        }

    }
    public void btnNoClick()
    {
        AudioManage.instance.PlayButtonClick();
        HideWarning();
    }
    /// <summary>
    /// The dim image goes away at once, while the panel shrinks to endScale on unscaled time. The
    /// panel is deactivated only when that tween completes.
    /// </summary>
    public void HideWarning()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            HideComplete();
        });
    }
    public void ShowWarning()
    {
        AudioManage.instance.PlaySoundSlide();
        // EnableButton runs first, so the button set matches ID before the texts are filled.
        EnableButton();
        if (ID == 0)
        {
            txtTitle.text = "Info";
            txtWarning.text = "You do not have enough gems. Do you want to buy more gems?";
            ImgHeart.gameObject.SetActive(false);

        }
        else if (ID == 5)
        {
            txtTitle.text = "Info";
            txtWarning.text = "Do you want to pay 5 gems for a heart?";
            ImgHeart.gameObject.SetActive(true);

        }
        else if (ID == 6)
        {
            // For ID 6 the message is not set here, so txtWarning keeps whatever it held when
            // ShowWarning was called.
            txtTitle.text = "Info";
            ImgHeart.gameObject.SetActive(false);
            
        }
        else
        {
            // Every ID other than 0, 5 and 6 gets this purchase confirmation.
            txtTitle.text = "Warning";
            txtWarning.text = "Are you sure you want to buy this product!";
            ImgHeart.gameObject.SetActive(false);
        }
        // The panel opens like the other popups: scale reset to zero, an OutBack pop to
        // startScale, then a settle to realScale while the dim image fades from 0 to fadeAmount.
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(value: true);
        imgBlack.OnSetAlphaImage(0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(isIndependentUpdate: true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(isIndependentUpdate: true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(isIndependentUpdate: true);
        });
    }
    private void HideComplete()
    {
        base.gameObject.SetActive(false);
    }
    private void ShowPanel()
    {
        _panel.SetActive(true);
    }
    /// <summary>
    /// ID 6 shows only OK; every other ID shows Yes and No and hides OK.
    /// </summary>
    private void EnableButton()
    {
        switch (ID)
        {
            case 6:
                btnOK.SetActive(true);
                btnYes.SetActive(false);
                btnNo.SetActive(false);
                break;
            default:
                btnOK.SetActive(false);
                btnYes.SetActive(true);
                btnNo.SetActive(true);
                break;
        }
    }
}
