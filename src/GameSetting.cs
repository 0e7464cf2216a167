/// <summary>
/// Keeps the game's shared settings, counters, prices, flags and loaded assets as static fields
/// that any scene can read or change, and offers static helpers that act on them. Price lookups
/// read two string-keyed dictionaries and fall back to an empty string, zero or a caller default
/// when a key is missing. Pause and unpause use isOnPause as a guard and walk the character and
/// LstCustomerCreate, which must be assigned before those calls or DestroyAllCus. Asset bundles are
/// loaded from the persistent data folder into fixed static slots, and Obj_FoodDone and
/// Sprite_FoodDone pull assets out of them by name. GetUpgradeState copies upgrade levels into a
/// name-keyed dictionary, and resetUpdgradeConfig writes such a dictionary back into the fields and
/// into saved user data. Boost helpers overwrite timing values on Common, and the audio helpers
/// switch two mixer parameters between 0 and -80 dB.
/// </summary>
public class GameSetting : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Its single member takes its value from GameConstan.id_scene_map, so casting InSideMap to int
	/// gives that constant.
	/// </summary>
	public enum SceneLoading { InSideMap = GameConstan.id_scene_map }

	public static string SERVER_API_BASE_URL = "https://game-api.example";

	public static string DB_URL = "https://downloads.example/DataCSC_140.db";

	public static bool isOpenEfeectTimeEnd = false;

	public static bool isIphoneX = false;

	public static bool isPauseGame = false;

	public static bool isSceneIPAD = false;

	public static bool isShowadsBackmap = false;

	public static bool isTusItemBurn = false;

	public static int IndextCup1 = 3;

	public static int IndextCup2 = 2;

	public static int IndextCup3 = 2;

	public static int IndextCup4 = 2;

	public static int IndextCup5 = 2;

	public static int IndextCup6 = 2;

	/// <summary>
	/// Created empty at class load, so callers can add entries without a null check, unlike the
	/// collection fields below that have no initializer.
	/// </summary>
	public static System.Collections.Generic.Dictionary<int, int> IndexRecomedArray = new System.Collections.Generic.Dictionary<int, int>();

	public static int ADS_COUNTRY = 0;

	public static bool SHOW_ADS = true;

	public static float priceBoostSpeed;

	public static string strVersion = string.Empty;

	public static int Rate_Num = 5;

	public static int Ads_Num = 3;

	public static int Rate_On = 1;

	public static int Ads_On = 1;

	public static int SP_Num = 4;

	public static int SP_On = 1;

	public static int State_Rate = 0;

	public static int State_Ads = 0;

	public static int PlayerCoins = 0;

	public static int PlayerGems = 3;

	public static string VipUser = "KM";

	public static GameSupport.LEVEL_TYPE levelType;

	public static System.Collections.Generic.List<string> lstLanguage;

	public static System.Collections.Generic.List<string> lstLanguageCode;

	public static bool isUpgradeMeat;

	public static bool isUpgradePanburger;

	public static bool isUpgradeBunBurger;

	public static bool isUpgradeLectuce;

	public static bool isUpgradeTomato;

	public static bool isUpgradeSauce;

	public static bool isUpgradePanHotdog;

	public static bool isUpgradeBunHotdog;

	public static bool isUpgradeKetchup;

	public static bool isUpgradeCoffee;

	public static bool isUpgradeFried;

	public static bool isUpgradeFish;

	public static bool isUpgradePanFish;

	public static bool isUpgradeFishVegie;

	public static bool isUpgradeFishSauce;

	public static bool isUpgradeLobster;

	public static bool isUpgradePanLobster;

	public static bool isUpgradeLemon;

	public static bool isUpgradeSalad;

	public static bool isUpgradeCoca;

	public static bool isUpgradeSoup;

	public static bool isUpgradeBittet;

	public static bool isUpgradePanBitet;

	public static bool isUpgradeMangtay;

	public static bool isUpgradeBap;

	public static bool isUpgradeBitetSauce;

	public static bool isUpgradeDuiga;

	public static bool isUpgradePanDuiga;

	public static bool isUpgradeKhoaitay;

	public static bool isUpgradeRau;

	public static bool isUpgradeDuigaSauce;

	public static bool isUpgradeMayruou;

	public static bool isUpgradePotSoup;

	public static bool isUpMachineBeer;

	public static bool isUpPanMeat;

	public static bool isUpPanShirmp;

	public static bool isUpBBQPotSoup;

	public static bool isUpBBQMeat;

	public static bool isUpBBQCorn;

	public static bool isUpBBQChili;

	public static bool isUpBBQSuppose;

	public static bool isUpBBQShirmp;

	public static bool isUpBBQCucumber;

	public static bool isUpBBQLemon;

	public static bool isUpBBQBeer;

	public static bool isUpBBQSoup;

	public static int PriceCup1;

	public static int PriceCup2;

	public static int PriceCup3;

	public static int PriceCup4;

	public static int PriceCup5;

	public static int PriceCup6;

	public static int IDWatchAds;

	public static string COUNTRY_LIST;

	public static int res1_earcoin;

	public static int res1_eargem;

	public static int res1_star1;

	public static int res1_star2;

	public static int res1_star3;

	public static int res1_usedboot1;

	public static int res1_usedboot2;

	public static int res1_usedboot3;

	public static int res1_usedboot4;

	public static int res1_usedboot5;

	public static int res1_usedboot6;

	public static int res1_completelevel;

	public static int res1_upgrade;

	public static int res1_cusservice;

	public static int res1_served;

	public static int res2_earcoin;

	public static int res2_eargem;

	public static int res2_star1;

	public static int res2_star2;

	public static int res2_star3;

	public static int res2_usedboot1;

	public static int res2_usedboot2;

	public static int res2_usedboot3;

	public static int res2_usedboot4;

	public static int res2_usedboot5;

	public static int res2_usedboot6;

	public static int res2_completelevel;

	public static int res2_upgrade;

	public static int res2_cusservice;

	public static int res2_served;

	public static int res3_earcoin;

	public static int res3_eargem;

	public static int res3_star1;

	public static int res3_star2;

	public static int res3_star3;

	public static int res3_usedboot1;

	public static int res3_usedboot2;

	public static int res3_usedboot3;

	public static int res3_usedboot4;

	public static int res3_usedboot5;

	public static int res3_usedboot6;

	public static int res3_completelevel;

	public static int res3_upgrade;

	public static int res3_cusservice;

	public static int res3_served;

	public static int res4_earcoin;

	public static int res4_eargem;

	public static int res4_star1;

	public static int res4_star2;

	public static int res4_star3;

	public static int res4_usedboot1;

	public static int res4_usedboot2;

	public static int res4_usedboot3;

	public static int res4_usedboot4;

	public static int res4_usedboot5;

	public static int res4_usedboot6;

	public static int res4_completelevel;

	public static int res4_upgrade;

	public static int res4_cusservice;

	public static int res4_served;

	public static int Cb1_Boost1;

	public static int Cb1_Boost2;

	public static int Cb1_Boost3;

	public static int Cb1_Boost4;

	public static int Cb1_Boost5;

	public static int Cb1_Boost6;

	public static int Cb1_Boost7;

	public static int Cb1_Boost8;

	public static int Cb1_Boost9;

	public static int Cb1_Boost10;

	public static int Cb1_BoostX;

	public static int Cb2_Boost1;

	public static int Cb2_Boost2;

	public static int Cb2_Boost3;

	public static int Cb2_Boost4;

	public static int Cb2_Boost5;

	public static int Cb2_Boost6;

	public static int Cb2_Boost7;

	public static int Cb2_Boost8;

	public static int Cb2_Boost9;

	public static int Cb2_Boost10;

	public static int Cb2_BoostX;

	public static int Cb3_Boost1;

	public static int Cb3_Boost2;

	public static int Cb3_Boost3;

	public static int Cb3_Boost4;

	public static int Cb3_Boost5;

	public static int Cb3_Boost6;

	public static int Cb3_Boost7;

	public static int Cb3_Boost8;

	public static int Cb3_Boost9;

	public static int Cb3_Boost10;

	public static int Cb3_BoostX;

	public static int Cb4_Boost1;

	public static int Cb4_Boost2;

	public static int Cb4_Boost3;

	public static int Cb4_Boost4;

	public static int Cb4_Boost5;

	public static int Cb4_Boost6;

	public static int Cb4_Boost7;

	public static int Cb4_Boost8;

	public static int Cb4_Boost9;

	public static int Cb4_Boost10;

	public static int Cb4_BoostX;

	/// <summary>
	/// These two lists have no initializer and stay null until something assigns them. Reading
	/// Count or indexing before then throws NullReferenceException.
	/// </summary>
	public static System.Collections.Generic.List<int> ListId;

	public static System.Collections.Generic.List<TypePosChar> ListTypePos;

	public static int Speed_UpBurger;

	public static int Speed_UpSeafood;

	public static int Trays_UpBurger;

	public static int Trays_UpSeafood;

	public static int Table_UpBurger;

	public static int Table_UpSeafood;

	/// <summary>
	/// The upgrade levels from here on use the field name as their key. Many of them are copied out
	/// by GetUpgradeState and written back and saved by resetUpdgradeConfig. Not every level is in
	/// that set: Bun_Burger_Up, BanhKem1_Up and SSnack_Up, for example, are not.
	/// </summary>
	public static int Pan_Burger_Up;

	public static int Pan_Hotdog_Up;

	public static int Machine_Coffee_Up;

	public static int Machine_Fried_Up;

	public static int Bun_Burger_Up;

	public static int Bun_Hotdog_Up;

	public static int Meat_Up;

	public static int Tomato_Up;

	public static int Lectuce_Up;

	public static int Sausage_Up;

	public static int Chetkup_Up;

	public static int Coffee_Up;

	public static int Fried_Up;

	public static int Microware_Up;

	public static int Pizza_up;

	public static int Cupcake_Up;

	public static int Snack_Up;

	/// <summary>
	/// These five usage counters are zeroed together by ResetCountUsingBoost. Any new counter of
	/// the same kind needs adding there too, or it carries over between resets.
	/// </summary>
	public static int Count_NMC;

	public static int Count_NMT;

	public static int Count_2nd;

	public static int Count_Speed;

	public static int Count_Pacitence;

	public static int Machine_Soda_Up;

	public static int Pan_Fish_Up;

	public static int Pan_Lobster_Up;

	public static int Fish_Up;

	public static int Fish_Vegie_Up;

	public static int Fish_Sauce_Up;

	public static int Lobster_Up;

	public static int Lobster_Lemon_Up;

	public static int Lobster_Salad_Up;

	public static int Coca_Up;

	public static int Soup_Up;

	public static int Pan_Soup_Up;

	public static int BanhKem1_Up;

	public static int SSnack_Up;

	/// <summary>
	/// UsingTestButton compares these unlock levels with its level argument. When one is strictly
	/// below that level, the matching "SNewItem" flag is saved, but only for a level above 40.
	/// </summary>
	public static int UnlockFish1;

	public static int UnlockFish2;

	public static int UnlockFish3;

	public static int UnlockLobster1;

	public static int UnlockLobster2;

	public static int UnlockSoup;

	public static int UnlockBanhkem1;

	public static int UnlockSnackS;

	public static int UnlockLobster3;

	public static int BBQMachineBeer_Up;

	public static int BBQPanShirmp_Up;

	public static int BBQPanMeat_up;

	public static int BBQPotSoup_Up;

	public static int BBQMeat_Up;

	public static int BBQCorn_Up;

	public static int BBQChili_Up;

	public static int BBQSuppose_Up;

	public static int BBQShirmp_Up;

	public static int BBQCucumber_Up;

	public static int BBQLemon_Up;

	public static int BBQSoup_Up;

	public static int BBQBeer_Up;

	public static int UnlockBBQMeat1;

	public static int UnlockBBQMeat2;

	public static int UnlockBBQMeat3;

	public static int UnlockBBQShirmp1;

	public static int UnlockBBQShirmp2;

	public static int UnlockBBQCheese;

	public static int UnlockBBQSoup;

	public static int Machine_Votka_Up;

	public static int Pan_Meat_Up;

	public static int Pan_Chicken_Up;

	public static int Pot_Soup_Up;

	public static int Bittet_Up;

	public static int Mangtay_Up;

	public static int Bap_Up;

	public static int SotBittet_Up;

	public static int Duiga_Up;

	public static int Khoaitay_Up;

	public static int Rauga_Up;

	public static int Tuongot_Up;

	public static int Votka_Up;

	/// <summary>
	/// UsingTestButton checks UnlockFood1 to UnlockFood8 against its level once the level is above
	/// 80. It strictly compares each one and saves the "UnlockFood" key of the same number if that
	/// key is absent. UnlockFood9 and UnlockFood10 are not read there.
	/// </summary>
	public static int UnlockFood1;

	public static int UnlockFood2;

	public static int UnlockFood3;

	public static int UnlockFood4;

	public static int UnlockFood5;

	public static int UnlockFood6;

	public static int UnlockFood7;

	public static int UnlockFood8;

	public static int UnlockFood9;

	public static int UnlockFood10;

	public static UnityEngine.Sprite AvataMe;

	public static int Current_Coins;

	public static int Current_XP;

	public static int Current_Likes;

	public static int Current_Dishes;

	public static int TimeInitCusMin;

	public static int TimeInitCusMax;

	public static int Coins_Tip;

	public static int Coins_Combo;

	/// <summary>
	/// UsingTestButton reads LevBossterNofire against its level argument. It reads LevBossterTimer
	/// and LevBossterPrice against Num_Levels to decide whether to seed the matching boost counts.
	/// </summary>
	public static int LevBossterNofire;

	public static int LevBossterTimer;

	public static int LevBossterPrice;

	public static int LevBossterSpeed;

	public static int LevSpeedCharacter;

	public static int PriceNoFire;

	public static int PriceDoubleCoin;

	public static int PriceSpeedCook;

	public static int Price3Customer;

	public static int Price30s;

	public static int PricePartience;

	public static int PriceSpeedCharacter;

	public static int PriceBoost1;

	public static int PriceBoost2;

	public static int PriceBoost3;

	public static int priceBoostChance;

	public static int CUS_NUM;

	public static int COINS_LEVEL;

	public static int TIME_LEVEL;

	public static int STAR;

	public static int STAR1;

	public static int STAR2;

	public static int STAR3;

	public static int ID_MC;

	public static int NUM_FOOD;

	public static int NumPizza;

	public static int isShowPopupBoost;

	/// <summary>
	/// UsingTestButton compares the timer and price boost thresholds with this value rather than
	/// with the level passed to it.
	/// </summary>
	public static int Num_Levels;

	public static int Max_Cus;

	public static int Num_LevelsTmp;

	public static int Current_Coins_Temp;

	public static int Current_Gems_Temp;

	public static int NumLevel_Res;

	public static int Recommend_Boost;

	/// <summary>
	/// CheckTypeLevel tests this value against a fixed set of level types.
	/// </summary>
	public static int Type_Level;

	public static int _showRate;

	public static int _showSP;

	public static bool unlock_aLl_level;

	/// <summary>
	/// OnUseBoostLevelscreen reads these three flags. For each one set, it takes one of the
	/// matching stored boosts.
	/// </summary>
	public static bool isNofire;

	public static bool isNoTimer;

	public static bool isNoPrice;

	public static bool isBuyBosster;

	public static bool isPlusCoins;

	public static bool isPlusGems;

	public static bool isPostScore;

	public static bool isGetAllLevels;

	/// <summary>
	/// Gates UsingTestButton. While false, that method returns at once and writes nothing.
	/// </summary>
	public static bool isUnlockAll;

	public static bool isUsedChanceBoost;

	public static string IAP_Currency;

	public static string userName;

	public static string userID;

	public static string fbID;

	public static string ogscoresId;

	public static string checkAction;

	public static bool is_IAP_Screen;

	public static bool isHungry;

	public static bool isItemFire;

	public static bool isItemRecebin;

	public static bool isTruHeart;

	public static bool isApplicationPause;

	public static bool isCheckTimeAdsPause;

	public static string startPackCost;

	public static string starterPackSaleCost;

	public static bool isTestGame;

	public static bool isStartGame;

	public static bool isLoadInfo;

	public static bool isWatchAdsWin;

	public static bool isCompleteDownloadPlist;

	public static bool isLoginFBLoad;

	public static bool isSpeedBoost;

	public static bool isPlayGame;

	public static bool isCompleteDownloadXML;

	public static bool isLoadComplete;

	/// <summary>
	/// PlayAllAudio reloads both flags from saved preferences, defaulting to true. StopAllAudio
	/// leaves them untouched, so they still hold the player's choice while audio is forced silent.
	/// </summary>
	public static bool isEnableMusic;

	public static bool isEnableSound;

	public static float timeCoutCombo;

	public static float TIME_CUS;

	public static int CurBurger;

	public static int NeedBurger;

	public static int CountListInbox;

	public static int gemSkip;

	/// <summary>
	/// Included in the GetUpgradeState snapshot and restored and saved by resetUpdgradeConfig, next
	/// to the upgrade levels.
	/// </summary>
	public static int countSkip;

	public static int maxSkip;

	public static int UnlockBurger1;

	public static int UnlockBurger2;

	public static int UnlockBurger3;

	public static int UnlockHotdog1;

	public static int UnlockHotdog2;

	public static int UnlockPizza;

	public static int UnlockPotato;

	public static int UnlockCupcake;

	public static int UnlockSnack;

	public static int UnlockCoffee;

	public static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<LeaderboadInfo>> LstLeaderboadItems = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<LeaderboadInfo>>();

	public static System.Collections.Generic.List<LeaderboadInfo> LstLeaderboadDetail = new System.Collections.Generic.List<LeaderboadInfo>();

	public static System.Collections.Generic.List<string> LstIDFriends = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstNameFriends = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstIDAsk = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstIDSend = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstLinkAppStore = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstLinkGoodglePlay = new System.Collections.Generic.List<string>();

	public static System.Collections.Generic.List<string> LstAppName = new System.Collections.Generic.List<string>();

	public static bool isHasInternet;

	public static bool isNeedCus;

	public static bool isGameLose;

	public static bool isGamewin;

	public static bool isRate_Yes;

	/// <summary>
	/// Created empty, so lookups before prices are filled fail the key check instead of hitting a
	/// null dictionary.
	/// </summary>
	public static System.Collections.Generic.List<string> localPriceArray = new System.Collections.Generic.List<string>();

	/// <summary>
	/// Holds display price strings by product key. getIAPPriceText and setIAPPriceText read from
	/// it.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, string> localPriceDictionary = new System.Collections.Generic.Dictionary<string, string>();

	/// <summary>
	/// Holds numeric prices by product key for getIAPPriceInt. A missing key yields 0 there, which
	/// cannot be told apart from a stored 0.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, int> _priceDictionary = new System.Collections.Generic.Dictionary<string, int>();

	public static string strVersionDB = "";

	public static bool isDownloadBundleUpgrade = false;

	public static bool isNeedBoostChance = false;

	public static bool isNeedTimer = false;

	public static bool isNeedBoostGP = false;

	public static bool isShowChane = false;

	public static bool isLoadIAPDone = false;

	public static int _countDoubleCoin = 3;

	public static int _maxDoubleCoin = 3;

	public static int CountPointNull = 0;

	/// <summary>
	/// Starts as 40 entries, all zero, so indices 0 to 39 exist before any star is recorded.
	/// UsingTestButton writes index i - 1 for each level i below its argument, so each such index
	/// must exist.
	/// </summary>
	public static System.Collections.Generic.List<int> LstStar = new System.Collections.Generic.List<int>(new int[40]);

	public static int CoinsPack1;

	public static int CoinsPack2;

	public static int CoinsPack3;

	public static int CoinsPack4;

	public static int CoinsPack5;

	public static int CoinsPack6;

	public static int CoinsPack7;

	public static int CoinsPack8;

	public static int CoinsPack9;

	public static int CoinsPack10;

	public static int CoinSpecialOffer;

	public static int CoinsWatchShop;

	public static int GemsPack1;

	public static int GemsPack2;

	public static int GemsPack3;

	public static int GemsPack4;

	public static int GemsPack5;

	public static int GemsPack6;

	public static int GemsPack7;

	public static int GemsPack8;

	public static int GemsPack9;

	public static int GemsPack10;

	public static int GemSpecialOffer;

	public static int GemsWatchShop;

	public static int MaxAdsEndgame;

	public static int MaxAdsEndgameTemp;

	public static int Interstitial_Min_Level = 5;

	public static int WatchAds;

	public static int MaxWatchAds;

	public static int MaxWatchShop;

	public static int WatchAdsShop;

	public static int CoinsPack1Sales;

	public static int CoinsPack2Sales;

	public static int CoinsPack3Sales;

	public static int CoinsPack4Sales;

	public static int CoinsPack5Sales;

	public static int CoinsPack6Sales;

	public static int CoinsPack7Sales;

	public static int CoinsPack8Sales;

	public static int CoinsPack9Sales;

	public static int CoinsPack10Sales;

	public static int GemsPack1Sales;

	public static int GemsPack2Sales;

	public static int GemsPack3Sales;

	public static int GemsPack4Sales;

	public static int GemsPack5Sales;

	public static int GemsPack6Sales;

	public static int GemsPack7Sales;

	public static int GemsPack8Sales;

	public static int GemsPack9Sales;

	public static int GemsPack10Sales;

	public static int CoinsPack1SalesOff;

	public static int CoinsPack2SalesOff;

	public static int CoinsPack3SalesOff;

	public static int CoinsPack4SalesOff;

	public static int CoinsPack5SalesOff;

	public static int CoinsPack6SalesOff;

	public static int CoinsPack7SalesOff;

	public static int GemsPack1SalesOff;

	public static int GemsPack2SalesOff;

	public static int GemsPack3SalesOff;

	public static int GemsPack4SalesOff;

	public static int GemsPack5SalesOff;

	public static int GemsPack6SalesOff;

	public static int GemsPack7SalesOff;

	public static float _timeDelay;

	public static bool isStateGamePause = false;

	public static float Time_Combo;

	/// <summary>
	/// Guard for OnPauseGame and UnPauseGame. It makes a second pause, or an unpause while not
	/// paused, do nothing.
	/// </summary>
	public static bool isOnPause = false;

	/// <summary>
	/// No initializer. It must be assigned before OnPauseGame, UnPauseGame or DestroyAllCus, which
	/// each read Count on it.
	/// </summary>
	public static System.Collections.Generic.List<CustomerObject> LstCustomerCreate;

	public static System.Collections.Generic.List<UnityEngine.GameObject> LstCustomerWait;

	public static int rewardVideoGameWin;

	public static int CoinsTIP_PAYMENT;

	/// <summary>
	/// Selects which group of Common cook times UsingBoostCook overwrites. Only 1 to 4 change any
	/// timing.
	/// </summary>
	public static int IDRestaurant;

	public static int Coins_Payment;

	public static int Bonus3Star;

	public static int CoinsBonus3Star;

	/// <summary>
	/// Read as a percentage by UsingBoostSpeed. 100 keeps the walk time, and lower values give a
	/// shorter run time.
	/// </summary>
	public static float _boostSpeed;

	public static float TimeWait;

	/// <summary>
	/// The single cook time that UsingBoostCook copies into the four timings of the current
	/// restaurant.
	/// </summary>
	public static float TimeBoostCook;

	public static bool isHeart;

	public static bool isAdsStaterPack;

	public static int CoinStarterPack;

	public static int GemStarterPack;

	public static string TextOfferStarterPack;

	public static int videoGem1;

	public static int videoGem2;

	public static int videoGem3;

	public static int videoGem4;

	public static int videoGem5;

	public static int videoBoost1;

	public static int videoBoost2;

	public static int Per_gems2;

	public static int Per_gems3;

	public static int Per_gems4;

	public static int Per_gems5;

	public static bool isTutorial;

	public static bool clickBuyShop;

	public static int IAPCoinsPack1;

	public static int IAPGemsPack1;

	public static int IAPBoost1Pack1;

	public static int IAPBoost2Pack1;

	public static int IAPBoost3Pack1;

	public static int IAPBoost4Pack1;

	public static int IAPBoost5Pack1;

	public static int IAPBoost6Pack1;

	public static int IAPCoinsPack2;

	public static int IAPGemsPack2;

	public static int IAPBoost1Pack2;

	public static int IAPBoost2Pack2;

	public static int IAPBoost3Pack2;

	public static int IAPBoost4Pack2;

	public static int IAPBoost5Pack2;

	public static int IAPBoost6Pack2;

	/// <summary>
	/// Each bundle slot stays null until its Load method finds the file. Obj_FoodDone and
	/// Sprite_FoodDone return null for a null bundle instead of throwing.
	/// </summary>
	public static UnityEngine.AssetBundle myBundleMap = null;

	public static UnityEngine.AssetBundle myBundleBBQ = null;

	public static UnityEngine.AssetBundle myBundleSeafood = null;

	public static UnityEngine.AssetBundle myBundleSteakhouse = null;

	public static UnityEngine.AssetBundle myBundleBurger = null;

	/// <summary>
	/// Seven zero entries each, indexed 0 to 6, until filled elsewhere.
	/// </summary>
	public static int[] CoinDaily = new int[7];

	public static int[] GemDaily = new int[7];

	public static int[] BoostDaily = new int[7];

	public static System.Collections.Generic.List<UnityEngine.Sprite> LstPagemapBunde;

	public static System.Collections.Generic.List<UnityEngine.Sprite> LstIconResBundle;

	public static System.Collections.Generic.List<UnityEngine.Sprite> LstBGBBQ;

	public static System.Collections.Generic.List<UnityEngine.Sprite> LstBGSeafood;

	public static System.Collections.Generic.List<UnityEngine.Sprite> LstBGSteakhouse;

	public static System.Collections.Generic.List<int> LstCusID;

	public static System.Collections.Generic.List<string> LstUsingBoost;

	public static string textThanks;

	public static int coinThanks;

	public static int coinsUnlockRes;

	public static int gemsUnlockRes;

	public static int Customerads_coins;

	public static int Customerads_gems;

	public static int Customerads_HeartIntinifi;

	public static int Customerads_Boost1;

	public static int Customerads_Boost2;

	public static int Customerads_Boost3;

	public static int Customerads_Boost4;

	public static int Customerads_Boost5;

	public static int Customerads_Boost6;

	public static int Customerads_Boost7;

	public static int Customerads_Boost8;

	public static int Customerads_Heart;

	public static int Customerads_State;

	public static int SoCloseState;

	public static int Per_customerAds_coins;

	public static int Per_customerAds_gem;

	public static int Per_customerAds_heart;

	public static int Per_customerAds_boost1;

	public static int Per_customerAds_boost2;

	public static int Per_customerAds_boost3;

	public static int Per_customerAds_boost4;

	public static int Per_customerAds_boost5;

	public static int Per_customerAds_boost6;

	public static int Per_customerAds_boost7;

	public static int Per_customerAds_boost8;

	public static bool isShowCustomerAds = false;

	public static bool isShowSPO = false;

	public static bool isPauseSound_inGame;

	public static int NumberAdsPause = 2;

	public static string ResName = "";

	public static string config_ads;

	public static PredictionRemote TypeOfPredict = PredictionRemote.DEFAULT;

	/// <summary>
	/// Holds the one loading popup that InitLoadAds creates. While it refers to a live object,
	/// InitLoadAds makes no second one.
	/// </summary>
	public static LoadAds popupLoadAds = null;

	public static int InterstitialCondition_min_level = 5;

	public static int InterstitialCondition_min_seconds = 60;

	public static int InterstitialCondition_default_can_show = 0;

	/// <summary>
	/// Returns the display price for key. A missing key makes the indexer throw
	/// KeyNotFoundException, and a null key throws ArgumentNullException. Both are caught, so the
	/// caller gets an empty string and cannot tell which case it was.
	/// </summary>
	public static string getIAPPriceText(string key)
	{
		try
		{
			return GameSetting.localPriceDictionary[key];
		}
		catch (System.Exception)
		{
		}
		return "";
	}

	/// <summary>
	/// Same lookup against _priceDictionary. Any failure returns 0, so a price of 0 and a missing
	/// key look the same to the caller.
	/// </summary>
	public static int getIAPPriceInt(string key)
	{
		try
		{
			return GameSetting._priceDictionary[key];
		}
		catch (System.Exception)
		{
		}
		return 0;
	}

	/// <summary>
	/// Writes the looked-up price into text, or default_value when the lookup throws. For example,
	/// a missing "pack1" key with default "$0.99" shows "$0.99".
	/// </summary>
	public static void setIAPPriceText(UnityEngine.UI.Text text, string key, string default_value)
	{
		string priceText = default_value;
		try
		{
			priceText = GameSetting.localPriceDictionary[key];
		}
		catch (System.Exception)
		{
		}
		// This runs outside the try, so a null text throws to the caller instead of being
		// swallowed.
		text.text = priceText;
	}

	/// <summary>
	/// Sets isOnPause and freezes the character and customer animations. The early return makes
	/// repeated calls harmless until UnPauseGame clears the flag.
	/// </summary>
	public static void OnPauseGame()
	{
		if (GameSetting.isOnPause)
		{
			return;
		}
		// The flag is set before any animation call. If a call below throws, the game is still
		// counted as paused and a retry returns at once.
		GameSetting.isOnPause = true;
		// Unity's bool conversion is false for both a null and a destroyed object, so a character
		// gone from the scene is skipped.
		if (CharacterObject.Instance)
		{
			CharacterObject.Instance.OnPauseAnimation();
		}
		// The count is read once, so LstCustomerCreate must not be changed by the calls inside the
		// loop. Null entries are skipped.
		int count = GameSetting.LstCustomerCreate.Count;
		for (int i = 0; i < count; i++)
		{
			if (GameSetting.LstCustomerCreate[i] != null)
			{
				GameSetting.LstCustomerCreate[i].OnPauseAnimation();
			}
		}
	}

	/// <summary>
	/// Undoes OnPauseGame only when isOnPause is set, then resumes the character and each customer
	/// in the list.
	/// </summary>
	public static void UnPauseGame()
	{
		if (!GameSetting.isOnPause)
		{
			return;
		}
		GameSetting.isOnPause = false;
		if (CharacterObject.Instance)
		{
			CharacterObject.Instance.UnPauseAnimation();
		}
		// Each entry is called directly without a null test, so every slot in LstCustomerCreate
		// must hold a live customer at this point.
		int count = GameSetting.LstCustomerCreate.Count;
		for (int i = 0; i < count; i++)
		{
			GameSetting.LstCustomerCreate[i].UnPauseAnimation();
		}
	}

	/// <summary>
	/// Returns false when Type_Level is 3, 4, 10, 12, 13, 14, 15, 16 or 18, and true for any other
	/// value. For example, 12 gives false and 11 gives true.
	/// </summary>
	public static bool CheckTypeLevel()
	{
		bool result = true;
		int type_Level = GameSetting.Type_Level;
		if (type_Level != 3 && type_Level != 4 && type_Level != 10 && type_Level != 12 && type_Level != 13 && type_Level != 14 && type_Level != 15 && type_Level != 16 && type_Level != 18)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Zeroes the five boost usage counters.
	/// </summary>
	public static void ResetCountUsingBoost()
	{
		GameSetting.Count_NMC = 0;
		GameSetting.Count_NMT = 0;
		GameSetting.Count_2nd = 0;
		GameSetting.Count_Speed = 0;
		GameSetting.Count_Pacitence = 0;
	}

	/// <summary>
	/// Spends one stored boost for each of the three flags that is set and reports each use to
	/// tracking with ids 1, 2 and 3. The flags are read but not cleared, so a second call spends
	/// again. No count is checked before it is decreased.
	/// </summary>
	public static void OnUseBoostLevelscreen()
	{
		if (GameSetting.isNofire)
		{
			MyFirebaseTracking.UseBoost(1);
			GameSupport.GameData.boostNoFire--;
		}
		if (GameSetting.isNoTimer)
		{
			GameSupport.GameData.boostTimer--;
			MyFirebaseTracking.UseBoost(2);
		}
		if (GameSetting.isNoPrice)
		{
			GameSupport.GameData.boostPrice--;
			MyFirebaseTracking.UseBoost(3);
		}
		// Logged on every call, even when none of the three flags was set.
		MyFirebaseTracking.ViewAdsInterstitial("Use_boost_in_selectLevel");
	}

	/// <summary>
	/// Loads a bundle from the persistent data folder into myBundleMap. For example, "map" becomes
	/// persistentDataPath + "/map". A missing file returns early and leaves any earlier bundle in
	/// the slot. A failed load stores null. If the same bundle is already loaded and not unloaded,
	/// Unity refuses the second load.
	/// </summary>
	public static void LoadBundleMap(string bundlepack)
	{
		string path = UnityEngine.Application.persistentDataPath + "/" + bundlepack;
		if (!System.IO.File.Exists(path))
		{
			return;
		}
		GameSetting.myBundleMap = UnityEngine.AssetBundle.LoadFromFile(path);
	}

	/// <summary>
	/// Same pattern as LoadBundleMap, filling myBundleBurger.
	/// </summary>
	public static void LoadBundleBurger(string bundlepack)
	{
		string path = UnityEngine.Application.persistentDataPath + "/" + bundlepack;
		if (!System.IO.File.Exists(path))
		{
			return;
		}
		GameSetting.myBundleBurger = UnityEngine.AssetBundle.LoadFromFile(path);
	}

	/// <summary>
	/// Same pattern as LoadBundleMap, filling myBundleBBQ.
	/// </summary>
	public static void LoadBundleBBQ(string bundlepack)
	{
		string path = UnityEngine.Application.persistentDataPath + "/" + bundlepack;
		if (!System.IO.File.Exists(path))
		{
			return;
		}
		GameSetting.myBundleBBQ = UnityEngine.AssetBundle.LoadFromFile(path);
	}

	/// <summary>
	/// Same pattern as LoadBundleMap, filling myBundleSeafood.
	/// </summary>
	public static void LoadBundleSeafood(string bundlepack)
	{
		string path = UnityEngine.Application.persistentDataPath + "/" + bundlepack;
		if (!System.IO.File.Exists(path))
		{
			return;
		}
		GameSetting.myBundleSeafood = UnityEngine.AssetBundle.LoadFromFile(path);
	}

	/// <summary>
	/// Same pattern as LoadBundleMap, filling myBundleSteakhouse.
	/// </summary>
	public static void LoadBundleSteakhouse(string bundlepack)
	{
		string path = UnityEngine.Application.persistentDataPath + "/" + bundlepack;
		if (!System.IO.File.Exists(path))
		{
			return;
		}
		GameSetting.myBundleSteakhouse = UnityEngine.AssetBundle.LoadFromFile(path);
	}

	/// <summary>
	/// Returns the named GameObject asset, or null when the bundle is null. LoadAsset itself
	/// returns null when the bundle has no asset of that name and type.
	/// </summary>
	public static UnityEngine.GameObject Obj_FoodDone(UnityEngine.AssetBundle bundle, string name)
	{
		UnityEngine.GameObject result;
		if (bundle == null)
		{
			result = null;
		}
		else
		{
			result = bundle.LoadAsset<UnityEngine.GameObject>(name);
		}
		return result;
	}

	/// <summary>
	/// Sprite version of Obj_FoodDone, with the same null results for a null bundle or an unknown
	/// name.
	/// </summary>
	public static UnityEngine.Sprite Sprite_FoodDone(UnityEngine.AssetBundle bundle, string name)
	{
		UnityEngine.Sprite result;
		if (bundle == null)
		{
			result = null;
		}
		else
		{
			result = bundle.LoadAsset<UnityEngine.Sprite>(name);
		}
		return result;
	}

	/// <summary>
	/// Sends a Facebook app event only once the SDK is initialized, and otherwise drops it
	/// silently. The event carries a value of 1 and one parameter keyed by the event name itself.
	/// For example, ("level_up", 7) logs "level_up" with value 1 and {"level_up": 7}.
	/// </summary>
	public static void OnLogEvent(string eventName, int data)
	{
		if (!Facebook.Unity.FB.IsInitialized)
		{
			return;
		}
		System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
		dictionary[eventName] = data;
		Facebook.Unity.FB.LogAppEvent(eventName, new float?(1f), dictionary);
	}

	/// <summary>
	/// Reports whether the saved "ImmortalHeart" timestamp is at most Common.SpinRewardPack8
	/// minutes old. With no saved key the result is false.
	/// </summary>
	public static bool CheckImmortalHeart()
	{
		bool result;
		if (UnityEngine.PlayerPrefs.HasKey("ImmortalHeart"))
		{
			// The parse uses the current culture; a string it can't read (not a date, or saved
			// under another language or region) yields MinValue, so the window counts as over.
			System.DateTime value;
			System.DateTime.TryParse(UnityEngine.PlayerPrefs.GetString("ImmortalHeart"), out value);
			System.TimeSpan timeSpan = System.DateTime.Now - value;
			// The window in seconds is SpinRewardPack8 * 60. With 30, a stamp 600 seconds old
			// gives true and one 2000 seconds old gives false. A stamp in the future gives a
			// negative span and also false.
			if (timeSpan.TotalSeconds > Common.SpinRewardPack8 * 60 || timeSpan.TotalSeconds < 0.0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Asks the loading popup to remove itself after 0.1 seconds. Any exception is logged, not
	/// rethrown. The field is not cleared here.
	/// </summary>
	public static void RemoveLoadAds()
	{
		try
		{
			if (GameSetting.popupLoadAds != null)
			{
				GameSetting.popupLoadAds.SefDestroyLoad(0.1f);
			}
		}
		catch (System.Exception ex)
		{
			UnityEngine.Debug.Log(ex);
		}
	}

	/// <summary>
	/// Only one UI gets the no-ads popup. The map UI wins when it exists, and the gameplay UI is
	/// used only when there is no map handle.
	/// </summary>
	public static void showPopupNoAds()
	{
		if (UIMapHandle.Instance != null)
		{
			UIMapHandle.Instance.OnInitUINoAds();
			return;
		}
		if (UIGamePlayHandle.Instance != null)
		{
			UIGamePlayHandle.Instance.OnInitUINoAds();
		}
	}

	/// <summary>
	/// Adds both amounts with the flag set to false, then refreshes the top bar effect.
	/// TopBarMap.Instance must exist, since it is used without a check.
	/// </summary>
	public static void UpdateCoinGemEffect(int _coin, int _gem)
	{
		GameConstan.AddCoin(_coin, false);
		GameConstan.AddGem(_gem, false);
		TopBarMap.Instance.UpdateCoinsGemEffect();
	}

	/// <summary>
	/// Runs only while isUnlockAll is set. It marks every level below level as three stars, in
	/// saved data and in LstStar, then saves the finish, boost, tutorial and new-item flags whose
	/// thresholds that level has passed. Each flag is written only when its key is absent, so a
	/// second call does not change flags already set.
	/// </summary>
	public static void UsingTestButton(int level)
	{
		if (!GameSetting.isUnlockAll)
		{
			return;
		}
		// For level 10 this writes "numberStar1" to "numberStar9" as 3 and LstStar[0] to
		// LstStar[8] as 3. For level 1 or below the loop does not run.
		for (int i = 1; i < level; i++)
		{
			UserDataUtils.SetInt("numberStar" + i, 3);
			GameSetting.LstStar[i - 1] = 3;
		}
		// At 40 or above the three finish keys are overwritten every time, with no absence check.
		if (level >= 40)
		{
			UserDataUtils.SetString("IsFinish1", "Ok");
			UserDataUtils.SetString("IsFinish2", "Ok");
			UserDataUtils.SetString("IsFinish3", "Ok");
		}
		// This threshold is compared with level, while the timer and price checks below use
		// Num_Levels.
		if (GameSetting.LevBossterNofire <= level && !UnityEngine.PlayerPrefs.HasKey("BossterNofire"))
		{
			UserDataUtils.SetInt("BossterNofire", 3);
		}
		if (GameSetting.LevBossterTimer <= GameSetting.Num_Levels && !UnityEngine.PlayerPrefs.HasKey("BossterTimer"))
		{
			UserDataUtils.SetInt("BossterTimer", 3);
		}
		if (GameSetting.LevBossterPrice <= GameSetting.Num_Levels && !UnityEngine.PlayerPrefs.HasKey("BossterPrice"))
		{
			// This branch adds 3 to the in-memory boost count and does not write the
			// "BossterPrice" key it tests. So each call adds another 3 while that key stays
			// absent.
			GameSupport.GameData.boostPrice += 3;
		}
		if (level > 5 && !UnityEngine.PlayerPrefs.HasKey("TutorialUpgrade"))
		{
			UserDataUtils.SetString("TutorialUpgrade", "OK");
		}
		if (level > 41 && !UnityEngine.PlayerPrefs.HasKey("Congratulation"))
		{
			UserDataUtils.SetInt("Congratulation", 1);
		}
		// The test is strict. An item with an unlock level of 12 is flagged only when level is 13
		// or more.
		if (GameSetting.UnlockHotdog1 < level && !UnityEngine.PlayerPrefs.HasKey("NewItem1"))
		{
			UserDataUtils.SetString("NewItem1", "OK");
		}
		if (GameSetting.UnlockBurger2 < level && !UnityEngine.PlayerPrefs.HasKey("NewItem2"))
		{
			UserDataUtils.SetString("NewItem2", "OK");
		}
		if (GameSetting.UnlockBurger3 < level && !UnityEngine.PlayerPrefs.HasKey("NewItem3"))
		{
			UserDataUtils.SetString("NewItem3", "OK");
		}
		if (GameSetting.UnlockHotdog2 < level && !UnityEngine.PlayerPrefs.HasKey("NewItem4"))
		{
			UserDataUtils.SetString("NewItem4", "OK");
		}
		if (GameSetting.UnlockPotato < level && !UnityEngine.PlayerPrefs.HasKey("NewItem5"))
		{
			UserDataUtils.SetString("NewItem5", "OK");
		}
		if (GameSetting.UnlockCupcake < level && !UnityEngine.PlayerPrefs.HasKey("NewItem6"))
		{
			UserDataUtils.SetString("NewItem6", "OK");
		}
		if (GameSetting.UnlockSnack < level && !UnityEngine.PlayerPrefs.HasKey("NewItem7"))
		{
			UserDataUtils.SetString("NewItem7", "OK");
		}
		// The seafood keys are considered only above level 40. The keys set are SNewItem1 to
		// SNewItem7 and SNewItem9.
		if (level > 40)
		{
			if (GameSetting.UnlockFish1 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem1"))
			{
				UserDataUtils.SetString("SNewItem1", "OK");
			}
			if (GameSetting.UnlockFish2 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem2"))
			{
				UserDataUtils.SetString("SNewItem2", "OK");
			}
			if (GameSetting.UnlockFish3 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem3"))
			{
				UserDataUtils.SetString("SNewItem3", "OK");
			}
			if (GameSetting.UnlockLobster1 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem4"))
			{
				UserDataUtils.SetString("SNewItem4", "OK");
			}
			if (GameSetting.UnlockLobster2 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem5"))
			{
				UserDataUtils.SetString("SNewItem5", "OK");
			}
			if (GameSetting.UnlockLobster3 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem6"))
			{
				UserDataUtils.SetString("SNewItem6", "OK");
			}
			if (GameSetting.UnlockBanhkem1 < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem7"))
			{
				UserDataUtils.SetString("SNewItem7", "OK");
			}
			if (GameSetting.UnlockSoup < level && !UnityEngine.PlayerPrefs.HasKey("SNewItem9"))
			{
				UserDataUtils.SetString("SNewItem9", "OK");
			}
		}
		// The UnlockFood keys are considered only above level 80.
		if (level > 80)
		{
			if (GameSetting.UnlockFood1 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood1"))
			{
				UserDataUtils.SetString("UnlockFood1", "OK");
			}
			if (GameSetting.UnlockFood2 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood2"))
			{
				UserDataUtils.SetString("UnlockFood2", "OK");
			}
			if (GameSetting.UnlockFood3 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood3"))
			{
				UserDataUtils.SetString("UnlockFood3", "OK");
			}
			if (GameSetting.UnlockFood4 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood4"))
			{
				UserDataUtils.SetString("UnlockFood4", "OK");
			}
			if (GameSetting.UnlockFood5 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood5"))
			{
				UserDataUtils.SetString("UnlockFood5", "OK");
			}
			if (GameSetting.UnlockFood6 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood6"))
			{
				UserDataUtils.SetString("UnlockFood6", "OK");
			}
			if (GameSetting.UnlockFood7 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood7"))
			{
				UserDataUtils.SetString("UnlockFood7", "OK");
			}
			if (GameSetting.UnlockFood8 < level && !UnityEngine.PlayerPrefs.HasKey("UnlockFood8"))
			{
				UserDataUtils.SetString("UnlockFood8", "OK");
			}
		}
		// The dish tutorial flag uses the same level > 5 rule as "TutorialUpgrade" above.
		if (level > 5 && !UnityEngine.PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
		{
			UserDataUtils.SetInt("INSTRUCTION_DISH_TUTORIAL", 1);
		}
	}

	/// <summary>
	/// Drives both mixer parameters to -80 dB, which in effect silences them. It does not change
	/// isEnableMusic, isEnableSound or saved preferences, so PlayAllAudio can restore the player's
	/// choice. AudioManage.instance must exist here.
	/// </summary>
	public static void StopAllAudio()
	{
		AudioManage.instance.ManageSound.SetFloat("MusicVol", -80f);
		AudioManage.instance.ManageSound.SetFloat("SoundVol", -80f);
	}

	/// <summary>
	/// Deactivates each non-null customer's GameObject rather than destroying it, then empties the
	/// list. The objects stay in the scene, inactive, but the list drops its references to them.
	/// </summary>
	public static void DestroyAllCus()
	{
		int count = GameSetting.LstCustomerCreate.Count;
		for (int i = 0; i < count; i++)
		{
			if (GameSetting.LstCustomerCreate[i] != null)
			{
				GameSetting.LstCustomerCreate[i].gameObject.SetActive(false);
			}
		}
		GameSetting.LstCustomerCreate.Clear();
	}

	/// <summary>
	/// Creates the loading popup from the Resources prefab "Prefab/LoadAds" at the center of the
	/// object named "Canvas" and schedules its removal after time seconds. Both the prefab and a
	/// "Canvas" object must exist, or Instantiate or Find leaves a null that throws.
	/// </summary>
	public static void InitLoadAds(float time)
	{
		// LoadAds is a component, so this test uses Unity's comparison. Once the popup's object
		// has been destroyed, the field compares equal to null and a new popup can be made.
		if (GameSetting.popupLoadAds != null)
		{
			return;
		}
		UnityEngine.GameObject loadAdsPopup = UnityEngine.Object.Instantiate<UnityEngine.GameObject>(UnityEngine.Resources.Load("Prefab/LoadAds") as UnityEngine.GameObject);
		loadAdsPopup.SetActive(true);
		// Passing false keeps the prefab's local layout relative to the canvas instead of keeping
		// its world position. The next two lines then center it and reset its scale to 1.
		loadAdsPopup.transform.SetParent(UnityEngine.GameObject.Find("Canvas").transform, false);
		loadAdsPopup.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
		loadAdsPopup.transform.localScale = UnityEngine.Vector3.one;
		GameSetting.popupLoadAds = loadAdsPopup.GetComponent<LoadAds>();
		GameSetting.popupLoadAds.SefDestroyLoad(time);
	}

	/// <summary>
	/// Sets the run time to a percentage of the walk time. With TimeWalkChar 2 and _boostSpeed 50,
	/// TimeRunChar becomes 2 * 50 / 100 = 1. It then marks the boost active and refreshes the
	/// character animation. CharacterObject.Instance must exist.
	/// </summary>
	public static void UsingBoostSpeed()
	{
		Common.TimeRunChar = Common.TimeWalkChar * GameSetting._boostSpeed / 100f;
		GameSetting.isSpeedBoost = true;
		CharacterObject.Instance.SetAnim();
	}

	/// <summary>
	/// Overwrites the four cook times of the restaurant in IDRestaurant with TimeBoostCook.
	/// Restaurant 1 is the BBQ group, 2 the burger group, 3 the fish group and 4 the steak group.
	/// Any other id changes no timing, but the clocks are still told.
	/// </summary>
	public static void UsingBoostCook()
	{
		switch (GameSetting.IDRestaurant)
		{
		case 2:
			Common.TimeCookBurger = GameSetting.TimeBoostCook;
			Common.TimeCookHotdog = GameSetting.TimeBoostCook;
			Common.TimeCookCoffee = GameSetting.TimeBoostCook;
			Common.TimeCookPotato = GameSetting.TimeBoostCook;
			break;
		case 1:
			Common.BBQTimeCookMeat = GameSetting.TimeBoostCook;
			Common.BBQTimeCookShirmp = GameSetting.TimeBoostCook;
			Common.BBQTimeCookBeer = GameSetting.TimeBoostCook;
			Common.BBQTimeCookSoup = GameSetting.TimeBoostCook;
			break;
		case 3:
			Common.TimeCookFish = GameSetting.TimeBoostCook;
			Common.TimeCookLobster = GameSetting.TimeBoostCook;
			Common.TimeCookCoca = GameSetting.TimeBoostCook;
			Common.TimeCookSoup = GameSetting.TimeBoostCook;
			break;
		case 4:
			Common.TimeCookBittet = GameSetting.TimeBoostCook;
			Common.TimeCookDuiga = GameSetting.TimeBoostCook;
			Common.TimeCookVotka = GameSetting.TimeBoostCook;
			Common.TimeCookSoupSH = GameSetting.TimeBoostCook;
			break;
		}
		// The overwritten Common values stay until something reassigns them. Only clocks whose own
		// GameObject is active get the boost call.
		foreach (ClockManage clockManage in UnityEngine.Object.FindObjectsOfType<ClockManage>())
		{
			if (clockManage.gameObject.activeSelf)
			{
				clockManage.OnUsingBoostCookfast();
			}
		}
	}

	/// <summary>
	/// Reloads the music and sound choices from preferences, defaulting to on, and applies them as
	/// 0 dB or -80 dB on the mixer. The flags are refreshed even when no AudioManage exists, and
	/// then the method returns before touching audio.
	/// </summary>
	public static void PlayAllAudio()
	{
		GameSetting.isEnableSound = PlayerPrefsX.GetBool("SoundVol", true);
		GameSetting.isEnableMusic = PlayerPrefsX.GetBool("MusicVol", true);
		if (!AudioManage.instance)
		{
			return;
		}
		if (GameSetting.isEnableMusic)
		{
			AudioManage.instance.ManageSound.SetFloat("MusicVol", 0f);
		}
		else
		{
			AudioManage.instance.ManageSound.SetFloat("MusicVol", -80f);
		}
		if (GameSetting.isEnableSound)
		{
			AudioManage.instance.ManageSound.SetFloat("SoundVol", 0f);
		}
		else
		{
			AudioManage.instance.ManageSound.SetFloat("SoundVol", -80f);
		}
		// Besides the mixer level, the sound source is muted outright while sound is off.
		AudioManage.instance._sound.mute = !GameSetting.isEnableSound;
	}

	/// <summary>
	/// Unlike showPopupNoAds, the gameplay UI is tried first here and the map UI only when no
	/// gameplay handle exists.
	/// </summary>
	public static void showNoInternetPopup()
	{
		if (UIGamePlayHandle.Instance)
		{
			UIGamePlayHandle.Instance.OnInitNoInternet();
		}
		else if (UIMapHandle.Instance)
		{
			UIMapHandle.Instance.OnInitUINoInternet();
		}
	}

	/// <summary>
	/// Schedules an Android local notification delayed by numberMinutes, where 90 means an hour and
	/// a half. The id is random in [0, int.MaxValue), so two notifications sharing an id is
	/// unlikely but possible.
	/// </summary>
	public static void showLocalNotification(string content, float numberMinutes, int day)
	{
		Assets.SimpleAndroidNotifications.NotificationParams notificationParams = new Assets.SimpleAndroidNotifications.NotificationParams();
		notificationParams.Id = UnityEngine.Random.Range(0, int.MaxValue);
		notificationParams.Delay = System.TimeSpan.FromMinutes(numberMinutes);
		notificationParams.Title = "Food Diary";
		notificationParams.Message = content;
		notificationParams.Sound = true;
		notificationParams.Vibrate = true;
		notificationParams.Light = true;
		notificationParams.SmallIcon = Assets.SimpleAndroidNotifications.NotificationIcon.Heart;
		notificationParams.SmallIconColor = new UnityEngine.Color(0f, 0.5f, 0f);
		notificationParams.LargeIcon = "app_icon";
		Assets.SimpleAndroidNotifications.NotificationManager.SendCustom(notificationParams);
	}

	public static void ScheduleNotification(float numberMinutes, string content)
	{
	}

	public static void RegisterForNotification()
	{
	}

	/// <summary>
	/// Reads the stored flag as an int. A missing key defaults to 0 and gives false, and any
	/// positive value gives true.
	/// </summary>
	public static bool IsSaveOneSignalID()
	{
		return UnityEngine.PlayerPrefs.GetInt("is_save_onesignal_user_id", 0) > 0;
	}

	/// <summary>
	/// Stores 1 for true and 0 for false, then saves preferences at once so the flag survives an
	/// abrupt exit.
	/// </summary>
	public static void SetIsSaveOneSignalID(bool isSave)
	{
		UserDataUtils.SetInt("is_save_onesignal_user_id", (!isSave) ? 0 : 1);
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Stores the id and saves preferences at once. GetOneSignalUserID reads it back under the same
	/// key.
	/// </summary>
	public static void SaveOneSignalUserID(string user_id)
	{
		UserDataUtils.SetString("onesignal_user_id", user_id);
		UnityEngine.PlayerPrefs.Save();
	}

	/// <summary>
	/// Gives an empty string when no id has been saved.
	/// </summary>
	public static string GetOneSignalUserID()
	{
		return UnityEngine.PlayerPrefs.GetString("onesignal_user_id", string.Empty);
	}

	/// <summary>
	/// Always returns "ANDROID", whatever the device.
	/// </summary>
	public static string GetOSType()
	{
		return "ANDROID";
	}

	/// <summary>
	/// Left-pads the level with zeros to four characters. 7 gives "0007", 42 gives "0042", 305
	/// gives "0305", and 1234 or more is left as is. A negative level falls into the first branch,
	/// so -5 gives "000-5".
	/// </summary>
	public static string GetLevelTrackingFormat(int level)
	{
		string result;
		if (level < 10)
		{
			result = "000" + level;
		}
		else if (level < 100)
		{
			result = "00" + level;
		}
		else if (level < 1000)
		{
			result = "0" + level;
		}
		else
		{
			result = level.ToString();
		}
		return result;
	}

	/// <summary>
	/// Builds a new dictionary on each call holding the current value of each listed field, with
	/// the field name as its key. Later changes to the fields do not alter a snapshot already
	/// taken. The keys match those resetUpdgradeConfig looks for, so its output can be passed
	/// straight back in.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, int> GetUpgradeState()
	{
		return new System.Collections.Generic.Dictionary<string, int>
		{
			{
				"MaxAdsEndgameTemp",
				GameSetting.MaxAdsEndgameTemp
			},
			{
				"Pan_Burger_Up",
				GameSetting.Pan_Burger_Up
			},
			{
				"Pan_Hotdog_Up",
				GameSetting.Pan_Hotdog_Up
			},
			{
				"Machine_Coffee_Up",
				GameSetting.Machine_Coffee_Up
			},
			{
				"Machine_Fried_Up",
				GameSetting.Machine_Fried_Up
			},
			{
				"Microware_Up",
				GameSetting.Microware_Up
			},
			{
				"Meat_Up",
				GameSetting.Meat_Up
			},
			{
				"Lectuce_Up",
				GameSetting.Lectuce_Up
			},
			{
				"Tomato_Up",
				GameSetting.Tomato_Up
			},
			{
				"Bun_Hotdog_Up",
				GameSetting.Bun_Hotdog_Up
			},
			{
				"Sausage_Up",
				GameSetting.Sausage_Up
			},
			{
				"Chetkup_Up",
				GameSetting.Chetkup_Up
			},
			{
				"Pizza_up",
				GameSetting.Pizza_up
			},
			{
				"Fried_Up",
				GameSetting.Fried_Up
			},
			{
				"Cupcake_Up",
				GameSetting.Cupcake_Up
			},
			{
				"Snack_Up",
				GameSetting.Snack_Up
			},
			{
				"Coffee_Up",
				GameSetting.Coffee_Up
			},
			{
				"Pan_Fish_Up",
				GameSetting.Pan_Fish_Up
			},
			{
				"Fish_Up",
				GameSetting.Fish_Up
			},
			{
				"Lobster_Lemon_Up",
				GameSetting.Lobster_Lemon_Up
			},
			{
				"Fish_Vegie_Up",
				GameSetting.Fish_Vegie_Up
			},
			{
				"Pan_Lobster_Up",
				GameSetting.Pan_Lobster_Up
			},
			{
				"Lobster_Up",
				GameSetting.Lobster_Up
			},
			{
				"Lobster_Salad_Up",
				GameSetting.Lobster_Salad_Up
			},
			{
				"Fish_Sauce_Up",
				GameSetting.Fish_Sauce_Up
			},
			{
				"Coca_Up",
				GameSetting.Coca_Up
			},
			{
				"Machine_Soda_Up",
				GameSetting.Machine_Soda_Up
			},
			{
				"Pan_Soup_Up",
				GameSetting.Pan_Soup_Up
			},
			{
				"Soup_Up",
				GameSetting.Soup_Up
			},
			{
				"Machine_Votka_Up",
				GameSetting.Machine_Votka_Up
			},
			{
				"Pan_Meat_Up",
				GameSetting.Pan_Meat_Up
			},
			{
				"Pan_Chicken_Up",
				GameSetting.Pan_Chicken_Up
			},
			{
				"Pot_Soup_Up",
				GameSetting.Pot_Soup_Up
			},
			{
				"Bittet_Up",
				GameSetting.Bittet_Up
			},
			{
				"Mangtay_Up",
				GameSetting.Mangtay_Up
			},
			{
				"Bap_Up",
				GameSetting.Bap_Up
			},
			{
				"SotBittet_Up",
				GameSetting.SotBittet_Up
			},
			{
				"Duiga_Up",
				GameSetting.Duiga_Up
			},
			{
				"Khoaitay_Up",
				GameSetting.Khoaitay_Up
			},
			{
				"Rauga_Up",
				GameSetting.Rauga_Up
			},
			{
				"Tuongot_Up",
				GameSetting.Tuongot_Up
			},
			{
				"Votka_Up",
				GameSetting.Votka_Up
			},
			{
				"BBQMachineBeer_Up",
				GameSetting.BBQMachineBeer_Up
			},
			{
				"BBQPanMeat_up",
				GameSetting.BBQPanMeat_up
			},
			{
				"BBQPanShirmp_Up",
				GameSetting.BBQPanShirmp_Up
			},
			{
				"BBQPotSoup_Up",
				GameSetting.BBQPotSoup_Up
			},
			{
				"BBQMeat_Up",
				GameSetting.BBQMeat_Up
			},
			{
				"BBQCorn_Up",
				GameSetting.BBQCorn_Up
			},
			{
				"BBQChili_Up",
				GameSetting.BBQChili_Up
			},
			{
				"BBQSuppose_Up",
				GameSetting.BBQSuppose_Up
			},
			{
				"BBQShirmp_Up",
				GameSetting.BBQShirmp_Up
			},
			{
				"BBQCucumber_Up",
				GameSetting.BBQCucumber_Up
			},
			{
				"BBQBeer_Up",
				GameSetting.BBQBeer_Up
			},
			{
				"BBQSoup_Up",
				GameSetting.BBQSoup_Up
			},
			{
				"countSkip",
				GameSetting.countSkip
			}
		};
	}

	/// <summary>
	/// Copies each known key found in listUpgrade into the field of the same name and saves it
	/// under that key through UserDataUtils. Keys it does not know are ignored. Fields whose key is
	/// absent keep their value. A null or empty dictionary changes nothing.
	/// </summary>
	public static void resetUpdgradeConfig(System.Collections.Generic.Dictionary<string, int> listUpgrade)
	{
		// The log runs before the guard and treats a null dictionary as a count of 0, so the call
		// never fails on a null argument.
		UnityEngine.Debug.Log("resetUpdgradeConfig listUpgrade" + ((listUpgrade == null) ? 0 : listUpgrade.Count));
		if (listUpgrade == null || listUpgrade.Count == 0)
		{
			return;
		}
		// The order matches GetUpgradeState. Each block touches only its own field and key, so the
		// order of the blocks does not affect the result.
		if (listUpgrade.ContainsKey("MaxAdsEndgameTemp"))
		{
			GameSetting.MaxAdsEndgameTemp = listUpgrade["MaxAdsEndgameTemp"];
			UserDataUtils.SetInt("MaxAdsEndgameTemp", GameSetting.MaxAdsEndgameTemp);
		}
		if (listUpgrade.ContainsKey("Pan_Burger_Up"))
		{
			GameSetting.Pan_Burger_Up = listUpgrade["Pan_Burger_Up"];
			UserDataUtils.SetInt("Pan_Burger_Up", GameSetting.Pan_Burger_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Hotdog_Up"))
		{
			GameSetting.Pan_Hotdog_Up = listUpgrade["Pan_Hotdog_Up"];
			UserDataUtils.SetInt("Pan_Hotdog_Up", GameSetting.Pan_Hotdog_Up);
		}
		if (listUpgrade.ContainsKey("Machine_Coffee_Up"))
		{
			GameSetting.Machine_Coffee_Up = listUpgrade["Machine_Coffee_Up"];
			UserDataUtils.SetInt("Machine_Coffee_Up", GameSetting.Machine_Coffee_Up);
		}
		if (listUpgrade.ContainsKey("Machine_Fried_Up"))
		{
			GameSetting.Machine_Fried_Up = listUpgrade["Machine_Fried_Up"];
			UserDataUtils.SetInt("Machine_Fried_Up", GameSetting.Machine_Fried_Up);
		}
		if (listUpgrade.ContainsKey("Microware_Up"))
		{
			GameSetting.Microware_Up = listUpgrade["Microware_Up"];
			UserDataUtils.SetInt("Microware_Up", GameSetting.Microware_Up);
		}
		if (listUpgrade.ContainsKey("Meat_Up"))
		{
			GameSetting.Meat_Up = listUpgrade["Meat_Up"];
			UserDataUtils.SetInt("Meat_Up", GameSetting.Meat_Up);
		}
		if (listUpgrade.ContainsKey("Lectuce_Up"))
		{
			GameSetting.Lectuce_Up = listUpgrade["Lectuce_Up"];
			UserDataUtils.SetInt("Lectuce_Up", GameSetting.Lectuce_Up);
		}
		if (listUpgrade.ContainsKey("Tomato_Up"))
		{
			GameSetting.Tomato_Up = listUpgrade["Tomato_Up"];
			UserDataUtils.SetInt("Tomato_Up", GameSetting.Tomato_Up);
		}
		if (listUpgrade.ContainsKey("Bun_Hotdog_Up"))
		{
			GameSetting.Bun_Hotdog_Up = listUpgrade["Bun_Hotdog_Up"];
			UserDataUtils.SetInt("Bun_Hotdog_Up", GameSetting.Bun_Hotdog_Up);
		}
		if (listUpgrade.ContainsKey("Sausage_Up"))
		{
			GameSetting.Sausage_Up = listUpgrade["Sausage_Up"];
			UserDataUtils.SetInt("Sausage_Up", GameSetting.Sausage_Up);
		}
		if (listUpgrade.ContainsKey("Chetkup_Up"))
		{
			GameSetting.Chetkup_Up = listUpgrade["Chetkup_Up"];
			UserDataUtils.SetInt("Chetkup_Up", GameSetting.Chetkup_Up);
		}
		if (listUpgrade.ContainsKey("Pizza_up"))
		{
			GameSetting.Pizza_up = listUpgrade["Pizza_up"];
			UserDataUtils.SetInt("Pizza_up", GameSetting.Pizza_up);
		}
		if (listUpgrade.ContainsKey("Fried_Up"))
		{
			GameSetting.Fried_Up = listUpgrade["Fried_Up"];
			UserDataUtils.SetInt("Fried_Up", GameSetting.Fried_Up);
		}
		if (listUpgrade.ContainsKey("Cupcake_Up"))
		{
			GameSetting.Cupcake_Up = listUpgrade["Cupcake_Up"];
			UserDataUtils.SetInt("Cupcake_Up", GameSetting.Cupcake_Up);
		}
		if (listUpgrade.ContainsKey("Snack_Up"))
		{
			GameSetting.Snack_Up = listUpgrade["Snack_Up"];
			UserDataUtils.SetInt("Snack_Up", GameSetting.Snack_Up);
		}
		if (listUpgrade.ContainsKey("Coffee_Up"))
		{
			GameSetting.Coffee_Up = listUpgrade["Coffee_Up"];
			UserDataUtils.SetInt("Coffee_Up", GameSetting.Coffee_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Fish_Up"))
		{
			GameSetting.Pan_Fish_Up = listUpgrade["Pan_Fish_Up"];
			UserDataUtils.SetInt("Pan_Fish_Up", GameSetting.Pan_Fish_Up);
		}
		if (listUpgrade.ContainsKey("Fish_Up"))
		{
			GameSetting.Fish_Up = listUpgrade["Fish_Up"];
			UserDataUtils.SetInt("Fish_Up", GameSetting.Fish_Up);
		}
		if (listUpgrade.ContainsKey("Lobster_Lemon_Up"))
		{
			GameSetting.Lobster_Lemon_Up = listUpgrade["Lobster_Lemon_Up"];
			UserDataUtils.SetInt("Lobster_Lemon_Up", GameSetting.Lobster_Lemon_Up);
		}
		if (listUpgrade.ContainsKey("Fish_Vegie_Up"))
		{
			GameSetting.Fish_Vegie_Up = listUpgrade["Fish_Vegie_Up"];
			UserDataUtils.SetInt("Fish_Vegie_Up", GameSetting.Fish_Vegie_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Lobster_Up"))
		{
			GameSetting.Pan_Lobster_Up = listUpgrade["Pan_Lobster_Up"];
			UserDataUtils.SetInt("Pan_Lobster_Up", GameSetting.Pan_Lobster_Up);
		}
		if (listUpgrade.ContainsKey("Lobster_Up"))
		{
			GameSetting.Lobster_Up = listUpgrade["Lobster_Up"];
			UserDataUtils.SetInt("Lobster_Up", GameSetting.Lobster_Up);
		}
		if (listUpgrade.ContainsKey("Lobster_Salad_Up"))
		{
			GameSetting.Lobster_Salad_Up = listUpgrade["Lobster_Salad_Up"];
			UserDataUtils.SetInt("Lobster_Salad_Up", GameSetting.Lobster_Salad_Up);
		}
		if (listUpgrade.ContainsKey("Fish_Sauce_Up"))
		{
			GameSetting.Fish_Sauce_Up = listUpgrade["Fish_Sauce_Up"];
			UserDataUtils.SetInt("Fish_Sauce_Up", GameSetting.Fish_Sauce_Up);
		}
		if (listUpgrade.ContainsKey("Coca_Up"))
		{
			GameSetting.Coca_Up = listUpgrade["Coca_Up"];
			UserDataUtils.SetInt("Coca_Up", GameSetting.Coca_Up);
		}
		if (listUpgrade.ContainsKey("Machine_Soda_Up"))
		{
			GameSetting.Machine_Soda_Up = listUpgrade["Machine_Soda_Up"];
			UserDataUtils.SetInt("Machine_Soda_Up", GameSetting.Machine_Soda_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Soup_Up"))
		{
			GameSetting.Pan_Soup_Up = listUpgrade["Pan_Soup_Up"];
			UserDataUtils.SetInt("Pan_Soup_Up", GameSetting.Pan_Soup_Up);
		}
		if (listUpgrade.ContainsKey("Soup_Up"))
		{
			GameSetting.Soup_Up = listUpgrade["Soup_Up"];
			UserDataUtils.SetInt("Soup_Up", GameSetting.Soup_Up);
		}
		if (listUpgrade.ContainsKey("Machine_Votka_Up"))
		{
			GameSetting.Machine_Votka_Up = listUpgrade["Machine_Votka_Up"];
			UserDataUtils.SetInt("Machine_Votka_Up", GameSetting.Machine_Votka_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Meat_Up"))
		{
			GameSetting.Pan_Meat_Up = listUpgrade["Pan_Meat_Up"];
			UserDataUtils.SetInt("Pan_Meat_Up", GameSetting.Pan_Meat_Up);
		}
		if (listUpgrade.ContainsKey("Pan_Chicken_Up"))
		{
			GameSetting.Pan_Chicken_Up = listUpgrade["Pan_Chicken_Up"];
			UserDataUtils.SetInt("Pan_Chicken_Up", GameSetting.Pan_Chicken_Up);
		}
		if (listUpgrade.ContainsKey("Pot_Soup_Up"))
		{
			GameSetting.Pot_Soup_Up = listUpgrade["Pot_Soup_Up"];
			UserDataUtils.SetInt("Pot_Soup_Up", GameSetting.Pot_Soup_Up);
		}
		if (listUpgrade.ContainsKey("Bittet_Up"))
		{
			GameSetting.Bittet_Up = listUpgrade["Bittet_Up"];
			UserDataUtils.SetInt("Bittet_Up", GameSetting.Bittet_Up);
		}
		if (listUpgrade.ContainsKey("Mangtay_Up"))
		{
			GameSetting.Mangtay_Up = listUpgrade["Mangtay_Up"];
			UserDataUtils.SetInt("Mangtay_Up", GameSetting.Mangtay_Up);
		}
		if (listUpgrade.ContainsKey("Bap_Up"))
		{
			GameSetting.Bap_Up = listUpgrade["Bap_Up"];
			UserDataUtils.SetInt("Bap_Up", GameSetting.Bap_Up);
		}
		if (listUpgrade.ContainsKey("SotBittet_Up"))
		{
			GameSetting.SotBittet_Up = listUpgrade["SotBittet_Up"];
			UserDataUtils.SetInt("SotBittet_Up", GameSetting.SotBittet_Up);
		}
		if (listUpgrade.ContainsKey("Duiga_Up"))
		{
			GameSetting.Duiga_Up = listUpgrade["Duiga_Up"];
			UserDataUtils.SetInt("Duiga_Up", GameSetting.Duiga_Up);
		}
		if (listUpgrade.ContainsKey("Khoaitay_Up"))
		{
			GameSetting.Khoaitay_Up = listUpgrade["Khoaitay_Up"];
			UserDataUtils.SetInt("Khoaitay_Up", GameSetting.Khoaitay_Up);
		}
		if (listUpgrade.ContainsKey("Rauga_Up"))
		{
			GameSetting.Rauga_Up = listUpgrade["Rauga_Up"];
			UserDataUtils.SetInt("Rauga_Up", GameSetting.Rauga_Up);
		}
		if (listUpgrade.ContainsKey("Tuongot_Up"))
		{
			GameSetting.Tuongot_Up = listUpgrade["Tuongot_Up"];
			UserDataUtils.SetInt("Tuongot_Up", GameSetting.Tuongot_Up);
		}
		if (listUpgrade.ContainsKey("Votka_Up"))
		{
			GameSetting.Votka_Up = listUpgrade["Votka_Up"];
			UserDataUtils.SetInt("Votka_Up", GameSetting.Votka_Up);
		}
		if (listUpgrade.ContainsKey("BBQMachineBeer_Up"))
		{
			GameSetting.BBQMachineBeer_Up = listUpgrade["BBQMachineBeer_Up"];
			UserDataUtils.SetInt("BBQMachineBeer_Up", GameSetting.BBQMachineBeer_Up);
		}
		if (listUpgrade.ContainsKey("BBQPanMeat_up"))
		{
			GameSetting.BBQPanMeat_up = listUpgrade["BBQPanMeat_up"];
			UserDataUtils.SetInt("BBQPanMeat_up", GameSetting.BBQPanMeat_up);
		}
		if (listUpgrade.ContainsKey("BBQPanShirmp_Up"))
		{
			GameSetting.BBQPanShirmp_Up = listUpgrade["BBQPanShirmp_Up"];
			UserDataUtils.SetInt("BBQPanShirmp_Up", GameSetting.BBQPanShirmp_Up);
		}
		if (listUpgrade.ContainsKey("BBQPotSoup_Up"))
		{
			GameSetting.BBQPotSoup_Up = listUpgrade["BBQPotSoup_Up"];
			UserDataUtils.SetInt("BBQPotSoup_Up", GameSetting.BBQPotSoup_Up);
		}
		if (listUpgrade.ContainsKey("BBQMeat_Up"))
		{
			GameSetting.BBQMeat_Up = listUpgrade["BBQMeat_Up"];
			UserDataUtils.SetInt("BBQMeat_Up", GameSetting.BBQMeat_Up);
		}
		if (listUpgrade.ContainsKey("BBQCorn_Up"))
		{
			GameSetting.BBQCorn_Up = listUpgrade["BBQCorn_Up"];
			UserDataUtils.SetInt("BBQCorn_Up", GameSetting.BBQCorn_Up);
		}
		if (listUpgrade.ContainsKey("BBQChili_Up"))
		{
			GameSetting.BBQChili_Up = listUpgrade["BBQChili_Up"];
			UserDataUtils.SetInt("BBQChili_Up", GameSetting.BBQChili_Up);
		}
		if (listUpgrade.ContainsKey("BBQSuppose_Up"))
		{
			GameSetting.BBQSuppose_Up = listUpgrade["BBQSuppose_Up"];
			UserDataUtils.SetInt("BBQSuppose_Up", GameSetting.BBQSuppose_Up);
		}
		if (listUpgrade.ContainsKey("BBQShirmp_Up"))
		{
			GameSetting.BBQShirmp_Up = listUpgrade["BBQShirmp_Up"];
			UserDataUtils.SetInt("BBQShirmp_Up", GameSetting.BBQShirmp_Up);
		}
		if (listUpgrade.ContainsKey("BBQCucumber_Up"))
		{
			GameSetting.BBQCucumber_Up = listUpgrade["BBQCucumber_Up"];
			UserDataUtils.SetInt("BBQCucumber_Up", GameSetting.BBQCucumber_Up);
		}
		if (listUpgrade.ContainsKey("BBQBeer_Up"))
		{
			GameSetting.BBQBeer_Up = listUpgrade["BBQBeer_Up"];
			UserDataUtils.SetInt("BBQBeer_Up", GameSetting.BBQBeer_Up);
		}
		if (listUpgrade.ContainsKey("BBQSoup_Up"))
		{
			GameSetting.BBQSoup_Up = listUpgrade["BBQSoup_Up"];
			UserDataUtils.SetInt("BBQSoup_Up", GameSetting.BBQSoup_Up);
		}
		// The skip count is restored and saved the same way as the upgrade levels, so restoring a
		// snapshot also restores countSkip.
		if (listUpgrade.ContainsKey("countSkip"))
		{
			GameSetting.countSkip = listUpgrade["countSkip"];
			UserDataUtils.SetInt("countSkip", GameSetting.countSkip);
		}
	}
}
