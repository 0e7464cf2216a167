/*
 * Registers the coin, gem, combo and offer products as consumables and reads the pack amounts from
 * the local SQLite Shop table. Once the store answers, it fills GameSetting's price tables. A
 * purchase starts in BuyProductID. The store later calls ProcessPurchase, which credits the pack
 * by matching the last dot-separated part of the id against the suffix arrays, opens the reward
 * popup and adds the price to the player's total spend. One instance survives scene loads, and the
 * store controller is static, so setup happens once per run.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.Purchasing;
using GameSupport;

/// <summary>
/// The game's store listener over Unity IAP. It registers the products, fills the price tables
/// from the store, and pays out a pack only when the store reports the purchase in ProcessPurchase.
/// </summary>
public class IAPControler : MonoBehaviour, IStoreListener
{
    public static IAPControler instance;
    /// <summary>
    /// Null until OnInitialized runs. While it is null, purchases are refused and setup is retried.
    /// </summary>
    public static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    // Product id suffixes, after GameConstan.APP_BUNDLE_ID + ".".
    private static readonly string[] productCoins = { "coinspack1", "coinspack2", "coinspack3", "coinspack4", "coinspack5", "coinspack6" };
    /// <summary>
    /// The array index picks the pack, so each suffix must match the store's product id exactly,
    /// including the last two spelled "gempack".
    /// </summary>
    private static readonly string[] productGems = { "gemspack1", "gemspack2", "gemspack3", "gemspack4", "gempack5", "gempack6" };
    // Combo packs 7-10 of the shop, in that order.
    private static readonly string[] productCombos = { "combopack2", "combopack1", "combo3", "combo4" };
    /// <summary>
    /// The sale variants pay the same as the regular packs.
    /// </summary>
    private static readonly string[] productOffers = { "starterpack", "starterpacksale", "special", "specialsale" };

    public GroupRewardIAP groupRewardIAP;

    void Awake()
    {
        // A copy arriving with a later scene destroys itself and keeps the first instance.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        LoadPackAmounts();
        // Skipped when an earlier run of this code already holds a controller.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// For example, "coinspack1" becomes the bundle id followed by ".coinspack1".
    /// </summary>
    static string ProductID(string suffix)
    {
        return GameConstan.APP_BUNDLE_ID + "." + suffix;
    }

    /// <summary>
    /// Amounts of shop packs 1-10: the Shop table's PackN column holds the coins in row 1 and the
    /// gems in row 2.
    /// </summary>
    void LoadPackAmounts()
    {
        ConnectDB.Connect();
        // Only the first two rows by ID are read: coins, then gems.
        SqliteCommand cmd = new SqliteCommand("SELECT Pack1, Pack2, Pack3, Pack4, Pack5, Pack6, Pack7, Pack8, Pack9, Pack10 FROM Shop ORDER BY ID LIMIT 2", ConnectDB._conn);
        SqliteDataReader reader = cmd.ExecuteReader();
        int[] coins = new int[10];
        int[] gems = new int[10];
        // A missing row leaves that array at zeros, and a null column reads as 0.
        if (reader.Read())
        {
            for (int i = 0; i < 10; i++)
                coins[i] = reader.IsDBNull(i) ? 0 : reader.GetInt32(i);
        }
        if (reader.Read())
        {
            for (int i = 0; i < 10; i++)
                gems[i] = reader.IsDBNull(i) ? 0 : reader.GetInt32(i);
        }
        // The reader is closed before the shared connection it uses.
        reader.Close();
        ConnectDB._conn.Close();
        GameSetting.CoinsPack1 = coins[0];
        GameSetting.CoinsPack2 = coins[1];
        GameSetting.CoinsPack3 = coins[2];
        GameSetting.CoinsPack4 = coins[3];
        GameSetting.CoinsPack5 = coins[4];
        GameSetting.CoinsPack6 = coins[5];
        GameSetting.CoinsPack7 = coins[6];
        GameSetting.CoinsPack8 = coins[7];
        GameSetting.CoinsPack9 = coins[8];
        GameSetting.CoinsPack10 = coins[9];
        GameSetting.GemsPack1 = gems[0];
        GameSetting.GemsPack2 = gems[1];
        GameSetting.GemsPack3 = gems[2];
        GameSetting.GemsPack4 = gems[3];
        GameSetting.GemsPack5 = gems[4];
        GameSetting.GemsPack6 = gems[5];
        GameSetting.GemsPack7 = gems[6];
        GameSetting.GemsPack8 = gems[7];
        GameSetting.GemsPack9 = gems[8];
        GameSetting.GemsPack10 = gems[9];
    }

    public void InitializePurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string id in productCoins)
            builder.AddProduct(ProductID(id), ProductType.Consumable);
        foreach (string id in productGems)
            builder.AddProduct(ProductID(id), ProductType.Consumable);
        foreach (string id in productCombos)
            builder.AddProduct(ProductID(id), ProductType.Consumable);
        foreach (string id in productOffers)
            builder.AddProduct(ProductID(id), ProductType.Consumable);
        // This returns before the store answers. The result arrives later in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyProductID(string productId)
    {
        if (m_StoreController == null)
        {
            Debug.Log("BuyProductID: store not initialized");
            // Setup is retried only with network access. This call still returns, so the player
            // has to buy again once the store is ready.
            if (SkeletonIRVExample.HasInternet())
                InitializePurchasing();
            return;
        }
        Product product = m_StoreController.products.WithID(productId);
        if (product == null || !product.availableToPurchase)
        {
            Debug.Log("BuyProductID: product not available " + productId);
            return;
        }
        // Stays true until ProcessPurchase or OnPurchaseFailed clears it.
        IAPInfo.isBuyIAP = true;
        m_StoreController.InitiatePurchase(product);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // Only the array is emptied. The dictionaries are overwritten key by key, so an id the
        // store no longer returns keeps its old price.
        GameSetting.localPriceArray.Clear();
        foreach (Product product in controller.products.all)
        {
            string id = product.definition.id;
            string price = product.metadata.localizedPriceString;
            GameSetting.localPriceDictionary[id] = price;
            // The cast drops the fraction: 4.99 is stored as 4.
            GameSetting._priceDictionary[id] = (int)product.metadata.localizedPrice;
            GameSetting.localPriceArray.Add(price);
            // The symbol is what the price shows besides its number, e.g. "$" of "$4.99".
            GameSetting.IAP_Currency = price.Trim("0123456789.,  ".ToCharArray());
        }
        // Read after the loop, once the dictionaries hold this product's price.
        GameSetting.starterPackSaleCost = GameSetting.getIAPPriceText(ProductID("starterpacksale"));
        GameSetting.isLoadIAPDone = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("IAP initialize failed: " + error);
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        IAPInfo.isBuyIAP = false;
        Debug.Log("IAP purchase failed: " + product.definition.id + " " + failureReason);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        IAPInfo.isBuyIAP = false;
        Product product = args.purchasedProduct;
        // The pack is credited before the spend is recorded. An unknown id pays nothing but still
        // counts its price.
        OnPurchaseSuccess(product.definition.id);
        SetMoney((float)product.metadata.localizedPrice);
        // Complete tells Unity IAP the payout is done, so this purchase is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Pays what the product id stands for, then shows the reward popup.
    /// </summary>
    void OnPurchaseSuccess(string productId)
    {
        // An id ending in ".gemspack3" gives "gemspack3". That is index 2 of productGems, so
        // GetGemsPack(3) pays and PACK_IAP.GEMS_PACK1 + 2 is shown.
        string id = productId.Substring(productId.LastIndexOf('.') + 1);
        int index = Array.IndexOf(productCoins, id);
        if (index >= 0)
        {
            GameConstan.AddCoin(GetCoinsPack(index + 1), false);
            // This relies on COINS_PACK1 to COINS_PACK6 being consecutive in PACK_IAP; the same
            // holds for the gem packs below.
            ShowReward(PACK_IAP.COINS_PACK1 + index);
            return;
        }
        index = Array.IndexOf(productGems, id);
        if (index >= 0)
        {
            GameConstan.AddGem(GetGemsPack(index + 1), false);
            ShowReward(PACK_IAP.GEMS_PACK1 + index);
            return;
        }
        switch (id)
        {
            // "combopack2" pays shop pack 7 and shows COMBO_PACK1, following the order of
            // productCombos.
            case "combopack2":
                AddCoinGem(GameSetting.CoinsPack7, GameSetting.GemsPack7);
                AddBoosts(GameSetting.Cb1_BoostX, false, true, true);
                ShowReward(PACK_IAP.COMBO_PACK1);
                break;
            case "combopack1":
                AddCoinGem(GameSetting.CoinsPack8, GameSetting.GemsPack8);
                AddBoosts(GameSetting.Cb2_BoostX, true, false, false);
                ShowReward(PACK_IAP.COMBO_PACK2);
                break;
            case "combo3":
                AddCoinGem(GameSetting.CoinsPack9, GameSetting.GemsPack9);
                AddBoosts(GameSetting.Cb3_BoostX, true, true, false);
                ShowReward(PACK_IAP.COMBO_PACK3);
                break;
            case "combo4":
                AddCoinGem(GameSetting.CoinsPack10, GameSetting.GemsPack10);
                AddBoosts(GameSetting.Cb4_BoostX, true, true, true);
                ShowReward(PACK_IAP.COMBO_PACK4);
                break;
            case "starterpack":
            case "starterpacksale":
                AddCoinGem(GameSetting.CoinStarterPack, GameSetting.GemStarterPack);
                AddBoosts(GameSetting.Cb1_BoostX, true, true, true);
                // Records the starter pack as bought and turns ads off, whichever of the two ids
                // was bought.
                UserDataUtils.SetInt("BuyStaterPack", 1);
                UserDataUtils.SetInt("NoAds", 1);
                if (IAPManagerStarterPack.instance)
                    IAPManagerStarterPack.instance.CompleteBuyStarterPack();
                ShowReward(PACK_IAP.STARTERPACK);
                break;
            case "special":
            case "specialsale":
                AddCoinGem(GameSetting.CoinSpecialOffer, GameSetting.GemSpecialOffer);
                AddBoosts(GameSetting.Cb1_BoostX, true, true, true);
                UserDataUtils.SetInt("BUY_SPECIAL_OFFER", 1);
                UserDataUtils.SetInt("NoAds", 1);
                if (UISpecialOfferHandle.Instance)
                    UISpecialOfferHandle.Instance.CompleteBuyStarterPack();
                ShowReward(PACK_IAP.SPECIAL_OFFER);
                break;
            default:
                Debug.Log("ProcessPurchase: unknown product " + productId);
                break;
        }
    }

    void AddCoinGem(int coins, int gems)
    {
        GameConstan.AddCoin(coins, false);
        GameConstan.AddGem(gems, false);
    }

    /// <summary>
    /// The combo packs' boosters, as the reward popup lists them: the six in-level boosters
    /// (no fire, timer, double price, speed, patience, fast cook), the two customer boosters (more
    /// customers, more time) and the second chance.
    /// </summary>
    void AddBoosts(int number, bool levelBoosts, bool customerBoosts, bool secondChance)
    {
        if (levelBoosts)
        {
            // Each += reads the saved count and writes the sum back through UserDataUtils, so
            // every booster is saved at once.
            GameData.boostNoFire += number;
            GameData.boostTimer += number;
            GameData.boostPrice += number;
            GameData.boostShoeSpeed += number;
            GameData.boostPatience += number;
            GameData.boostFastCook += number;
        }
        if (customerBoosts)
        {
            GameData.boostNeedMoreCus += number;
            GameData.boostNeedMoreTime += number;
        }
        if (secondChance)
        {
            GameData.boost2ndChance += number;
        }
    }

    int GetCoinsPack(int pack)
    {
        int[] coins = { GameSetting.CoinsPack1, GameSetting.CoinsPack2, GameSetting.CoinsPack3, GameSetting.CoinsPack4, GameSetting.CoinsPack5, GameSetting.CoinsPack6 };
        // Valid for packs 1 to 6 only. OnPurchaseSuccess passes index + 1 with the index from 0 to
        // 5.
        return coins[pack - 1];
    }

    int GetGemsPack(int pack)
    {
        int[] gems = { GameSetting.GemsPack1, GameSetting.GemsPack2, GameSetting.GemsPack3, GameSetting.GemsPack4, GameSetting.GemsPack5, GameSetting.GemsPack6 };
        return gems[pack - 1];
    }

    /// <summary>
    /// Opens the scene's reward popup for the pack; without one, the balances are refreshed here.
    /// </summary>
    void ShowReward(PACK_IAP pack)
    {
        // Unity's null check is also true for a destroyed object, so a popup left from an earlier
        // scene is found again here.
        if (!groupRewardIAP)
            groupRewardIAP = FindObjectOfType<GroupRewardIAP>();
        if (groupRewardIAP)
        {
            groupRewardIAP.gameObject.SetActive(true);
            groupRewardIAP.setValue(pack);
            return;
        }
        // Without a reward popup, the shop and map balances are refreshed directly instead.
        if (ShopController.Instance)
            ShopController.Instance.UpdateCoinGemShop(true);
        if (TopBarMap.Instance)
            TopBarMap.Instance.UpdateCoinsGemEffect();
    }

    /// <summary>
    /// Adds the price to the player's total spend and sets the spend tier (see
    /// IAPManagerStarterPack.GetTypeCustomer).
    /// </summary>
    void SetMoney(float money)
    {
        // The int stored under "Money" serves as the default for the float read.
        float total = PlayerPrefsX.GetFloat("Money", PlayerPrefsX.GetInt("Money", 0)) + money;
        UserDataUtils.SetFloat("Money", total);
        // A total of 0 gives "KM", under 10 "PUR_" plus the total, and 10 or more "VIPC" plus the
        // total. For example, 3.5 spent plus 4.99 gives "PUR_8.49".
        string vip = total == 0 ? "KM" : (total < 10 ? "PUR_" + total : "VIPC" + total);
        UserDataUtils.SetString("VipUser", vip);
        GameSetting.VipUser = vip;
        MyFirebaseTracking.SetUserProperties("Money", "" + total);
    }
}
