/*
 * Other scripts reach the gameplay popups through Instance, which Awake sets and OnDestroy clears
 * only while it still points to this handler. Each Show method activates the popup's object before
 * calling its own show routine, so the popup's OnEnable runs first; ShopController.OnEnable, for
 * one, sets its Instance and balance text before ShowShop animates it in.
 */
using GameSupport;
using UnityEngine;

/// <summary>
/// UI router of the gameplay scenes: holds the scene's popups and opens them for the other
/// scripts. Each popup shows itself when activated.
/// </summary>
public class UIGamePlayHandle : MonoBehaviour
{
    public static UIGamePlayHandle Instance;

    public ProcessLoading loading;
    public ShopController shopController;
    public PauseGameControll gamePause;
    public GameLost gameLost;
    public UIRateHandle rate;
    public UINeedBuyHandle needBuyCus;
    public UINeedBuyHandle needBuyTimes;
    public WarningAds warningAds;

    public IAPManagerStarterPack starterPack;
    public UISpecialOfferHandle specialOffer;
    public UINoInternetHandle noInternet;
    public GameObject noAds;
    public UIDecorateHandle fashion;
    public UIUpgradeBBQ upgradeBBQ;
    public UIUpgradeHandle upgradeBurger;
    public UIUpgradeSeafood upgradeSeafood;
    public UIUpgradeSteakHouse upgradeSteakhouse;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        // Clears only its own reference, so a different handler that has since set Instance keeps
        // it.
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void OnShowStarterPack()
    {
        starterPack.gameObject.SetActive(true);
        starterPack.ShowStarterPack();
    }

    public void OnShowSpecialOffer()
    {
        specialOffer.gameObject.SetActive(true);
        specialOffer.ShowSO();
    }

    public void OnInitNoInternet()
    {
        noInternet.gameObject.SetActive(true);
    }

    public void OnInitUINoAds()
    {
        noAds.SetActive(true);
    }

    public void OnShowShop(TAB_IAP tab)
    {
        // Both flags are cleared so that HideComplete does not return to the upgrade panel or the
        // lost popup; a caller that wants that return has to set the flag after this call.
        shopController.isUpgrade = false;
        shopController.isBuyHeart = false;
        shopController.gameObject.SetActive(true);
        shopController.ShowShop(tab);
    }

    public void OnShowFashion()
    {
        fashion.gameObject.SetActive(true);
    }

    /// <summary>
    /// After a purchase made for the second chance, the chance popup is shown again with the new
    /// balance.
    /// </summary>
    public void OnUpdateChancePopup()
    {
        // IsCustomerOffer is true only after ShowNeedCus has run on needBuyCus, so otherwise the
        // time offer reopens. The stored type is passed back unchanged.
        if (!needBuyCus.IsCustomerOffer())
        {
            needBuyTimes.gameObject.SetActive(true);
            needBuyTimes.ShowNeedTime(needBuyTimes.type);
        }
        else
        {
            needBuyCus.gameObject.SetActive(true);
            needBuyCus.ShowNeedCus(needBuyCus.type);
        }
    }

    public void onShowUpgradeBBQ()
    {
        upgradeBBQ.gameObject.SetActive(true);
    }

    public void onShowUpgradeBurger()
    {
        upgradeBurger.gameObject.SetActive(true);
    }

    public void onShowUpgradeSeafood()
    {
        upgradeSeafood.gameObject.SetActive(true);
    }

    public void onShowUpgradeSteakhouse()
    {
        upgradeSteakhouse.gameObject.SetActive(true);
    }
}
