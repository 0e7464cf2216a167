/*
 * Shows a gem-priced continue offer. On confirm, it either spends the gems and resumes the level,
 * or records the unmet need and opens a purchase screen. ShowNeedCus or ShowNeedTime must run
 * first, because they set isCus. That flag fixes the price read again in OnClickBuy and the answer
 * IsCustomerOffer gives. Resuming and losing go to GameManage when one is in the scene, and to
 * GamePlay otherwise.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Second-chance popup at the end of a failed level (UIGamePlayHandle.needBuyCus and
/// needBuyTimes): three more customers or thirty more seconds for gems. Short of gems, the
/// isNeedCus / isNeedTimer flag is set and the offers open; the shop reopens this popup after a
/// purchase.
/// </summary>
public class UINeedBuyHandle : MonoBehaviour
{
    public int type;
    public Text txtPrice;
    public Text txtGems;
    public Image imgBlack;

    /// <summary>
    /// True for the customer offer and false for the time offer;
    /// UIGamePlayHandle.OnUpdateChancePopup reads it back to choose which popup to reopen.
    /// </summary>
    private bool isCus;

    public void ShowNeedCus(int _type)
    {
        type = _type;
        isCus = true;
        Show(GameSetting.Price3Customer);
    }

    public void ShowNeedTime(int _type)
    {
        type = _type;
        isCus = false;
        Show(GameSetting.Price30s);
    }

    private void Show(int price)
    {
        if (txtPrice)
        {
            txtPrice.text = price.ToString();
        }
        if (txtGems)
        {
            txtGems.text = GameConstan.GetGem().ToString();
        }
        // The popup starts at zero scale, pops to startScale and then settles at realScale while
        // the backdrop fades in; SetUpdate(true) lets this run independently of timeScale.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void Hide()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void OnClickBuy()
    {
        AudioManage.instance.PlayButtonClick();
        int price = isCus ? GameSetting.Price3Customer : GameSetting.Price30s;
        // Example: with 20 gems and a price of 15, AddGem(-15) leaves 5 and the level continues;
        // with 10 gems nothing is spent.
        if (GameConstan.GetGem() >= price)
        {
            GameConstan.AddGem(-price);
            GameSetting.CUS_NUM += isCus ? 3 : 30;
            Hide();
            if (GameManage.Instance)
            {
                GameManage.Instance.ContinueLevel();
            }
            else if (GamePlay.Instance)
            {
                GamePlay.Instance.ContinueLevel();
            }
            return;
        }
        // Short of gems, the flag records which offer was wanted. Then the first not yet bought of
        // the starter pack or the special offer opens, and the shop's gem tab opens when both have
        // been bought.
        if (isCus)
        {
            GameSetting.isNeedCus = true;
        }
        else
        {
            GameSetting.isNeedTimer = true;
        }
        Hide();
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

    public void OnClickClose()
    {
        AudioManage.instance.PlayButtonClick();
        // Declining clears both need flags before the level is lost.
        GameSetting.isNeedCus = false;
        GameSetting.isNeedTimer = false;
        Hide();
        if (GameManage.Instance)
        {
            GameManage.Instance.Lose();
        }
        else if (GamePlay.Instance)
        {
            GamePlay.Instance.Lose();
        }
    }

    public bool IsCustomerOffer()
    {
        return isCus;
    }
}
