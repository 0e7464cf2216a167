/*
 * Fills the restaurant statistics popup for GameSetting.IDRestaurant when it is enabled. It reads
 * saved upgrade levels, stars, boosters, earnings and customer counts, and turns them into texts,
 * percentages and animated radial bars. From this popup the player can open the purchase popup
 * (OpenMap) once the first restaurant's level reaches 15. The player can also start the
 * restaurant, which first makes sure the downloaded bundle for restaurants 2 to 4 is present and
 * loaded. Instance points to the most recently enabled popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mono.Data.Sqlite;

public class UnlockController : MonoBehaviour {
    private SqliteCommand _cmd;
    private SqliteDataReader _reader;
    public Text[] txtstar;
    public Text[] txtboot;
    public Text txtlevelcomplete, txtearcoint, txteargem, txtcusservice, txtcusserved;
    public Text txtupgrade, txtKitchen, txtInterior;
    public Text txtTitle;
    public Button[] button;
    public Image[] progesRadi;
    public OpenMap PopupBuyRes;
    public ProcessLoading Process;
    public Image IconServerd;
    [SerializeField]
    private Sprite[] sprServerd;

    public RectTransform BG;

    int kitchen_1;
    int kitchen_2;
    int kitchen_3;
    int kitchen_4;
    int kitchen_5;
    int Interior_1;
    int Interior_2;
    int Interior_3;
    int Interior_4;
    int Interior_5;
    int Interior_6;
    int Interior_7;
    int Interior_8;
    int Interior_9;
    int KitchenUp_Total;
    int Interior_Total;

    int TotalUpgradeRest;
    int TotalUpgradeKit;
    int TotalUpgradeIn;

    /// <summary>
    /// Set on every enable, so it refers to the last popup that was opened.
    /// </summary>
    public static UnlockController Instance { get; set; }

    void OnEnable() {
        Instance = this;
        if (GameSetting.isSceneIPAD) {
            BG.localScale = new Vector2(0.85f, 0.85f);
        }
        // Restaurant IDs start at 1, so ID 1 uses the first sprite.
        IconServerd.sprite = sprServerd[GameSetting.IDRestaurant - 1];
        this.gameObject.transform.DOScale(new Vector3(0, 0, 0), 0.5f).From().SetEase(Ease.OutBack);

        int star1 = PlayerPrefs.GetInt("star1_res" + GameSetting.IDRestaurant);
        int star2 = PlayerPrefs.GetInt("star2_res" + GameSetting.IDRestaurant);
        int star3 = PlayerPrefs.GetInt("star3_res" + GameSetting.IDRestaurant);
        // Booster counts default to 0 for a restaurant never played.
        int boot1 = PlayerPrefs.GetInt("usedboot1_res" + GameSetting.IDRestaurant, 0);
        int boot2 = PlayerPrefs.GetInt("usedboot2_res" + GameSetting.IDRestaurant, 0);
        int boot3 = PlayerPrefs.GetInt("usedboot3_res" + GameSetting.IDRestaurant, 0);
        int boot4 = PlayerPrefs.GetInt("usedboot4_res" + GameSetting.IDRestaurant, 0);
        int boot5 = PlayerPrefs.GetInt("usedboot5_res" + GameSetting.IDRestaurant, 0);
        int boot6 = PlayerPrefs.GetInt("usedboot6_res" + GameSetting.IDRestaurant, 0);

        // Each upgrade key defaults to 1 and has 1 subtracted, so an item never upgraded adds 0.
        // An item at saved level 3 adds 2.
        switch (GameSetting.IDRestaurant) {
            case 1:
                kitchen_1 = PlayerPrefsX.GetInt("BBQMachineBeer_Up", 1) - 1;
                kitchen_2 = PlayerPrefsX.GetInt("BBQPanMeat_up", 1) - 1;
                kitchen_3 = PlayerPrefsX.GetInt("BBQPanShirmp_Up", 1) - 1;
                kitchen_4 = PlayerPrefsX.GetInt("BBQPotSoup_Up", 1) - 1;
                Interior_1 = PlayerPrefsX.GetInt("BBQMeat_Up", 1) - 1;
                Interior_2 = PlayerPrefsX.GetInt("BBQCorn_Up", 1) - 1;
                Interior_3 = PlayerPrefsX.GetInt("BBQChili_Up", 1) - 1;
                Interior_4 = PlayerPrefsX.GetInt("BBQSuppose_Up", 1) - 1;
                Interior_5 = PlayerPrefsX.GetInt("BBQShirmp_Up", 1) - 1;
                Interior_6 = PlayerPrefsX.GetInt("BBQCucumber_Up", 1) - 1;
                Interior_7 = PlayerPrefsX.GetInt("BBQLemon_Up", 1) - 1;
                Interior_8 = PlayerPrefsX.GetInt("BBQBeer_Up", 1) - 1;
                Interior_9 = PlayerPrefsX.GetInt("BBQSoup_Up", 1) - 1;

                // Denominators for the percentages; each restaurant case sets its own.
                TotalUpgradeRest = 26;
                TotalUpgradeKit = 8;
                TotalUpgradeIn = 18;
                break;
            case 2:
                kitchen_1 = PlayerPrefsX.GetInt("Pan_Burger_Up", 1) - 1;
                kitchen_2 = PlayerPrefsX.GetInt("Pan_Hotdog_Up", 1) - 1;
                kitchen_3 = PlayerPrefsX.GetInt("Machine_Coffee_Up", 1) - 1;
                kitchen_4 = PlayerPrefsX.GetInt("Machine_Fried_Up", 1) - 1;
                Interior_1 = PlayerPrefsX.GetInt("Bun_Burger_Up", 1) - 1;
                Interior_2 = PlayerPrefsX.GetInt("Meat_Up", 1) - 1;
                Interior_3 = PlayerPrefsX.GetInt("Lectuce_Up", 1) - 1;
                Interior_4 = PlayerPrefsX.GetInt("Tomato_Up", 1) - 1;
                Interior_5 = PlayerPrefsX.GetInt("Bun_Hotdog_Up", 1) - 1;
                Interior_6 = PlayerPrefsX.GetInt("Sausage_Up", 1) - 1;
                Interior_7 = PlayerPrefsX.GetInt("Chetkup_Up", 1) - 1;
                Interior_8 = PlayerPrefsX.GetInt("Fried_Up", 1) - 1;
                Interior_9 = PlayerPrefsX.GetInt("Coffee_Up", 1) - 1;

                TotalUpgradeRest = 26;
                TotalUpgradeKit = 8;
                TotalUpgradeIn = 18;
                break;
            case 3:
                Interior_1 = PlayerPrefsX.GetInt("Fish_Up", 1) - 1;
                Interior_2 = PlayerPrefsX.GetInt("Lobster_Lemon_Up", 1) - 1;
                Interior_3 = PlayerPrefsX.GetInt("Fish_Vegie_Up", 1) - 1;
                Interior_4 = PlayerPrefsX.GetInt("Lobster_Up", 1) - 1;
                Interior_5 = PlayerPrefsX.GetInt("Lobster_Salad_Up", 1) - 1;
                Interior_6 = PlayerPrefsX.GetInt("Fish_Sauce_Up", 1) - 1;
                Interior_7 = PlayerPrefsX.GetInt("Coca_Up", 1) - 1;
                Interior_8 = PlayerPrefsX.GetInt("SSoup_Up", 1) - 1;
                // Restaurant 3 reads only eight interior items. Zeroing the ninth keeps a value
                // from a previous enable out of the sum, and its totals are 24 and 16 to match.
                Interior_9 = 0;
                kitchen_1 = PlayerPrefsX.GetInt("Pan_Fish_Up", 1) - 1;
                kitchen_2 = PlayerPrefsX.GetInt("Pan_Lobster_Up", 1) - 1;
                kitchen_3 = PlayerPrefsX.GetInt("Machine_Soda_Up", 1) - 1;
                kitchen_4 = PlayerPrefsX.GetInt("Pan_Soup_Up", 1) - 1;
                TotalUpgradeRest = 24;
                TotalUpgradeKit = 8;
                TotalUpgradeIn = 16;
                break;
            case 4:
                kitchen_1 = PlayerPrefsX.GetInt("Machine_Votka_Up", 1) - 1;
                kitchen_2 = PlayerPrefsX.GetInt("Pan_Meat_Up", 1) - 1;
                kitchen_3 = PlayerPrefsX.GetInt("Pan_Chicken_Up", 1) - 1;
                kitchen_4 = PlayerPrefsX.GetInt("Pot_Soup_Up", 1) - 1;

                Interior_1 = PlayerPrefsX.GetInt("Bittet_Up", 1) - 1;
                Interior_2 = PlayerPrefsX.GetInt("Mangtay_Up", 1) - 1;
                Interior_3 = PlayerPrefsX.GetInt("Bap_Up", 1) - 1;
                Interior_4 = PlayerPrefsX.GetInt("SotBittet_Up", 1) - 1;
                Interior_5 = PlayerPrefsX.GetInt("Duiga_Up", 1) - 1;
                Interior_6 = PlayerPrefsX.GetInt("Khoaitay_Up", 1) - 1;
                Interior_7 = PlayerPrefsX.GetInt("Rauga_Up", 1) - 1;
                Interior_8 = PlayerPrefsX.GetInt("Tuongot_Up", 1) - 1;
                Interior_9 = PlayerPrefsX.GetInt("Votka_Up", 1) - 1;

                TotalUpgradeRest = 26;
                TotalUpgradeKit = 8;
                TotalUpgradeIn = 18;
                break;

        }

        KitchenUp_Total = kitchen_1 + kitchen_2 + kitchen_3 + kitchen_4;
        Interior_Total = Interior_1 + Interior_2 + Interior_3 + Interior_4 + Interior_5 + Interior_6 + Interior_7 + Interior_8 + Interior_9;
        // Integer division truncates: 5 of 18 interior upgrades gives 500 / 18 = 27 %, and 3 of 8
        // kitchen upgrades gives 300 / 8 = 37 %.
        txtInterior.text = (100 * Interior_Total / TotalUpgradeIn) + " %";
        txtKitchen.text = (100 * KitchenUp_Total / TotalUpgradeKit) + " %";
        txtupgrade.text = (100 * (KitchenUp_Total + Interior_Total) / TotalUpgradeRest) + " %";
        // Stars are weighted by tier: 4 one-star, 3 two-star and 5 three-star results give 4 + 6 +
        // 15 = 25.
        int totalStar = star1 + (2 * star2) + (3 * star3);
        int first = 0;
        // Totals above 10 start the counter at 10 rather than 0.
        if (totalStar > 10) {

            first = 10;
        }
        Debug.LogError(totalStar / 120);

        if (totalStar > 0) {
            // Counts from first up to the computed total over one second, writing each step into
            // totalStar and redrawing the text. SetUpdate(true) keeps it running when the time
            // scale is zero.
            DOTween.To(() => first, x => totalStar = x, totalStar, 1).SetUpdate(true).OnUpdate(() => {
                txtstar[0].text = totalStar + "/120";
            });
        } else {
            txtstar[0].text = "0/120";
        }
		progesRadi[2].fillAmount = 0;
		// Fill runs from 0 to the weighted total over 120; 25 stars gives about 0.21.
		progesRadi[2].DOFillAmount(((float)totalStar/ 120), 1);
		txtstar[1].text = PlayerPrefs.GetInt("star1_res" + GameSetting.IDRestaurant).ToString();
        txtstar[2].text = PlayerPrefs.GetInt("star2_res" + GameSetting.IDRestaurant).ToString();
        txtstar[3].text = PlayerPrefs.GetInt("star3_res" + GameSetting.IDRestaurant).ToString();

        // The first slot shows the sum of all six booster counts, followed by each count on its
        // own.
        txtboot[0].text = (boot1 + boot2 + boot3 + boot4 + boot5 + boot6).ToString();
        txtboot[1].text = boot1.ToString();
        txtboot[2].text = boot2.ToString();
        txtboot[3].text = boot3.ToString();
        txtboot[4].text = boot4.ToString();
        txtboot[5].text = boot5.ToString();
        txtboot[6].text = boot6.ToString();

        txtearcoint.text = PlayerPrefs.GetInt("earcoin_res" + GameSetting.IDRestaurant).ToString();
        txteargem.text = PlayerPrefs.GetInt("eargem_res" + GameSetting.IDRestaurant).ToString();

        // A saved congratulation flag overrides the level count and shows full progress.
        if (PlayerPrefs.HasKey("CongratulationRes" + GameSetting.IDRestaurant)) {
            txtlevelcomplete.text = "100%";
            RadianPlay(progesRadi[0], 1f);
        } else if (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) == 0) {
            txtlevelcomplete.text = "0%";
            RadianPlay(progesRadi[0], 0f);
        } else {
            // A saved level N counts N - 1 levels done out of 40: level 11 gives 1000 / 40 = 25%.
            // The float version below fills the bar to 0.25.
            int levelPercent = (100 * (PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) - 1)) / 40;
            txtlevelcomplete.text = levelPercent + "%";
            RadianPlay(progesRadi[0], ((float)(PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant) - 1)) / 40);
        }
        txtcusserved.text = PlayerPrefs.GetInt("served" + GameSetting.IDRestaurant, 0).ToString();
        txtcusservice.text = PlayerPrefs.GetInt("cusservice" + GameSetting.IDRestaurant, 0).ToString();

        txtTitle.text = GameSetting.ResName;
    }
    public void btnClose() {
        AudioManage.instance.PlayButtonClick();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Uses the same level gate as OpenMap: below 15 nothing happens. Otherwise it opens the
    /// purchase popup and closes this one.
    /// </summary>
    public void btnUnlock() {
        if (PlayerPrefs.GetInt("Levels_1") < 15) {
            return;
        } else {
            PopupBuyRes.gameObject.SetActive(true);
            btnClose();
        }
    }
    public void btnPlay() {
        // Restaurant 1 needs no bundle. For 2 to 4, a missing saved bundle key leads to either the
        // offline panel or a download, and no scene load. A saved key with no bundle loaded in
        // memory loads it before the scene starts.
        switch (GameSetting.IDRestaurant) {
            case 1:
                LoadMap();
                break;
            case 2:
                if (!PlayerPrefs.HasKey("BundleBurger")) {
                    if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleBurger();
                    }
                } else {
                    if (GameSetting.myBundleBurger == null) {
                        GameSetting.LoadBundleBurger("burger");
                    }
                    LoadMap();
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("BundleSeafood")) {
                    if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleSeafood();
                    }
                } else {
                    if (GameSetting.myBundleSeafood == null) {
                        GameSetting.LoadBundleSeafood("seafood");
                    }
                    LoadMap();
                }
                break;
            case 4:
                if (!PlayerPrefs.HasKey("BundleSteakhouse")) {
                    if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleSteakhouse();
                    }
                } else {
                    if (GameSetting.myBundleSteakhouse == null) {
                        GameSetting.LoadBundleSteakhouse("steakhouse");
                    }
                    LoadMap();
                }
                break;
        }
        // Runs for every ID, including when only a download or the offline panel was started.
        this.btnClose();
    }

    /// <summary>
    /// Loads the restaurant's sprites before the loading screen starts on the map scene, then locks
    /// selection on the world map.
    /// </summary>
    private void LoadMap() {
        ManageSprite.LoadSprite(GameSetting.IDRestaurant);
        Process.gameObject.SetActive(true);
        Process.StartLoading(GameConstan.id_map);
        WorldmapControll.Instance.LockSelect();
    }

    /// <summary>
    /// Restarts the bar from empty each time, then fills it to the target over one second; targets
    /// here run from 0 to 1.
    /// </summary>
    public void RadianPlay(Image image, float radian) {
        image.fillAmount = 0f;
        image.DOFillAmount(radian, 1f);
    }
}
