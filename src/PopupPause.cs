/*
 * Confirmation popup shown over the pause panel or the lost screen, with its own pop-in tween and
 * backdrop fade. btnYes and btnNo answer the leave-to-map question, and a yes ends in
 * PauseGameControll.BackWorldMap. btnYesLost and btnNoLost answer the lost screen: a yes either
 * buys a heart for 5 gems and replays, or sends the player to an offer or the shop.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PopupPause : MonoBehaviour
{
    public Image imgBlack;
    public Text txtLevel;
    private ShopController _shop;
    #region Function Pause
    private void HideComplete()
    {
        gameObject.SetActive(false);
    }

    public void ShowWarning()
    {
        AudioManage.instance.PlayButtonClick();
        // The level label is optional, and its text is set only when one is assigned.
        if (txtLevel)
        {
            txtLevel.text = "Level " + GameSetting.Num_Levels;
        }
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).
                   OnComplete(() =>
                   {
                       // Unlike the pause panel, no input gate is set when this settle tween ends.
                       transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
                       imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                   });
    }

    public void HideWarning()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).
                   OnComplete(() =>
                   {
                       HideComplete();
                   });
    }
    #endregion Funcion Pause

    #region Init Funciton
    public void btnYes()
    {
        AudioManage.instance.PlayButtonClick();
        GameSetting.DestroyAllCus();
        HideWarning();
        // Hides the pause panel first, then reaches it through UIGamePlayHandle because HidePause
        // has just cleared PauseGameControll.Instance. isInstant is still true, so BackWorldMap
        // goes ahead.
        PauseGameControll.Instance.HidePause();
        UIGamePlayHandle.Instance.gamePause.BackWorldMap();
    }

    public void btnNo()
    {
        AudioManage.instance.PlayButtonClick();
        HideWarning();
    }

    public void btnYesLost()
    {
        AudioManage.instance.PlayButtonClick();
        // Example: with 7 gems the player gets one heart, drops to 2 gems and the level replays;
        // with 4 gems the offer path runs instead.
        if (GameConstan.GetGem() >= 5)
        {
            GameConstan.AddHeart(1);
            GameConstan.AddGem(-5, true);
            gameObject.SetActive(false);
            UIGamePlayHandle.Instance.gameLost.Replay();
        }
        else
        {
            UIGamePlayHandle.Instance.gameLost.HideGamelose();
            // The popup is hidden only when this check reports internet; otherwise it stays open.
            if (SkeletonIRVExample.HasInternet())
            {
                HideWarning();
            }
            if (UIGamePlayHandle.Instance)
            {
                if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                {
                    // Offers are tried in order: the starter pack if never bought, then the
                    // special offer, then the gem shop flagged as a heart purchase.
                    if (!PlayerPrefs.HasKey("BuyStaterPack"))
                        UIGamePlayHandle.Instance.OnShowStarterPack();
                    else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                        UIGamePlayHandle.Instance.OnShowSpecialOffer();
                    else
                    {
                        UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                        UIGamePlayHandle.Instance.shopController.isBuyHeart = true;
                    }
                }
                else
                {
                    UIGamePlayHandle.Instance.OnInitNoInternet();
                }
            }
        }
    }

    public void btnNoLost()
    {
        AudioManage.instance.PlayButtonClick();
        UIGamePlayHandle.Instance.gameLost.BackMap();
        HideWarning();
    }
	#endregion Init function
}
