using GameSupport;
using UnityEngine;

/// <summary>
/// UI router of the map scenes (world map and level map): holds the scene's popups and opens them
/// for the other scripts. Each popup shows itself when activated.
/// </summary>
public class UIMapHandle : MonoBehaviour
{
    public static UIMapHandle Instance;

    public ProcessLoading loading;
    public ShopController shopController;
    public UISpecialOfferHandle specialOffer;
    public UIGiftCodeHandle giftCode;
    public CustomerAds customerAds;
    public TutorialMap tutorialMap;
    public UIUpgradeBBQ upgradeBBQ;
    public UIUpgradeHandle upgradeBurger;
    public UIUpgradeSeafood upgradeSeafood;
    public UIUpgradeSteakHouse upgradeSteakhouse;
    public GameObject noAds;
    public GameObject rewardFB;
    public SpinWheel spinWheel;

    private void Awake()
    {
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    /// <summary>
    /// The no-internet notice destroys itself when closed, so a new one is made each time.
    /// </summary>
    public void OnInitUINoInternet()
    {
        OnCreateNoInternet(false);
    }

    /// <summary>
    /// Same notice, shown when a restaurant's bundle is missing and cannot be downloaded.
    /// </summary>
    public void OnInitUINoInternetBundle()
    {
        OnCreateNoInternet(true);
    }

    private void OnCreateNoInternet(bool isBundle)
    {
        GameObject canvas = GameObject.Find("Canvas");
        GameObject popup = Instantiate(Resources.Load<GameObject>("Prefabs/UI/UINoInternetWarning"));
        if (canvas)
        {
            popup.transform.SetParent(canvas.transform);
        }
        popup.transform.localScale = Vector3.one;
        popup.transform.localPosition = Vector3.zero;
        UINoInternetHandle handle = popup.GetComponent<UINoInternetHandle>();
        if (handle)
        {
            handle.isDownloadBundle = isBundle;
        }
        popup.SetActive(true);
    }

    public void OnShowShop(TAB_IAP tab)
    {
        shopController.isUpgrade = false;
        shopController.isBuyHeart = false;
        shopController.gameObject.SetActive(true);
        shopController.ShowShop(tab);
    }

    public void OnShowTutorial(int step)
    {
        tutorialMap.gameObject.SetActive(true);
        tutorialMap.SetStep(step);
    }

    public void onShowCustomerAds(int level)
    {
        customerAds.gameObject.SetActive(true);
        customerAds.ShowPopUp(level);
    }

    public void OnInitUINoAds()
    {
        noAds.SetActive(true);
    }

    public void OnShowSpecialOffer()
    {
        specialOffer.gameObject.SetActive(true);
        specialOffer.ShowSO();
    }

    public void OpenRewardFB()
    {
        rewardFB.SetActive(true);
    }

    public void OnShowGiftCode()
    {
        giftCode.gameObject.SetActive(true);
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

    public void OnShowSpinWheel()
    {
        spinWheel.gameObject.SetActive(true);
    }
}
