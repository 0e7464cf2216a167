/*
 * Runs the booster shop: it shows how many of each of eight boosters the player owns, decides
 * which shop slots are open or locked, and sells packs of three boosters for gems. OnEnable fills
 * every count label and calls ShowOpenItem or ShowLockItem for each slot, which also writes the
 * prices that BuyBossterItem later parses back from txtPrice. ClickBuyBoost deducts gems through
 * GameConstan, adds to the counters in GameSupport.GameData and refreshes the top bar and any open
 * shop controllers. When gems run short it routes through ShowStarterPack to an offer, the gem
 * shop or PopupMoney.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSupport;
using I2.Loc;

public class BuyBosster : MonoBehaviour {
    /// <summary>
    /// Per-slot objects shown only while that slot is open; OnEnable toggles indices 0 to 5 and
    /// leaves 6 and 7 as they are.
    /// </summary>
    [SerializeField]
    private GameObject[] LstNumBoost;
    [SerializeField]
    private WarningManage _warning;
    /// <summary>
    /// Price labels by slot index; ShowOpenItem writes them as plain digits so BuyBossterItem can
    /// read them back with int.Parse.
    /// </summary>
    [SerializeField]
    private Text[] txtPrice;
    /// <summary>
    /// Owned-count labels, ordered by booster kind rather than by shop slot: 0 extra customers, 1
    /// extra time, 2 shoe speed, 3 patience, 4 fast cook, 5 no fire, 6 timer, 7 price.
    /// </summary>
    public Text[] txtNumBosst;
    /// <summary>
    /// Price buttons by slot; locking hides them and turns off their Button, so a locked slot
    /// cannot be bought from its button.
    /// </summary>
    [SerializeField]
    private Image[] LstBtnPrice;
    /// <summary>
    /// Lock sprites by slot index, swapped in by ShowLockItem; listIcon holds the matching open
    /// sprites.
    /// </summary>
    [SerializeField]
    private Sprite[] Spr_Lock;
    public Text[] txtLvUnlock;
    public GameObject PopupInfor;
    public GameObject PopupMoney;
    [SerializeField]
    private Image[] LstIconBoost;

    public Text txtNameBoost;
    public Text txtContent;
    public Image iconBoost;
    [SerializeField]
    private Sprite[] listIcon;
    [SerializeField]
    private GameObject[] listSpine;
    /// <summary>
    /// Set on every OnEnable and never cleared here, so it still refers to this object after it is
    /// disabled.
    /// </summary>
    public static BuyBosster Instance { get; set; }
    /// <summary>
    /// Level reached in the current restaurant, read from the PlayerPrefs key "Levels_" plus the
    /// restaurant id, with a default of 1. It is used only for the unlock checks on slots 3 to 5.
    /// </summary>
    int _levelUnlock;
    private void OnEnable() {
        Instance = this;
		
		_levelUnlock = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant, 1);

        // A count above zero is shown as it is; zero or any negative count reads "You have 0".
        // ReUpdateBoots repeats this block so other code can refresh the labels without re-running
        // the lock logic.
        if (GameSupport.GameData.boostNeedMoreCus > 0) txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
        else txtNumBosst[0].text = "You have 0";
        if (GameSupport.GameData.boostNeedMoreTime > 0) txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
        else txtNumBosst[1].text = "You have 0";
        if (GameSupport.GameData.boostShoeSpeed > 0) txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
        else txtNumBosst[2].text = "You have 0";
        if (GameSupport.GameData.boostPatience > 0) txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
        else txtNumBosst[3].text = "You have 0";
        if (GameSupport.GameData.boostFastCook > 0) txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
        else txtNumBosst[4].text = "You have 0";
        if (GameSupport.GameData.boostNoFire > 0) txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
        else txtNumBosst[5].text = "You have 0";
        if (GameSupport.GameData.boostTimer > 0) txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
        else txtNumBosst[6].text = "You have 0";
        if (GameSupport.GameData.boostPrice > 0) txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
        else txtNumBosst[7].text = "You have 0";

        // Slots 0 to 2 open only once their PlayerPrefs unlock key exists; until then the lock
        // text names the unlock level taken from GameSetting.
        if (PlayerPrefs.HasKey("UnlockNofire")) {
            LstNumBoost[0].SetActive(true);
            ShowOpenItem(0, GameSetting.PriceNoFire);
        } else {
            LstNumBoost[0].SetActive(false);
            ShowLockItem(0, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterNofire);
        }
        if (PlayerPrefs.HasKey("UnlockTimer")) {
            LstNumBoost[1].SetActive(true);
            ShowOpenItem(1, GameSetting.PriceSpeedCook);
        } else {
            LstNumBoost[1].SetActive(false);
            ShowLockItem(1, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterTimer);
        }
        if (PlayerPrefs.HasKey("UnlockPrice")) {
            LstNumBoost[2].SetActive(true);
            ShowOpenItem(2, GameSetting.PriceDoubleCoin);
        } else {
            LstNumBoost[2].SetActive(false);
            ShowLockItem(2, LocalizationManager.GetTranslation("Unlockatlevel") + " " + GameSetting.LevBossterPrice);
        }

        // Slots 3 to 5 open if the matching tutorial key exists, the saved level passes the
        // threshold, or the restaurant id is above 1. Example: with _levelUnlock 5 in restaurant 1
        // and no tutorial keys, slot 3 opens because 5 > 4, while slot 4 stays locked because 5 >
        // 5 is false.
        if (PlayerPrefs.HasKey("TutorialSpeed") || _levelUnlock > 4 || GameSetting.IDRestaurant > 1) {
            LstNumBoost[3].SetActive(true);
            ShowOpenItem(3, GameSetting.PriceSpeedCharacter);
        } else {
            LstNumBoost[3].SetActive(false);
            ShowLockItem(3, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 4);
        }
        if (PlayerPrefs.HasKey("TutorialPatience") || _levelUnlock > 5 || GameSetting.IDRestaurant > 1) {
            LstNumBoost[4].SetActive(true);
            ShowOpenItem(4, GameSetting.PricePartience);
        } else {
            LstNumBoost[4].SetActive(false);
            ShowLockItem(4, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 5);
        }
        if (PlayerPrefs.HasKey("TutorialFastcook") || _levelUnlock > 6 || GameSetting.IDRestaurant > 1) {
            LstNumBoost[5].SetActive(true);
            ShowOpenItem(5, GameSetting.PriceBoost3);
        } else {
            LstNumBoost[5].SetActive(false);
            ShowLockItem(5, LocalizationManager.GetTranslation("Unlockatlevel") + " " + 6);
        }
        // Slots 6 and 7 have no lock condition and are opened on every enable.
        ShowOpenItem(6, GameSetting.Price3Customer);
        ShowOpenItem(7, GameSetting.Price30s);
    }
    /// <summary>
    /// Refreshes the count labels exactly as the start of OnEnable does, without touching slot lock
    /// state.
    /// </summary>
    public void ReUpdateBoots() {
        if (GameSupport.GameData.boostNeedMoreCus > 0) txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
        else txtNumBosst[0].text = "You have 0";
        if (GameSupport.GameData.boostNeedMoreTime > 0) txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
        else txtNumBosst[1].text = "You have 0";
        if (GameSupport.GameData.boostShoeSpeed > 0) txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
        else txtNumBosst[2].text = "You have 0";
        if (GameSupport.GameData.boostPatience > 0) txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
        else txtNumBosst[3].text = "You have 0";
        if (GameSupport.GameData.boostFastCook > 0) txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
        else txtNumBosst[4].text = "You have 0";
        if (GameSupport.GameData.boostNoFire > 0) txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
        else txtNumBosst[5].text = "You have 0";
        if (GameSupport.GameData.boostTimer > 0) txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
        else txtNumBosst[6].text = "You have 0";
        if (GameSupport.GameData.boostPrice > 0) txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
        else txtNumBosst[7].text = "You have 0";
    }
    /// <summary>
    /// Compares the gem total with the price read back from the slot's label, so it depends on
    /// OnEnable having written that slot through ShowOpenItem. Too few gems shows warning 0;
    /// otherwise slots 0, 1 and 2 show warnings 1, 2 and 3, and any other slot does nothing.
    /// </summary>
    public void BuyBossterItem(int id) {
        AudioManage.instance.PlayButtonClick();

        if (GameConstan.GetGem() < int.Parse(txtPrice[id].text)) {
            _warning.gameObject.SetActive(true);
            _warning.ID = 0;
            _warning.ShowWarning();
        } else {
            switch (id) {
                case 0:
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 1;
                    _warning.ShowWarning();
                    break;
                case 1:
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 2;
                    _warning.ShowWarning();
                    break;
                case 2:
                    _warning.gameObject.SetActive(true);
                    _warning.ID = 3;
                    _warning.ShowWarning();
                    break;
            }
        }
    }
    /// <summary>
    /// Buys three of one booster. typeBoost is the shop slot index, and each case pairs that slot's
    /// price with a booster counter and its label: 0 no fire, 1 timer, 2 price, 3 shoe speed, 4
    /// patience, 5 fast cook, 6 extra customers, 7 extra time. Example: with 50 gems and a slot
    /// price of 30, the total drops to 20 and the counter rises by 3.
    /// </summary>
    public void ClickBuyBoost(int typeBoost) {
        AudioManage.instance.PlayButtonClick();
        switch (typeBoost) {
            case 0:
                // The gem total is saved to Current_Gems_Temp before any deduction, so it holds
                // the pre-purchase value whether or not the purchase goes through.
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceNoFire) {
                    // The deduction comes before the refresh calls so the top bar and shop
                    // controllers read the new total.
                    GameConstan.AddGem(-GameSetting.PriceNoFire);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostNoFire += 3;
                    txtNumBosst[5].text = "You have " + GameSupport.GameData.boostNoFire;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_0", "booster_no_fire", false);
                } else {
                    // With too few gems and no network, only the no-internet popup appears and no
                    // offer is tried.
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 1:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceSpeedCook) {
                    GameConstan.AddGem(-GameSetting.PriceSpeedCook);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostTimer += 3;
                    txtNumBosst[6].text = "You have " + GameSupport.GameData.boostTimer;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_1", "booster_timer", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 2:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceDoubleCoin) {
                    GameConstan.AddGem(-GameSetting.PriceDoubleCoin);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostPrice += 3;
                    txtNumBosst[7].text = "You have " + GameSupport.GameData.boostPrice;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_2", "booster_price", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 3:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceSpeedCharacter) {
                    GameConstan.AddGem(-GameSetting.PriceSpeedCharacter);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostShoeSpeed += 3;
                    txtNumBosst[2].text = "You have " + GameSupport.GameData.boostShoeSpeed;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_6", "booster_gameplay1", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 4:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PricePartience) {
                    GameConstan.AddGem(-GameSetting.PricePartience);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostPatience += 3;
                    txtNumBosst[3].text = "You have " + GameSupport.GameData.boostPatience;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_5", "booster_gameplay2", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 5:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.PriceBoost3) {
                    GameConstan.AddGem(-GameSetting.PriceBoost3);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostFastCook += 3;
                    txtNumBosst[4].text = "You have " + GameSupport.GameData.boostFastCook;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_7", "booster_gameplay3", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 6:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.Price3Customer) {
                    GameConstan.AddGem(-GameSetting.Price3Customer);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostNeedMoreCus += 3;
                    txtNumBosst[0].text = "You have " + GameSupport.GameData.boostNeedMoreCus;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_3", "booster_customer", false);
                } else {
                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
            case 7:
                GameSetting.Current_Gems_Temp = GameConstan.GetGem();
                if (GameConstan.GetGem() >= GameSetting.Price30s) {
                    GameConstan.AddGem(-GameSetting.Price30s);
                    if (TopBarMap.Instance != null)
                        TopBarMap.Instance.UpdateCoinsGemEffect();
                    GameSupport.GameData.boostNeedMoreTime += 3;
                    txtNumBosst[1].text = "You have " + GameSupport.GameData.boostNeedMoreTime;
                    if (ShopController.Instance) ShopController.Instance.UpdateCoinGemShop();
                    if (BoostShopController.Instance) BoostShopController.Instance.UpdateCoinGemShop();
                    MyFirebaseTracking.ClickBuyItem("boost_pack_4", "booster_30s", false);
                } else {

                    if (GameSupport.GameSupportUI.OnGetNetworkStatus() == false) {
                        GameSetting.showNoInternetPopup();
                        return;
                    }
                    ShowStarterPack();
                }
                break;
        }
    }
    public void ShowInforBoost(int typeBoost) {
        AudioManage.instance.PlayButtonClick();
        PopupInfor.SetActive(true);
        PopupInfor.GetComponent<UIPopupInfo>().ShowInforBoost(typeBoost);
    }
    public void CloseInfor() {
        AudioManage.instance.PlayButtonClick();
        PopupInfor.SetActive(false);
    }


    /// <summary>
    /// Puts a slot into its locked look: lock sprite, first icon child on, second off, price button
    /// hidden and non-interactable, and unlock text at font size 23. ShowOpenItem sets each of
    /// these the other way but leaves the txtLvUnlock text as it was.
    /// </summary>
    private void ShowLockItem(int id, string textUnlock) {
        LstIconBoost[id].sprite = Spr_Lock[id];
        LstIconBoost[id].transform.GetChild(0).gameObject.SetActive(true);
        LstIconBoost[id].transform.GetChild(1).gameObject.SetActive(false);
        LstBtnPrice[id].gameObject.SetActive(false);
        LstBtnPrice[id].GetComponent<Button>().interactable = false;
        txtLvUnlock[id].text = textUnlock;
        txtLvUnlock[id].fontSize = 23;
    }
    /// <summary>
    /// Sets the sprite, shows the icon children and the price button as ShowLockItem had them
    /// before, makes the button interactable and writes the price.
    /// </summary>
    private void ShowOpenItem(int id, int price) {
        // The price goes into txtPrice as digits with no other characters, which is the form
        // BuyBossterItem parses.
        LstIconBoost[id].sprite = listIcon[id];
        LstIconBoost[id].transform.GetChild(0).gameObject.SetActive(false);
        LstIconBoost[id].transform.GetChild(1).gameObject.SetActive(true);
        LstBtnPrice[id].gameObject.SetActive(true);
        LstBtnPrice[id].GetComponent<Button>().interactable = true;
        txtPrice[id].text = price + "";
    }

    /// <summary>
    /// Picks what to show when gems run short. With the starter pack unbought and a MapController
    /// instance present, the map shows it and the event is tracked. Otherwise, inside gameplay, an
    /// online player sees the starter pack, then the special offer once that is bought, then the
    /// gem tab of the shop once both are bought; offline players get the no-internet screen. With
    /// neither handler present, PopupMoney opens.
    /// </summary>
    private void ShowStarterPack() {
        if (!PlayerPrefs.HasKey("BuyStaterPack") && MapController.instance != null) {
            MapController.instance.OnShowStarterPack();
            MyFirebaseTracking.ShowStarterPack();
        } else {
            if (UIGamePlayHandle.Instance) {
                if (GameSupport.GameSupportUI.OnGetNetworkStatus()) {
                    if (!PlayerPrefs.HasKey("BuyStaterPack"))
                        UIGamePlayHandle.Instance.OnShowStarterPack();
                    else {
                        if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER")) {
                            UIGamePlayHandle.Instance.OnShowSpecialOffer();
                        } else
                            UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);
                    }
                } else
                    UIGamePlayHandle.Instance.OnInitNoInternet();
            } else {
                PopupMoney.SetActive(true);
            }

        }
    }
}
