/*
 * Runs the world map screen. On enable it registers a static instance, resets the chosen
 * restaurant to 1, seeds first-run unlock keys in PlayerPrefs, hides lock images for restaurants
 * whose unlock conditions are met, and sets up the starter pack button. PlayButton is the main
 * path: it stores the chosen restaurant in GameSetting.IDRestaurant, reads that restaurant's
 * unlock cost, food unlocks and upgrade-based times and prices from SQLite into static GameSetting
 * and Common fields, rebuilds star counts, and then opens either the unlock popup or the buy
 * popup. Every query reuses the shared command and reader fields and the upgradeValue/upgradeTimes
 * buffers, and picks its table from GameSetting.IDRestaurant, so that value must be set before any
 * load runs. The daily bonus works out a day gap from the stored "TimeLogin" string, and a cheat
 * panel rewrites progress keys directly.
 */
using System;
using System.Data.Common;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class WorldmapControll : MonoBehaviour
{
    [SerializeField]
    private DownloadBundleRes _downloadBundle;
    /// <summary>
    /// Set in OnEnable and cleared in OnDisable, so other code sees null whenever the map object is
    /// disabled.
    /// </summary>
    public static WorldmapControll Instance { get; set; }
    
    /// <summary>
    /// Runs before Start. Because IDRestaurant is forced back to 1 here, a restaurant chosen
    /// earlier does not survive re-enabling the map.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
        GameSetting.IDRestaurant = 1;
        // With ID 1 the key is "UNLOCK_Restaurant_1". It is stored as a string here but as an int
        // elsewhere. Only HasKey reads it, so the stored type makes no difference to the checks.
        if (!PlayerPrefs.HasKey("UNLOCK_Restaurant_" + GameSetting.IDRestaurant))
        {
            PlayerPrefs.SetString("UNLOCK_Restaurant_" + GameSetting.IDRestaurant, "Unlock");
            PlayerPrefs.SetInt("Levels_"+GameSetting.IDRestaurant,1);
        }
        // Key seeding and lock images come first, then the pack effect, then the button check,
        // which reads purchase keys to choose the sprite and click handler.
        CreatKeyMap();
        EffectStaterPack();
        OnCheckBuyStarterPack();
    }

    /// <summary>
    /// Shared by every query method below. Each query replaces the previous command and reader, so
    /// queries must run one after another, never nested.
    /// </summary>
    SqliteCommand _cmd;
    private SqliteDataReader _reader;

    /// <summary>
    /// As CreatKeyMap and UnlocAllNew use them, ImgLockBuger covers restaurant 2, ImgLockSeaFood
    /// restaurant 3 and ImgLockStackHouse restaurant 4.
    /// </summary>
    public GameObject ImgLockBBQ, ImgLockStackHouse, ImgLockSeaFood, ImgLockBuger;

    public GameObject SelectBBQ, SelectSteackHouse, SelectSeaFood, SelectBuger;

    /// <summary>
    /// LoadingMap activates this object before it calls StartLoading.
    /// </summary>
    public ProcessLoading Process;

    public bool isBackMap;

    public UnlockController PopupUnlock;

    public OpenMap PopupBuyRes;

    /// <summary>
    /// Holds the result of the latest LoadIntDataUpgrade, and GetDataUpgradeInt returns it. A
    /// lookup that finds no row leaves the previous value in place.
    /// </summary>
    private int upgradeValue;

    /// <summary>
    /// Two slots filled together by LoadFloatDataUpgrade. GetDataUpgrade hands back this same
    /// array.
    /// </summary>
    private float[] upgradeTimes = new float[2];

    public GameObject comingSoon;

    /// <summary>
    /// Rebuilt from zero on every LoadStarLevel call and saved per restaurant.
    /// </summary>
    private int star1, star2, star3;

    /// <summary>
    /// ShowDailyBonus sets CurDay before it calls ShowDailyBonus on this component.
    /// </summary>
    public DailyBonus _dailyBonus;

    /// <summary>
    /// OnInitUINoInternet instantiates this prefab under canvas, making a new copy on every call.
    /// </summary>
    public GameObject prefabNoInternetConnect;
    public Transform canvas;
    
    public IAPManagerStarterPack iapStarterPack;
    public UISpecialOfferHandle uiSpecialOffer;
    public Button btnStarterPack;
    
    public GameObject CheatBtn;

    public Text BD_ver;


    
    public EasyDownloaderExample downloaderExample;
    public GameObject[] Exdownload;

    /// <summary>
    /// Static, so it is shared by every instance and keeps its value across scene loads. Start
    /// shows CheatBtn only when it is true.
    /// </summary>
    public static bool Test;

    /// <summary>
    /// BtnOK parses this field and Txt_Idlevel with Convert.ToInt32, which throws FormatException
    /// on non-numeric text.
    /// </summary>
    public InputField txt_Idres;

    public InputField Txt_Idlevel;

    private int idRes;

    private int level;

    public Toggle UnlockAll;

    /// <summary>
    /// In BtnOK this toggle wins over UnlockAll. In UnlocAllNew its state, not the arguments,
    /// decides whether locks are reset.
    /// </summary>
    public Toggle ResetAll;

    /// <summary>
    /// Runs after OnEnable, so the unlock keys and the starter pack button are already set up when
    /// the daily bonus check reads them.
    /// </summary>
    private void Start()
    {
        onCheckShowDailyBonus();
        if (Test)
        {
            CheatBtn.gameObject.SetActive(true);
        }
        // Turns the music object back on if it was left inactive. The instance check skips this
        // when no audio manager exists.
        if (AudioManage.instance &&!AudioManage.instance.Music.gameObject.activeSelf)
        {
            AudioManage.instance.Music.gameObject.SetActive(true);
        }
    }

    private void OnDisable()
    {
        Instance = null;
    }

    /// <summary>
    /// IDscene is passed through unchanged. The loading object is activated first, and then
    /// StartLoading is called on it.
    /// </summary>
    public void LoadingMap(int IDscene)
    {
        Process.gameObject.SetActive(true);
        Process.StartLoading(IDscene);
    }

    /// <summary>
    /// Fills all 40 GameSetting.LstStar slots. A slot below the reached level count gets the saved
    /// star count for that level, and any other slot gets 0. Only values 1, 2 and 3 are counted.
    /// For example, total 3 with saved stars 3, 1, 0 gives star3 1, star1 1, star2 0, and slots 3
    /// to 39 become 0. LstStar needs at least 40 entries.
    /// </summary>
    void LoadStarLevel()
    {
        // Read before the loop, so total depends on whatever level data GameSupport holds for the
        // current restaurant.
        int total = GameSupport.GameData.OnGetLevel();
        star1 = 0;
        star2 = 0;
        star3 = 0;
        for (int i = 0; i < 40; i++)
        {
            if (i < total)
            {
                // Level numbers are 1-based in the key. Slot 4 of restaurant 2, for example, reads
                // "numberStar_2_5".
                var star = PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + (i + 1), 0);
                GameSetting.LstStar[i] = star;
                if (star == 1)
                {
                    star1++;
                }
                else if (star == 2)
                {
                    star2++;
                }
                else if (star == 3)
                {
                    star3++;
                }
            }
            else
            {
                GameSetting.LstStar[i] = 0;
            }
        }
        // Stored under the current restaurant's id, such as "star1_res2", so every restaurant
        // keeps its own totals.
        PlayerPrefs.SetInt("star1_res"+GameSetting.IDRestaurant, star1);
        PlayerPrefs.SetInt("star2_res"+GameSetting.IDRestaurant, star2);
        PlayerPrefs.SetInt("star3_res"+GameSetting.IDRestaurant, star3);
    }

    /// <summary>
    /// An id of 0 only shows the coming-soon panel, but IDRestaurant is still set to 0. For any
    /// other id the data loads run first, so GameSetting holds the restaurant's name, costs,
    /// unlocks, prices and stars before either popup is activated.
    /// </summary>
    public void PlayButton(int id)
    {
        AudioManage.instance.PlayButtonClick();
        GameSetting.IDRestaurant = id;
        if (id == 0)
        {
            comingSoon.SetActive(true);
        }
        else
        {
            LoadUnlockRest();
            LoadInfoRes();
            // The key's presence alone decides which popup opens. Its stored value is never read.
            if (PlayerPrefs.HasKey("UNLOCK_Restaurant_" + GameSetting.IDRestaurant))
            {
                PopupUnlock.gameObject.SetActive(true);
            }
            else
            {
                PopupBuyRes.gameObject.SetActive(true);
            }
        }
        
    }

    /// <summary>
    /// All three loads key off GameSetting.IDRestaurant. LoadFoodPrice also takes it as an
    /// argument, but its lookups still choose their table from the static value.
    /// </summary>
    void LoadInfoRes()
    {
        LoadFoodPrice(GameSetting.IDRestaurant);
        LoadUnlockFood();
        LoadStarLevel();
    }

    /// <summary>
    /// Reads the UnlockRes row whose ID is the current restaurant. Column 1 is the name, column 2
    /// the coin cost and column 3 the gem cost. If no row matches, the fields keep the previous
    /// restaurant's values, and if several rows match, the last one wins.
    /// </summary>
    public void LoadUnlockRest()
    {
        ConnectData.Connect();
        string query = "select * from UnlockRes where ID=@id";
        _cmd = new SqliteCommand(query, ConnectData._conn);
        // The id is bound as a string parameter rather than joined into the SQL text.
        _cmd.Parameters.AddWithValue("@id", GameSetting.IDRestaurant.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.ResName = _reader.GetString(1);
            GameSetting.coinsUnlockRes = _reader.GetInt32(2);
            GameSetting.gemsUnlockRes = _reader.GetInt32(3);
        }
        // The reader is closed before the connection. Every query method in this class does the
        // same.
        _reader.Close();
        ConnectData._conn.Close();
    }

    public void LockSelect()
    {
        SelectBBQ.gameObject.SetActive(false);
        SelectBuger.gameObject.SetActive(false);
        SelectSeaFood.gameObject.SetActive(false);
        SelectSteackHouse.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlock rules: restaurant n becomes unlocked once the keys CongratulationRes1 through
    /// CongratulationRes(n-1) all exist. Once an unlock key exists, the matching lock image is
    /// hidden on every later call. The method never shows a lock again; only the cheat reset does
    /// that. The lock images are null-checked, so the method also runs when they are not assigned.
    /// </summary>
    public void CreatKeyMap()
    {
        #region Level 1

        // On a first run this seeds restaurant 1 with level 1. OnEnable may already have written
        // the unlock key as a string, and this branch overwrites it with an int.
        if (!PlayerPrefs.HasKey("Levels_1"))
        {
            PlayerPrefs.SetInt("Levels_1", 1);
            PlayerPrefs.SetInt("UNLOCK_Restaurant_1", 1);
        }

        #endregion

        #region Level 2

        // Example: CongratulationRes1 exists and UNLOCK_Restaurant_2 does not, so the key is
        // written and the burger lock is hidden. On later calls the else-if branch only hides the
        // lock.
        if (PlayerPrefs.HasKey("CongratulationRes1")&&!PlayerPrefs.HasKey("UNLOCK_Restaurant_2"))
        {
            PlayerPrefs.SetInt("UNLOCK_Restaurant_2", 1); 
            if(ImgLockBuger) ImgLockBuger.SetActive(false);
        }else if (PlayerPrefs.HasKey("UNLOCK_Restaurant_2"))
        {
            if(ImgLockBuger) ImgLockBuger.SetActive(false);
        }
        
        #endregion
        
        #region Level 3
            // Only the presence of the completion keys is checked, never their values.
            if (PlayerPrefs.HasKey("CongratulationRes1")&& !PlayerPrefs.HasKey("UNLOCK_Restaurant_3") && PlayerPrefs.HasKey("CongratulationRes2"))
        {
            PlayerPrefs.SetInt("UNLOCK_Restaurant_3", 1);
            if(ImgLockSeaFood) ImgLockSeaFood.SetActive(false);
        }else if (PlayerPrefs.HasKey("UNLOCK_Restaurant_3"))
        {
            if(ImgLockSeaFood) ImgLockSeaFood.SetActive(false);
        }
        #endregion
        
        #region Level 4
        if (PlayerPrefs.HasKey("CongratulationRes1")&&!PlayerPrefs.HasKey("UNLOCK_Restaurant_4") && PlayerPrefs.HasKey("CongratulationRes2") && PlayerPrefs.HasKey("CongratulationRes3"))
        {
            PlayerPrefs.SetInt("UNLOCK_Restaurant_4", 1);
            if(ImgLockStackHouse) ImgLockStackHouse.SetActive(false);
        }else if (PlayerPrefs.HasKey("UNLOCK_Restaurant_4"))
        {
            if(ImgLockStackHouse) ImgLockStackHouse.SetActive(false);
        }
        #endregion
    
        
    }

    /// <summary>
    /// Maps columns 1 to 9 of the restaurant's FOOD rows onto that restaurant's GameSetting unlock
    /// fields. Column 0 is never read. Restaurant 1 reads only columns 1 to 7. Any id outside 1 to
    /// 4 matches no case and changes nothing. If several rows match, each one overwrites the last.
    /// </summary>
    public void LoadUnlockFood()
{
    // Kết nối database
    ConnectData.Connect();
    string query = "select * from FOOD where IDRestaurant=@idRestaurant";
    _cmd = new SqliteCommand(query, ConnectData._conn);
    // The restaurant id is bound as a string parameter, like the other lookups.
    _cmd.Parameters.AddWithValue("@idRestaurant", GameSetting.IDRestaurant.ToString());
    _reader = _cmd.ExecuteReader();

    while (_reader.Read())
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2: // Nhà hàng 2
                GameSetting.UnlockBurger1 = _reader.GetInt32(1);
                GameSetting.UnlockBurger2 = _reader.GetInt32(2);
                GameSetting.UnlockBurger3 = _reader.GetInt32(3);
                GameSetting.UnlockHotdog1 = _reader.GetInt32(4);
                GameSetting.UnlockHotdog2 = _reader.GetInt32(5);
                GameSetting.UnlockPotato = _reader.GetInt32(6);
                GameSetting.UnlockPizza = _reader.GetInt32(7);
                GameSetting.UnlockCupcake = _reader.GetInt32(8);
                GameSetting.UnlockSnack = _reader.GetInt32(9);
                break;

            case 1: // Nhà hàng 1
                GameSetting.UnlockBBQMeat1 = _reader.GetInt32(1);
                GameSetting.UnlockBBQMeat2 = _reader.GetInt32(2);
                GameSetting.UnlockBBQMeat3 = _reader.GetInt32(3);
                GameSetting.UnlockBBQShirmp1 = _reader.GetInt32(4);
                GameSetting.UnlockBBQShirmp2 = _reader.GetInt32(5);
                // For restaurant 1, cheese comes from column 7 and soup from column 6, the reverse
                // of their order in the code.
                GameSetting.UnlockBBQCheese = _reader.GetInt32(7);
                GameSetting.UnlockBBQSoup = _reader.GetInt32(6);
                break;

            case 3: // Nhà hàng 3
                GameSetting.UnlockFish1 = _reader.GetInt32(1);
                GameSetting.UnlockFish2 = _reader.GetInt32(2);
                GameSetting.UnlockFish3 = _reader.GetInt32(3);
                GameSetting.UnlockLobster1 = _reader.GetInt32(4);
                GameSetting.UnlockLobster2 = _reader.GetInt32(5);
                GameSetting.UnlockLobster3 = _reader.GetInt32(6);
                GameSetting.UnlockBanhkem1 = _reader.GetInt32(7);
                GameSetting.UnlockSnackS = _reader.GetInt32(8);
                GameSetting.UnlockSoup = _reader.GetInt32(9);
                break;

            case 4: // Nhà hàng 4
                GameSetting.UnlockFood1 = _reader.GetInt32(1);
                GameSetting.UnlockFood2 = _reader.GetInt32(2);
                GameSetting.UnlockFood3 = _reader.GetInt32(3);
                GameSetting.UnlockFood4 = _reader.GetInt32(4);
                GameSetting.UnlockFood5 = _reader.GetInt32(5);
                GameSetting.UnlockFood6 = _reader.GetInt32(6);
                GameSetting.UnlockFood7 = _reader.GetInt32(7);
                GameSetting.UnlockFood8 = _reader.GetInt32(8);
                GameSetting.UnlockFood9 = _reader.GetInt32(9);
                break;

        }
    }

    _reader.Close();
    ConnectData._conn.Close();
    // Writes the nine restaurant-2 fields to the error log joined with no separator, whichever
    // restaurant was just loaded.
    Debug.LogError(GameSetting.UnlockBurger1 + ""
                                             + GameSetting.UnlockBurger2 + ""
                                             + GameSetting.UnlockBurger3 + ""
                                             + GameSetting.UnlockHotdog1 + ""
                                             + GameSetting.UnlockHotdog2 + ""
                                             + GameSetting.UnlockPotato + ""
                                             + GameSetting.UnlockPizza + ""
                  + GameSetting.UnlockCupcake + ""
                  + GameSetting.UnlockSnack);
}

    
    /// <summary>
    /// Each entry looks up the current upgrade rank of one item in the restaurant's Upgrade table.
    /// It stores the result in a static Common field and mirrors it to PlayerPrefs under a key of
    /// the same name. Item ids 1 to 4 are read through GetDataUpgrade as cook and burn times, and
    /// higher ids through GetDataUpgradeInt as prices. The table is chosen from
    /// GameSetting.IDRestaurant, not idRes. PlayButton, the only shown caller, sets the two to the
    /// same value.
    /// </summary>
    private void LoadFoodPrice(int idRes)
    {
        switch (idRes)
        {
            case 2:
                // Example: if Pan_Burger_Up is 3, the Upgrade_2 row with IdProduct 2 and Rank 3
                // supplies column 2 as the cook time. A second, separate query on the same row
                // then supplies column 8 as the burn time.
                Common.TimeCookBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[0];
                PlayerPrefs.SetFloat("TimeCookBurger", Common.TimeCookBurger);
                Common.TimeBurntBurger = GetDataUpgrade(2, GameSetting.Pan_Burger_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntBurger", Common.TimeBurntBurger);

                Common.TimeCookCoffee = GetDataUpgrade(1, GameSetting.Machine_Coffee_Up)[0];
                PlayerPrefs.SetFloat("TimeCookCoffee", Common.TimeCookCoffee);
                // Integer lookups return upgradeValue directly, so each result must be stored
                // before the next lookup overwrites it.
                Common.CoffeePrice = GetDataUpgradeInt(12, GameSetting.Coffee_Up);
                PlayerPrefs.SetInt("CoffeePrice", Common.CoffeePrice);

                Common.BunBurgerPrice = GetDataUpgradeInt(5, GameSetting.Bun_Burger_Up);
                PlayerPrefs.SetInt("BunBurgerPrice", Common.BunBurgerPrice);
                Common.MeatPrice = GetDataUpgradeInt(6, GameSetting.Meat_Up);
                PlayerPrefs.SetInt("MeatPrice", Common.MeatPrice);
                Common.LectucePrice = GetDataUpgradeInt(7, GameSetting.Lectuce_Up);
                PlayerPrefs.SetInt("LectucePrice", Common.LectucePrice);
                Common.TomatoPrice = GetDataUpgradeInt(8, GameSetting.Tomato_Up);
                PlayerPrefs.SetInt("TomatoPrice", Common.TomatoPrice);

                Common.TimeCookHotdog = GetDataUpgrade(3, GameSetting.Pan_Hotdog_Up)[0];
                PlayerPrefs.SetFloat("TimeCookHotdog", Common.TimeCookHotdog);
                Common.TimeBurntHotdog = GetDataUpgrade(3, GameSetting.Pan_Hotdog_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntHotdog", Common.TimeBurntHotdog);
                Common.BunHotdogPrice = GetDataUpgradeInt(9, GameSetting.Bun_Hotdog_Up);
                PlayerPrefs.SetInt("BunHotdogPrice", Common.BunHotdogPrice);
                Common.HotdogPrice = GetDataUpgradeInt(10, GameSetting.Sausage_Up);
                PlayerPrefs.SetInt("HotdogPrice", Common.HotdogPrice);
                Common.TuongPrice = GetDataUpgradeInt(11, GameSetting.Chetkup_Up);
                PlayerPrefs.SetInt("TuongPrice", Common.TuongPrice);

                Common.TimeCookPotato = GetDataUpgrade(4, GameSetting.Machine_Fried_Up)[0];
                PlayerPrefs.SetFloat("TimeCookPotato", Common.TimeCookPotato);
                Common.PotatoPrice = GetDataUpgradeInt(13, GameSetting.Fried_Up);
                PlayerPrefs.SetInt("PotatoPrice", Common.PotatoPrice);

                Common.CupcakePrice = GetDataUpgradeInt(19, GameSetting.Cupcake_Up);
                PlayerPrefs.SetInt("CupcakePrice", Common.CupcakePrice);
                Common.SnackPrice = GetDataUpgradeInt(20, GameSetting.Snack_Up);
                PlayerPrefs.SetInt("SnackPrice", Common.SnackPrice);
                break;

            case 1:
                Common.BBQTimeCookBeer = GetDataUpgrade(1,GameSetting.BBQMachineBeer_Up)[0];
                PlayerPrefs.SetFloat("BBQTimeCookBeer", Common.BBQTimeCookBeer);

                Common.BBQTimeCookMeat = GetDataUpgrade(2,GameSetting.BBQPanMeat_up)[0];
                PlayerPrefs.SetFloat("BBQTimeCookMeat", Common.BBQTimeCookMeat);
                Common.BBQTimeBurntMeat =GetDataUpgrade(2,GameSetting.BBQPanMeat_up)[1];
                PlayerPrefs.SetFloat("BBQTimeBurntMeat", Common.BBQTimeBurntMeat);
                Common.BBQTimeCookShirmp = GetDataUpgrade(3,GameSetting.BBQPanShirmp_Up)[0];
                PlayerPrefs.SetFloat("BBQTimeCookShirmp", Common.BBQTimeCookShirmp);
                Common.BBQTimeBurntShirmp = GetDataUpgrade(3,GameSetting.BBQPanShirmp_Up)[1];
                PlayerPrefs.SetFloat("BBQTimeBurntShirmp", Common.BBQTimeBurntShirmp);
                Common.BBQTimeCookSoup = GetDataUpgrade(4,GameSetting.BBQPotSoup_Up)[0];
                PlayerPrefs.SetFloat("BBQTimeCookSoup", Common.BBQTimeCookSoup);

                Common.BBQMeat_Price = GetDataUpgradeInt(5,GameSetting.BBQMeat_Up);
                PlayerPrefs.SetInt("BBQMeat_Price", Common.BBQMeat_Price);
                Common.BBQCorn_Price = GetDataUpgradeInt(6,GameSetting.BBQCorn_Up);
                PlayerPrefs.SetInt("BBQCorn_Price", Common.BBQCorn_Price);
                Common.BBQChili_Price = GetDataUpgradeInt(7,GameSetting.BBQChili_Up);
                PlayerPrefs.SetInt("BBQChili_Price", Common.BBQChili_Price);
                Common.BBQSuppose_Price = GetDataUpgradeInt(8,GameSetting.BBQSuppose_Up);
                PlayerPrefs.SetInt("BBQSuppose_Price", Common.BBQSuppose_Price);
                Common.BBQShirmp_Price = GetDataUpgradeInt(9,GameSetting.BBQShirmp_Up);
                PlayerPrefs.SetInt("BBQShirmp_Price", Common.BBQShirmp_Price);
                Common.BBQCucumer_Price = GetDataUpgradeInt(10,GameSetting.BBQCucumber_Up);
                PlayerPrefs.SetInt("BBQCucumer_Price", Common.BBQCucumer_Price);
                Common.BBQLemon_Price = GetDataUpgradeInt(11,GameSetting.BBQLemon_Up);
                PlayerPrefs.SetInt("BBQLemon_Price", Common.BBQLemon_Price);
                Common.BBQSoup_Price = GetDataUpgradeInt(12,GameSetting.BBQSoup_Up);
                PlayerPrefs.SetInt("BBQSoup_Price", Common.BBQSoup_Price);
                Common.BBQBeer_Price = GetDataUpgradeInt(13,GameSetting.BBQBeer_Up);
                PlayerPrefs.SetInt("BBQBeer_Price", Common.BBQBeer_Price);
                // Cheese has no upgrade rank here and is always priced at rank 1. The same fixed
                // rank is used for S_Cheese, S_Snack and SHKem below.
                Common.BBQChesse_Price = GetDataUpgradeInt(14,1);
                PlayerPrefs.SetInt("BBQChesse_Price", Common.BBQChesse_Price);
                break;

            case 3:
                Common.TimeCookFish = GetDataUpgrade(2,GameSetting.Pan_Fish_Up)[0];
                PlayerPrefs.SetFloat("TimeCookFish", Common.TimeCookFish);
                Common.TimeBurntFish = GetDataUpgrade(2,GameSetting.Pan_Fish_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntFish", Common.TimeBurntFish);
                Common.TimeCookCoca = GetDataUpgrade(1,GameSetting.Machine_Soda_Up)[0];
                PlayerPrefs.SetFloat("TimeCookCoca", Common.TimeCookCoca);

                Common.FishPrice = GetDataUpgradeInt(5,GameSetting.Fish_Up);
                PlayerPrefs.SetInt("FishPrice", Common.FishPrice);
                Common.CocaPrice = GetDataUpgradeInt(11,GameSetting.Coca_Up);
                PlayerPrefs.SetInt("CocaPrice", Common.CocaPrice);
                Common.Fish_VegiePrice = GetDataUpgradeInt(6,GameSetting.Fish_Vegie_Up);
                PlayerPrefs.SetInt("Fish_VegiePrice", Common.Fish_VegiePrice);
                Common.Fish_SaucePrice = GetDataUpgradeInt(7,GameSetting.Fish_Sauce_Up);
                PlayerPrefs.SetInt("Fish_SaucePrice", Common.Fish_SaucePrice);

                Common.TimeCookLobster = GetDataUpgrade(3,GameSetting.Pan_Lobster_Up)[0];
                PlayerPrefs.SetFloat("TimeCookLobster", Common.TimeCookLobster);
                Common.TimeBurntLobster = GetDataUpgrade(3,GameSetting.Pan_Lobster_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntLobster", Common.TimeBurntLobster);

                Common.LobsterPrice = GetDataUpgradeInt(8,GameSetting.Lobster_Up);
                PlayerPrefs.SetInt("LobsterPrice", Common.LobsterPrice);
                Common.Lobster_LemonPrice = GetDataUpgradeInt(9,GameSetting.Lobster_Lemon_Up);
                PlayerPrefs.SetInt("Lobster_LemonPrice", Common.Lobster_LemonPrice);
                Common.Lobster_SaladPrice = GetDataUpgradeInt(10,GameSetting.Lobster_Salad_Up);
                PlayerPrefs.SetInt("Lobster_SaladPrice", Common.Lobster_SaladPrice);


                Common.TimeCookSoup = GetDataUpgrade(4,GameSetting.Pan_Soup_Up)[0];
                PlayerPrefs.SetFloat("TimeCookSoup", Common.TimeCookSoup);

                Common.SoupPrice = GetDataUpgradeInt(12,GameSetting.Soup_Up);
                PlayerPrefs.SetInt("SoupPrice", Common.SoupPrice);
                Common.S_CheesePrice = GetDataUpgradeInt(17,1);
                PlayerPrefs.SetInt("S_CheesePrice",  Common.S_CheesePrice);
                Common.S_SnackPrice = GetDataUpgradeInt(18,1);
                PlayerPrefs.SetInt("S_SnackPrice",  Common.S_SnackPrice);
                break;

            case 4:
                Common.TimeCookBittet = GetDataUpgrade(2,GameSetting.Pan_Meat_Up)[0];
                PlayerPrefs.SetFloat("TimeCookBittet", Common.TimeCookBittet);
                Common.TimeBurntBittet = GetDataUpgrade(2,GameSetting.Pan_Meat_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntBittet", Common.TimeBurntBittet);

                Common.TimeCookVotka = GetDataUpgrade(1,GameSetting.Machine_Votka_Up)[0];
                PlayerPrefs.SetFloat("TimeCookVotka", Common.TimeCookVotka);

                Common.Bittet_Price = GetDataUpgradeInt(5,GameSetting.Bittet_Up);
                PlayerPrefs.SetInt("Bittet_Price", Common.Bittet_Price);
                Common.MangTay_Price = GetDataUpgradeInt(6,GameSetting.Mangtay_Up);
                PlayerPrefs.SetInt("MangTay_Price", Common.MangTay_Price);
                Common.Votka_Price = GetDataUpgradeInt(12,GameSetting.Votka_Up);
                PlayerPrefs.SetInt("Votka_Price", Common.Votka_Price);
                
                Common.Bap_Price = GetDataUpgradeInt(7,GameSetting.Bap_Up);
                PlayerPrefs.SetInt("Bap_Price", Common.Bap_Price);
                Common.Bittet_Sauce_Price = GetDataUpgradeInt(8,GameSetting.SotBittet_Up);
                PlayerPrefs.SetInt("Bittet_Sauce_Price", Common.Bittet_Sauce_Price);

                Common.TimeCookDuiga = GetDataUpgrade(3,GameSetting.Pan_Chicken_Up)[0];
                PlayerPrefs.SetFloat("TimeCookDuiga", Common.TimeCookDuiga);
                Common.TimeBurntDuiga = GetDataUpgrade(3,GameSetting.Pan_Chicken_Up)[1];
                PlayerPrefs.SetFloat("TimeBurntDuiga", Common.TimeBurntDuiga);

                Common.Duiga_Price = GetDataUpgradeInt(9,GameSetting.Duiga_Up);
                PlayerPrefs.SetInt("Duiga_Price", Common.Duiga_Price);
                Common.Khoaitay_Price = GetDataUpgradeInt(13,GameSetting.Khoaitay_Up);
                PlayerPrefs.SetInt("Khoaitay_Price", Common.Khoaitay_Price);
                Common.RauDG_Price = GetDataUpgradeInt(10,GameSetting.Rauga_Up);
                PlayerPrefs.SetInt("RauDG_Price", Common.RauDG_Price);
                Common.Duiga_Ketchup_Price = GetDataUpgradeInt(11,GameSetting.Tuongot_Up);
                PlayerPrefs.SetInt("Duiga_Ketchup_Price", Common.Duiga_Ketchup_Price);

                Common.TimeCookSoupSH = GetDataUpgrade(4,GameSetting.Pot_Soup_Up)[0];
                PlayerPrefs.SetFloat("TimeCookSoupSH", Common.TimeCookSoupSH);
                // The soup price is looked up with the pot's rank, Pot_Soup_Up, the same rank used
                // for the soup cook time just above.
                Common.SHSoup_Price = GetDataUpgradeInt(14,GameSetting.Pot_Soup_Up);
                PlayerPrefs.SetInt("SHSoup_Price", Common.SHSoup_Price);
                Common.SHKem_Price = GetDataUpgradeInt(18,1);
                PlayerPrefs.SetInt("SHKem_Price", Common.SHKem_Price);
                break;
        }
    }



 
    /// <summary>
    /// Loads column 2 of the row for (IdProduct, Rank) into upgradeValue. Opens and closes the shared
    /// connection on every call, so each price costs one connection round trip.
    /// </summary>
    public void LoadIntDataUpgrade(int id, int rank, string tableName)
    {
        ConnectData.Connect();
        // Only the table name is joined into the SQL text. The only callers pass the fixed names
        // Upgrade_1 to Upgrade_4, and id and rank go in as string parameters.
        string query = "select * from " + tableName + " where IdProduct =@id and Rank = @rank";
        _cmd = new SqliteCommand(query, ConnectData._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // The last matching row wins. With no match, upgradeValue keeps the value from the
            // previous query instead of resetting.
            upgradeValue = _reader.GetInt32(2);
        }

        _reader.Close();
        ConnectData._conn.Close();
    }

    /// <summary>
    /// Chooses the table Upgrade_N from GameSetting.IDRestaurant. Example: restaurant 3, id 5, rank
    /// 2 reads column 2 of that row in Upgrade_3. With any other restaurant id no query runs, and
    /// the previous upgradeValue is returned.
    /// </summary>
    int GetDataUpgradeInt(int id, int rank)
    {
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                LoadIntDataUpgrade(id, rank, "Upgrade_2");
                break;
            case 1:
                LoadIntDataUpgrade(id, rank, "Upgrade_1");
                break;
            case 3:
                LoadIntDataUpgrade(id, rank, "Upgrade_3");
                break;
            case 4:
                LoadIntDataUpgrade(id, rank, "Upgrade_4");
                break;
        }

        return upgradeValue;
    }

    /// <summary>
    /// Returns the shared upgradeTimes array, not a copy, so the caller must read index 0 or 1 before
    /// the next lookup overwrites it. The table comes from the current GameSetting.IDRestaurant, so
    /// it must be set before this is called.
    /// </summary>
    float[] GetDataUpgrade(int id, int rank)
    {
        // A restaurant id outside 1 to 4 runs no query, so the caller gets back whatever the array
        // already held.
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                LoadFloatDataUpgrade(id, rank, "Upgrade_2");
                break;
            case 1:
                LoadFloatDataUpgrade(id, rank, "Upgrade_1");
                break;
            case 3:
                LoadFloatDataUpgrade(id, rank, "Upgrade_3");
                break;
            case 4:
                LoadFloatDataUpgrade(id, rank, "Upgrade_4");
                break;
        }

        return upgradeTimes;
    }

    /// <summary>
    /// Works like LoadIntDataUpgrade, but fills both slots of upgradeTimes from the matched row
    /// instead of setting upgradeValue.
    /// </summary>
    public void LoadFloatDataUpgrade(int id, int rank, string tableName)
    {
        ConnectData.Connect();
        string query = "select * from " + tableName + " where IdProduct =@id and Rank = @rank";
        _cmd = new SqliteCommand(query, ConnectData._conn);
        _cmd.Parameters.AddWithValue("@id", id.ToString());
        _cmd.Parameters.AddWithValue("@rank", rank.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Only the last matching row survives; with no match, upgradeTimes keeps whatever the
            // previous lookup left in it. Column 2 is the cook time and column 8 the burn time,
            // both read as integers and turned into floats.
            upgradeTimes[0] = _reader.GetInt32(2);
            upgradeTimes[1] = _reader.GetInt32(8);
        }

        _reader.Close();
        ConnectData._conn.Close();
    }

    #region StarterPack

    /// <summary>
    /// Returns silently when there is no network, without showing the no-internet prefab. The ads
    /// flag is set before the popup is activated.
    /// </summary>
    public void OnShowStarterPack()
    {
        if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
        {
            return;
        }
        AudioManage.instance.PlayButtonClick();
        GameSetting.isAdsStaterPack = true;
        iapStarterPack.gameObject.SetActive(true);
    }

    /// <summary>
    /// Only writes a line to the error log. OnEnable still calls it between key seeding and the
    /// button check.
    /// </summary>
    public void EffectStaterPack()
    {
        Debug.LogError( " hide code ");
    }

    /// <summary>
    /// Opens the special offer only while "BUY_SPECIAL_OFFER" is absent and the network is up.
    /// Otherwise it does nothing, not even the click sound.
    /// </summary>
    public void OnShowSpecialOffer()
    {
        if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            if (!GameSupport.GameSupportUI.OnGetNetworkStatus())
            {
                return;
            }
            AudioManage.instance.PlayButtonClick();
            uiSpecialOffer.gameObject.SetActive(true);
        }  
    }
    /// <summary>
    /// Each call adds another copy of the prefab under canvas; none are reused.
    /// </summary>
    public void OnInitUINoInternet()
    {
        Instantiate(prefabNoInternetConnect, canvas.transform).SetActive(true);
    }

    /// <summary>
    /// There are three states. If the special offer is bought, the button is hidden. If only the
    /// starter pack is bought, the button switches to the special-offer sprite and handler.
    /// Otherwise it shows the starter pack. RemoveAllListeners runs before each AddListener, so
    /// repeated calls never leave two handlers on the button.
    /// </summary>
    public void OnCheckBuyStarterPack()
    {
        if (PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            btnStarterPack.gameObject.SetActive(false);
            return;
        }

        if (PlayerPrefs.HasKey("BuyStaterPack"))
        {
            btnStarterPack.gameObject.SetActive(true);
            // Needs ResoureMapHandle.Instance to exist at this point, since it is used without a
            // null check.
            btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteSpecialOffer;
            btnStarterPack.onClick.RemoveAllListeners();
            btnStarterPack.onClick.AddListener(OnShowSpecialOffer);
            return;
        }

        if (btnStarterPack)
        {
            btnStarterPack.image.sprite = ResoureMapHandle.Instance.spriteStarterPack;
        }
        btnStarterPack.gameObject.SetActive(true);
        btnStarterPack.onClick.RemoveAllListeners();
        btnStarterPack.onClick.AddListener(OnShowStarterPack);
    }
    #endregion
    
    #region Daily bonus
    /// <summary>
    /// With no "TimeLogin" stored, day 1 is shown. Otherwise the gap in days picks a branch. A gap
    /// of 0, or a streak already at or past the next day, falls through to an offer. For gaps 2 to
    /// 6, a saved "DailyBonus" below the gap resets the streak to day 1, and a value equal to the
    /// gap shows the next day. A gap over 6 restarts at day 1. A negative gap, when the stored date
    /// is later than today, matches no branch and nothing is shown.
    /// </summary>
    public void ShowDailyBonus()
    {
        if (!PlayerPrefs.HasKey("TimeLogin"))
        {
            _dailyBonus.gameObject.SetActive(true);
            _dailyBonus.CurDay = 1;
            _dailyBonus.ShowDailyBonus();
        }
        else
        {
             // The value is parsed with the current culture; a "TimeLogin" written in a format
             // that culture can't read yields MinValue, a gap of many days.
             DateTime target;
             DateTime.TryParse(PlayerPrefs.GetString("TimeLogin"), out target);
             DateTime today = DateTime.Now;

             // This first value is always replaced below. When the year has changed, the gap
             // counts the calendar days between the two dates. For example, a last login on
             // Dec 31 and today on Jan 2 gives 2.
             var day = today.Day - target.Day;
             
             if (today.Year > target.Year)
             {
                 day = (today.Date - target.Date).Days;
             }
             else
             {
                 // Within one year the DayOfYear difference is the calendar-day gap. For example,
                 // Mar 3 minus Mar 1 gives 2.
                 day = today.DayOfYear - target.DayOfYear;  
             }

             if (day == 0)
             {
                 
                 // This offer fallback repeats in every branch: the button is hidden if both
                 // "Starterpark" and "BUY_SPECIAL_OFFER" exist. Otherwise the starter pack opens
                 // if it has not been bought, and if it has, the special offer opens.
                 if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                 {
                     btnStarterPack.gameObject.SetActive(false);
                 }else{
                     if (!PlayerPrefs.HasKey("BuyStaterPack"))
                     {
                         OnShowStarterPack();
                     }
                     else
                     {
                         OnShowSpecialOffer();
                     
                     }
                 }
                           
                 
             }
             else
             {
                 if (day == 1)
                 {
                     
                     // Only this branch reads through PlayerPrefsX with a default of 1, so a
                     // missing "DailyBonus" counts as 1 and shows day 2. The later branches use
                     // PlayerPrefs, whose default is 0.
                     if (PlayerPrefsX.GetInt("DailyBonus",1) < 2)
                     {
                         _dailyBonus.gameObject.SetActive(true);
                         _dailyBonus.CurDay = 2;
                         _dailyBonus.ShowDailyBonus();
                     }
                     else
                     {
                         if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                         {
                             btnStarterPack.gameObject.SetActive(false);
                         }else{
                             if (!PlayerPrefs.HasKey("BuyStaterPack"))
                             {
                                 OnShowStarterPack();
                             }
                             else
                             {
                                 OnShowSpecialOffer();
                     
                             }
                         }
                     }

                     
                 }
                 else
                 {
                     if (day == 2)
                     {
                         // Example: a gap of 2 with "DailyBonus" at 1 resets the streak to 0 and
                         // shows day 1. At 2 it shows day 3, and at 3 or more it falls through to
                         // the offer.
                         if (PlayerPrefs.GetInt("DailyBonus") < 2)
                         {
                             // The streak counter is set to 0 before day 1 opens. Only the gaps 2
                             // to 6 reset it this way.
                             PlayerPrefs.SetInt("DailyBonus",0);
                             _dailyBonus.gameObject.SetActive(true);
                             _dailyBonus.CurDay = 1;
                             _dailyBonus.ShowDailyBonus();
                         }  else if (PlayerPrefs.GetInt("DailyBonus") < 3)
                         {
                             _dailyBonus.gameObject.SetActive(true);
                             _dailyBonus.CurDay = 3;
                             _dailyBonus.ShowDailyBonus();
                         }
                         else
                         {
                             if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                             {
                                 btnStarterPack.gameObject.SetActive(false);
                             }else{
                                 if (!PlayerPrefs.HasKey("BuyStaterPack"))
                                 {
                                     OnShowStarterPack();
                                 }
                                 else
                                 {
                                     OnShowSpecialOffer();
                     
                                 }
                             }
                         }
                     }
                     else 
                     {
                         if (day == 3)
                         {
                             if (PlayerPrefs.GetInt("DailyBonus") < 3)
                             {
                                 PlayerPrefs.SetInt("DailyBonus",0);
                                 _dailyBonus.gameObject.SetActive(true);
                                 _dailyBonus.CurDay = 1;
                                 _dailyBonus.ShowDailyBonus();
                             } else if (PlayerPrefs.GetInt("DailyBonus") < 4)
                             {
                                 _dailyBonus.gameObject.SetActive(true);
                                 _dailyBonus.CurDay = 4;
                                 _dailyBonus.ShowDailyBonus();
                             }
                             else
                             {
                                 if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                                 {
                                     btnStarterPack.gameObject.SetActive(false);
                                 }else{
                                     if (!PlayerPrefs.HasKey("BuyStaterPack"))
                                     {
                                         OnShowStarterPack();
                                     }
                                     else
                                     {
                                         OnShowSpecialOffer();
                     
                                     }
                                 }
                             }
                         }
                         else 
                         {
                             if (day == 4)
                             {
                                 if (PlayerPrefs.GetInt("DailyBonus") < 4)
                                 {
                                     PlayerPrefs.SetInt("DailyBonus",0);
                                     _dailyBonus.gameObject.SetActive(true);
                                     _dailyBonus.CurDay = 1;
                                     _dailyBonus.ShowDailyBonus();
                                 }
                                 else 
                                 if (PlayerPrefs.GetInt("DailyBonus") < 5)
                                 {
                                     _dailyBonus.gameObject.SetActive(true);
                                     _dailyBonus.CurDay = 5;
                                     _dailyBonus.ShowDailyBonus();
                                 }
                                 else
                                 {
                                     if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                                     {
                                         btnStarterPack.gameObject.SetActive(false);
                                     }else{
                                         if (!PlayerPrefs.HasKey("BuyStaterPack"))
                                         {
                                             OnShowStarterPack();
                                         }
                                         else
                                         {
                                             OnShowSpecialOffer();
                     
                                         }
                                     }
                                 }
                             }
                             else 
                             {
                                 if (day == 5)
                                 {
                                     if (PlayerPrefs.GetInt("DailyBonus") < 5)
                                     {
                                         PlayerPrefs.SetInt("DailyBonus",0);
                                         _dailyBonus.gameObject.SetActive(true);
                                         _dailyBonus.CurDay = 1;
                                         _dailyBonus.ShowDailyBonus();
                                     }
                                     else 
                                     if (PlayerPrefs.GetInt("DailyBonus") < 6)
                                     {
                                         _dailyBonus.gameObject.SetActive(true);
                                         _dailyBonus.CurDay = 6;
                                         _dailyBonus.ShowDailyBonus();
                                     }
                                     else
                                     {
                                         if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                                         {
                                             btnStarterPack.gameObject.SetActive(false);
                                         }else{
                                             if (!PlayerPrefs.HasKey("BuyStaterPack"))
                                             {
                                                 OnShowStarterPack();
                                             }
                                             else
                                             {
                                                 OnShowSpecialOffer();
                     
                                             }
                                         }
                                     }
                                 }
                                 else 
                                 {
                                     if (day == 6)
                                     {
                                         if (PlayerPrefs.GetInt("DailyBonus") < 6)
                                         {
                                             PlayerPrefs.SetInt("DailyBonus",0);

                                             _dailyBonus.gameObject.SetActive(true);
                                             _dailyBonus.CurDay = 1;
                                             _dailyBonus.ShowDailyBonus();
                                         }
                                         else 
                                         if (PlayerPrefs.GetInt("DailyBonus") < 7)
                                         {
                                             _dailyBonus.gameObject.SetActive(true);
                                             _dailyBonus.CurDay = 7;
                                             _dailyBonus.ShowDailyBonus();
                                         }
                                         else
                                         {
                                             if (PlayerPrefs.HasKey("Starterpark")&&PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
                                             {
                                                 btnStarterPack.gameObject.SetActive(false);
                                             }else{
                                                 if (!PlayerPrefs.HasKey("BuyStaterPack"))
                                                 {
                                                     OnShowStarterPack();
                                                 }
                                                 else
                                                 {
                                                     OnShowSpecialOffer();
                     
                                                 }
                                             }
                                         }
                                     }
                                     else
                                     {
                                         // Deleting "TimeLogin" makes the next check take the
                                         // first-login branch, unless the key is written again in
                                         // the meantime.
                                         if (day > 6)
                                         {
                                             PlayerPrefs.DeleteKey("TimeLogin");
                                             _dailyBonus.gameObject.SetActive(true);
                                             _dailyBonus.CurDay = 1;
                                             _dailyBonus.ShowDailyBonus();
                                         }
                                     }
                                 }
                             }
                         }
                     }
                 }
             }
              
        }
    }
    
    /// <summary>
    /// Called from Start. The daily bonus logic runs only when a "ShowDaily" key exists.
    /// </summary>
    public void onCheckShowDailyBonus()
    {
        if (PlayerPrefs.HasKey("ShowDaily"))
        {
            ShowDailyBonus();
        }
        
    }
    #endregion
    
    #region CheatAll

    /// <summary>
    /// Reset takes priority. UnlocAllNew relocks restaurants 2 to 4, then DeleteAll wipes every
    /// PlayerPrefs key, purchase and bonus keys included, and restaurant 1 is reseeded at level 1.
    /// Otherwise, if unlock-all is off, both fields must be filled before a single restaurant is
    /// set.
    /// </summary>
    public void BtnOK()
    {
        if (ResetAll.isOn)
        {
            UnlocAllNew(0,0,false);
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Levels_1",1);
            PlayerPrefs.SetInt("UNLOCK_Restaurant_1",1);
        }
        else
        {
            if (!UnlockAll.isOn)
            {
                if (!string.IsNullOrEmpty(txt_Idres.text) && !string.IsNullOrEmpty(Txt_Idlevel.text))
                {
                    idRes = Convert.ToInt32(txt_Idres.text.ToString());
                    level = Convert.ToInt32(Txt_Idlevel.text.ToString());
                    // Only the upper bounds are checked. Restaurant 5 or level 41 is rejected, but
                    // 0 or negative values get through.
                    if (idRes > 4 || level > 40)
                    {
                        return;
                    }

                    UnlocAllNew(idRes,level,false);

                }
            }
            else
            {
                UnlocAllNew(0,0,true);

            } 
        }
 
    }

    /// <summary>
    /// Whether locks are reset depends on the ResetAll toggle, not on the arguments. Unlock-all
    /// sets level 40 and writes an unlock key for ids 0 to 4. A single unlock writes the given
    /// level and key, and hides the lock image when the id is 2, 3 or 4. GameSetting.isUnlockAll
    /// ends up true on every path, including the reset.
    /// </summary>
    public void UnlocAllNew(int idRes,int level,bool all)
    {
        if (ResetAll.isOn)
        {
            for (int i = 2; i <=4; i++)
            {
                PlayerPrefs.DeleteKey("UNLOCK_Restaurant_"+i);
            }
            PlayerPrefs.SetInt("Levels_1",1);
            // The lock images are used without null checks here, unlike in CreatKeyMap, so all
            // three must be assigned.
            ImgLockBuger.SetActive(true);
            ImgLockSeaFood.SetActive(true);
            ImgLockStackHouse.SetActive(true);
        }
        else
        {
            if (all) {
                // The loop starts at 0, so it also writes "Levels_0" and "UNLOCK_Restaurant_0".
                for (int i = 0; i <= 4; i++)
                {
                    PlayerPrefs.SetInt("Levels_"+i,40);
                    PlayerPrefs.SetInt("UNLOCK_Restaurant_"+i,1);
                }
                ImgLockBuger.SetActive(false);
                ImgLockSeaFood.SetActive(false);
                ImgLockStackHouse.SetActive(false);
            }
            else
            {
                // Restaurant 1 has no lock image, so for id 1 only the keys change and the switch
                // falls to default.
                PlayerPrefs.SetInt("Levels_"+idRes,level);
                PlayerPrefs.SetInt("UNLOCK_Restaurant_"+idRes,1);
                switch (idRes)
                {
                    case 2:
                        ImgLockBuger.SetActive(false);
                        break;
                    case 3:
                        ImgLockSeaFood.SetActive(false);
                        break;
                    case 4:
                        ImgLockStackHouse.SetActive(false);
                        break;
                    default:
                        break;
                }
            }

        }
        GameSetting.isUnlockAll = true;
    }

    /// <summary>
    /// Adds coins through GameConstan, then refreshes the top bar's coin and gem display if a top
    /// bar exists.
    /// </summary>
    public void CheatCoin(int num)
    {
        GameConstan.AddCoin(num, true);
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();   
        }
    }
    
    public void Cheatgem(int num)
    {
        GameConstan.AddGem(num, true);
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();   
        }
    }
    
    /// <summary>
    /// Adds hearts, then refreshes only the heart display if the top bar exists.
    /// </summary>
    public void CheatHeart(int num)
    {
        GameConstan.AddHeart(num);
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateHeart();   
        }
    }

    #endregion
    
    
}
