/*
 * Shows the purchase popup for the restaurant chosen in GameSetting.IDRestaurant and carries out
 * the purchase. On enabling, it fills the name, price and picture from GameSetting, then locks or
 * unlocks the buy button depending on the first restaurant's saved level. BtnBuy spends both
 * currencies and saves the unlock. Restaurant 1 then loads straight away; restaurants 2 to 4 load
 * only once their bundle is saved, and otherwise show a no-internet panel or start a download.
 * When funds fall short, it opens the shop instead.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OpenMap : MonoBehaviour {
    public Text txtCoint;
    public Text txtGem;
    public Text txtNameMap;
    public Text unlicktext;

    private int PriceCoint;
    private int PriceGem;
    public GameObject Plan;
    public GameObject ImgBlack;
    public ProcessLoading ProcessLoading;
    /// <summary>
    /// Indexed by restaurant ID minus one for the food picture, and at 4 and 5 for the locked and
    /// unlocked button sprites, so it needs at least six entries.
    /// </summary>
    public Sprite[] Food_image;
    public Image imgFood;
    public Button btnBuy;
    public void BtnBuy() {
        var coins = GameConstan.GetCoin();
        var gem = GameConstan.GetGem();
        // Both prices must be met; with 500 coins and 3 gems against a price of 400 and 5, the
        // purchase fails.
        if (coins >= GameSetting.coinsUnlockRes && gem >= GameSetting.gemsUnlockRes) {
            // The unlock flag is saved before the currencies are spent, and both happen before any
            // loading starts.
            PlayerPrefs.SetInt("UNLOCK_Restaurant_" + GameSetting.IDRestaurant, 1);
            GameConstan.AddGem(-GameSetting.gemsUnlockRes, true);
            GameConstan.AddCoin(-GameSetting.coinsUnlockRes, true);
            TopBarMap.Instance.updateCoinGem();

            switch (GameSetting.IDRestaurant) {
                case 1:
                    // Seeds the restaurant's level counter at 1; UnlockController computes (1 - 1)
                    // of 40 from it and shows 0% progress.
                    PlayerPrefs.SetInt("Levels_" + GameSetting.IDRestaurant, 1);
                    ProcessLoading.gameObject.SetActive(true);
                    ProcessLoading.StartLoading(GameConstan.id_map);
                    break;
                case 2:
                    PlayerPrefs.SetInt("Levels_" + GameSetting.IDRestaurant, 1);
                    WorldmapControll.Instance.ImgLockBuger.SetActive(false);
                    // The saved key marks a bundle already downloaded; without it the scene cannot
                    // load yet, so the player gets either the offline panel or a download.
                    if (PlayerPrefs.HasKey("BundleBurger")) {
                        ProcessLoading.gameObject.SetActive(true);
                        ProcessLoading.StartLoading(GameConstan.id_map);
                    } else if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleBurger();
                    }
                    break;
                case 3:
                    PlayerPrefs.SetInt("Levels_" + GameSetting.IDRestaurant, 1);
                    WorldmapControll.Instance.ImgLockSeaFood.SetActive(false);
                    if (PlayerPrefs.HasKey("BundleSeafood")) {
                        ProcessLoading.gameObject.SetActive(true);
                        ProcessLoading.StartLoading(GameConstan.id_map);
                    } else if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleSeafood();
                    }
                    break;
                case 4:
                    PlayerPrefs.SetInt("Levels_" + GameSetting.IDRestaurant, 1);
                    WorldmapControll.Instance.ImgLockStackHouse.SetActive(false);
                    if (PlayerPrefs.HasKey("BundleSteakhouse")) {
                        ProcessLoading.gameObject.SetActive(true);
                        ProcessLoading.StartLoading(GameConstan.id_map);
                    } else if (!SkeletonIRVExample.HasInternet()) {
                        UIMapHandle.Instance.OnInitUINoInternetBundle();
                    } else {
                        DownloadBundleRes.Instance.StartDownloadBundleSteakhouse();
                    }
                    break;
            }
            // Runs on every successful purchase, whichever loading path was taken.
            this.Close();
        } else {
            if (SkeletonIRVExample.HasInternet()) {
                // Coins are checked first, so when both currencies fall short the shop opens on
                // the coin tab.
                if (coins < GameSetting.coinsUnlockRes) {
                    UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
                } else {
                    UIMapHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
                }
            } else {
                UIMapHandle.Instance.OnInitUINoInternet();
            }
        }
    }
    /// <summary>
    /// Also plays the click sound, so a successful BtnBuy makes one as it hides the popup.
    /// </summary>
    public void Close() {
        AudioManage.instance.PlayButtonClick();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Starts loading the scene with the given ID behind the loading screen.
    /// </summary>
    public void LoadingMap(int IDscene) {
        ProcessLoading.gameObject.SetActive(true);
        ProcessLoading.StartLoading(IDscene);
    }

    private void OnEnable() {
        imgFood.sprite = Food_image[GameSetting.IDRestaurant - 1];
        // From() makes the panel grow from zero to its set scale over half a second.
        Plan.transform.DOScale(new Vector3(0, 0, 0), 0.5f).From().SetEase(Ease.OutBack);
        txtNameMap.text = GameSetting.ResName;
        txtCoint.text = GameSetting.coinsUnlockRes.ToString();
        txtGem.text = GameSetting.gemsUnlockRes.ToString();
        // An unset key reads 0, so the buy button stays locked until the first restaurant's saved
        // level reaches 15; btnUnlock in UnlockController uses the same gate.
        if (PlayerPrefs.GetInt("Levels_1") < 15) {
            // Disabling the Button component itself, not only the visuals, stops clicks from
            // reaching BtnBuy.
            btnBuy.transform.GetComponent<UIButtonHandle>().enabled = false;
            btnBuy.transform.GetComponent<AnimationButtonScale>().enabled = false;
            btnBuy.image.sprite = Food_image[4];
            btnBuy.enabled = false;
            unlicktext.gameObject.SetActive(true);
        } else {
            btnBuy.transform.GetComponent<UIButtonHandle>().enabled = true;
            btnBuy.transform.GetComponent<AnimationButtonScale>().enabled = true;
            btnBuy.image.sprite = Food_image[5];
            btnBuy.enabled = true;
            unlicktext.gameObject.SetActive(false);
        }
    }
}
