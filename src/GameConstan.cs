/*
 * Gathers game-wide constants, PlayerPrefs key strings, static flags and the helpers that read and
 * write the player's saved progress. Values are read through PlayerPrefs or PlayerPrefsX and
 * written through UserDataUtils. After a write, most wallet and heart helpers read the value back
 * and report it with MyFirebaseTracking.SetUserProperties. Some helpers then refresh whichever UI
 * singletons exist, such as TopBarMap, UICupcakeBtnHandle and the upgrade panels. Level and star
 * data are stored per restaurant, so GameSetting.IDRestaurant must be set before those helpers are
 * called. The static bool and int fields are shared in memory for the session and are not saved.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;


public class GameConstan
{
    /// <summary>
    /// set Test  = 1 for fix open all level 
    /// </summary>
    public const int Test = 1;
    /// <summary>
    /// Ten entries running from 100 to 1000 in steps of 100.
    /// </summary>
    public static int[] XP = {100, 200, 300, 400, 500, 600, 700, 800, 900, 1000};

    /// <summary>
    /// Food ids grouped by restaurant, as the inline notes show; PUDDING comes from the Food enum
    /// while the rest are literal numbers, so those numbers must stay in step with that enum.
    /// </summary>
    public static int[] unlockFood =
    {
        3, 4, 5, 6, 7, 8, //item of menu 
        (int) Food.PUDDING, // ITEM of BBQ 
        33, // ITEM of Seafood 
        34, 35, 36 // ITEM of Steak House 
    };


    /// <summary>
    /// Only a prefix; it needs a file path appended to be usable, and nothing in this class does
    /// that.
    /// </summary>
    public const string databasePath = "URI=file:";
  
    /// <summary>
    /// ten cua file Database 
    /// </summary>
    public static string dataName = "DataCSC_140.db";
    public const string path = "jar:file:";

    #region  Paths of databse

    /// <summary>
    /// key get path of Database
    /// </summary>
    public const string PATH_DATABASE = "PATH_DATABASE";

    /// <summary>
    /// key get path of Database of UpgradeController
    /// </summary>
    public const string PATH_DATABASEController = "PATH_DATABASEController";

    #endregion

    #region KeyPlist

    //Custom Popup In Game 

    public const string KEY_VERSION_CODE = "Version";
    /// <summary>
    /// Key names for values read from the server config; the actual values live elsewhere, so
    /// changing a string here breaks the lookup.
    /// </summary>
    public const string KEY_FORCE_UPDATE = "ForceUpdate";
    public const string KEY_INDEX_GAME_LOST = "indextGameLost";
    public const string KEY_INDEX_GAME_WIN = "IndextGameWin";

    /// <summary>
    /// The two string values a config entry is compared against, rather than key names.
    /// </summary>
    public const string KEY_PLIST_ON = "ON";
    public const string KEY_PLIST_OFF = "OFF";

    public const string KEY_ALREADY_RATE_GAME = "isAlreadyRateGame";

    //Custom Popup Game 
    public const string custom_popup_name = "custom_popup_name";
    public const string custom_popup_text = "custom_popup_text";
    public const string custom_popup_url = "custom_popup_url";
    public const string custom_popup_canShow = "CanshowCustomPopup";
    //--------------------------------------------------------------
    // Add Custom Popup in day 
    public const string showCustomPopUp = "ShowCustomPopUp";

    public const string showCustomPopUpInday = "ShowCustomPopUpInday";
    

    /// <summary>
    /// key file PList on Server
    /// </summary>
    public const string KEY_CONTENT_PLIST = "KEY_CONTENT_PLIST";

    /// <summary>
    /// key File XML on Server 
    /// </summary>
    public const string KEY_CONTENT_XML = "KEY_CONTENT_XML";

    /// <summary>
    /// Keys for how often each kind of popup or ad is shown.
    /// </summary>
    public const string KEY_ADS_SHOW = "AdsShowEvery";
    public const string KEY_SP_SHOW = "SPShowEvery";
    public const string KEY_SBR_SHOW = "SBRShowEvery";

    public const string KEY_Number_Open_GameMenu = "NumberOpenGame";

    public const string TestMode_PN = "TestMode_PN";

    #endregion

    #region KeyPrefab

    /// <summary>
    /// PlayerPrefs key strings; changing one orphans any value already saved under the old name.
    /// </summary>
    public const string rateCounter1 = "rateCounter1";
    public const string rateCounter2 = "rateCounter2";
    public const string CanRate_ = "CanRate_";
    public const string RateSystem = "RateSystem";

    #region Popup1

    public const string rateTextStand = "rateTextStand";

    #endregion

    #region Popup2

    public const string rateText = "rateText";

    #endregion

    public const string AdsOnPause = "AdsOnPause";

    public const string AdsOnMenu = "AdsOnMenu";

    public const string numberGemReward = "numberGemReward";

    public const string numberCoinReward = "numberCoinReward";
    public const string disAbleTimeHeart = "disAbleTimeHeart";
    public const string timeCountedHeart = "timeCountHeart";

    public const string CongratualationText = "CongratualationText";
    public const string numberGemRewardCongRat = "numberGemRewardCongRat";
    public const string numberCoinRewardCongRat = "numberCoinRewardCongRat";

    /// <summary>
    /// Save HighScore level each Restaurant
    /// </summary>
    public const string highScore = "highScoreLevel";

    public const string isLoginFB = "isLoginFB";
    public const string isLikeFB = "isLikeFB";
    public const string isReward5GemFB = "isReward5GemFB";

    /// <summary>
    /// An int count rather than a key, unlike the strings around it.
    /// </summary>
    public const int number_top_FB_leaderbroad = 3;

    //--------------------------------------------------------------
    /// <summary>
    /// Moi ngay nhan 5 Heart 1 lan 
    /// </summary>
    public const string addHeartFisrtTime = "addHeartFisrtTime";

    /// <summary>
    /// Key save Bool OneSignal for Code 
    /// </summary>
    public const string pushOneSignal = "pushOneSignal";

    //----------------------------------------------------------------------------
    /// <summary>
    /// Game Play choose Gem
    /// </summary>
    public static bool gemChoose = false;

    /// <summary>
    /// Game Play choose Coin
    /// </summary>
    public static bool coinChoose = false;

    #endregion

    /// <summary>
    /// Scene ids; id_map and id_menu further down copy these values, so the two sets must stay in
    /// agreement.
    /// </summary>
    public const int id_scene_menu = 1;
    public const int id_scene_map = 2;
    public const int id_scene_gameplay = 3;
    public const int id_scene_BBQ = 4;
    public const int id_scene_seafood = 5;
    public const int id_scene_steakhouse = 6;
    public const int id_scene_gameplayIPAD = 7;
    public const int id_scene_BBQIPAD = 8;
    public const int id_scene_seafoodIPAD = 9;
    public const int id_scene_steakhouseIPAD = 10;
    public const int id_scene_SyncData = 11;
    public const int id_scene_WorldMap = 12;

    #region Check Time Animation Loading 

    public const int time_run_animation_loading = 0;

    /// <summary>
    /// Time làm bánh pháp - time : Paper CAKE  
    /// </summary>
    public const int time_cookCheese = 3;

    #endregion

    #region Price item in game

    /// <summary>
    /// Price buy customer 
    /// </summary>
        
    public const int gem_buyCus = 2;

    /// <summary>
    /// Prices in gems, not coins.
    /// </summary>
    public const int gem_buyTime = 2;

    public const int gem_buyBoost = 5;


    #endregion
    #region IAP packcage item

    /// <summary>
    /// Store product id strings; the suffixes do not follow one pattern (gemspack and gempack,
    /// combopack and combo), so copy each id exactly rather than building it from a pattern.
    /// </summary>
    public const string IAP_2500_COINS = "com.belronex.tastykitchen.coinspack1";

    /// <summary>
    /// IAP: 5000 coin / $1.99
    /// </summary>
    public const string IAP_5000_COINS = "com.belronex.tastykitchen.coinspack2";

    /// <summary>
    /// IAP: 15000 coins / $ 4.99
    /// </summary>
    public const string IAP_15000_COINS = "com.belronex.tastykitchen.coinspack3";

    /// <summary>
    /// IAP: 30000 coin / $9.99
    /// </summary>
    public const string IAP_30000_COINS = "com.belronex.tastykitchen.coinspack4";


    /// <summary>
    /// IAP: 50000 coin / $ 15
    /// </summary>
    public const string IAP_50000_COINS = "com.belronex.tastykitchen.coinspack5";

    /// <summary>
    /// IAP: 100000 coin / 29.99
    /// </summary>
    public const string IAP_100000_COINS = "com.belronex.tastykitchen.coinspack6";



    public const string IAP_10_GEMS = "com.belronex.tastykitchen.gemspack1";

    public const string IAP_35_GEMS = "com.belronex.tastykitchen.gemspack2";

    /// <summary>
    /// IAP: 125 gem / $4.99
    /// </summary>
    public const string IAP_125_GEMS = "com.belronex.tastykitchen.gemspack3";

    /// <summary>
    /// IAP: 300 gem / $ 9.99
    /// </summary>
    public const string IAP_300_GEMS = "com.belronex.tastykitchen.gemspack4";


    /// <summary>
    /// IAP: 1000 gem / $ 19.9
    /// </summary>
    public const string IAP_1000_GEMS = "com.belronex.tastykitchen.gempack5";

    public const string IAP_2500_GEMS = "com.belronex.tastykitchen.gempack6";

    public const string IAP_BONUS = "com.belronex.tastykitchen.combopack2";

    public const string IAP_STARTERPARK = "com.belronex.tastykitchen.starterpack";
    public const string IAP_STARTERPARK_SALESOFF = "com.belronex.tastykitchen.starterpacksale";


    public const string IAP_CHEF_COMBO_PACK = "com.belronex.tastykitchen.combopack1";


	/// <summary>
	/// IAP : $1.99 2500 coins + 999 gems
	/// </summary>
	public const string IAP_SPECIAL_OFFER = "com.belronex.tastykitchen.special";
	public const string IAP_SPECIAL_OFFER_SALEOFF = "com.belronex.tastykitchen.specialsale";

    public const string IAP_Sous_Chef_Pack = "com.belronex.tastykitchen.combo3"; 
    public const string IAP_Apprentice_Pack = "com.belronex.tastykitchen.combo4";

    #endregion


    #region ID

    public const int API_GAME_ID = 1;

    public const string APP_BUNDLE_ID = "com.belronex.tastykitchen";
    
    public const string URL_UPDATE = "http://onelink.to/dsu6r4";

    #endregion

    #region CookingGame

    public const string NameGame = "Food Diary";
    public const string score_level_1 = "score_level_1";

    #endregion

    /// <summary>
    /// Shared mutable state that other code reads and writes during a session.
    /// </summary>
    public static int LevelUnlockWhenNoHeart = 0;
    public static bool HeatChoo = false;
    public static bool GemChoo = false;
    /// <summary>
    /// Level thresholds 30, 70, 110 and 150; each gap after the first is 40 levels.
    /// </summary>
    public const int level_Rest1 = 30;  // quy dinh Level 
    public const int level_Rest2 = 70;
    public const int level_Rest3 = 110;
    public const int level_Rest4 = 150;

    /// <summary>
    /// Static fields, not consts; they are set once, when the class is first used, from the
    /// restaurant enum.
    /// </summary>
    public static int id_BBQ = (int) GameObjectManager.Restaurant.BBQ;
    public static int id_burger = (int)GameObjectManager.Restaurant.BURGER;
    public static int id_seadfood = (int)GameObjectManager.Restaurant.SEAFOOD;
    public static int id_steakhouse = (int)GameObjectManager.Restaurant.Steakhouse;
    public static int id_map = id_scene_map;
    public static int id_menu =id_scene_menu;


	/// 
	/// Điều kiện mở khóa nâng cấp bếp 

	public static bool activeUpgrade = false;


    public static bool whenNoheart = false;

    public static bool watchAds1 = false;

    public static bool watchAds = false;

    public static bool watchAds3 = false;

    /// <summary>
    /// GetHeart and AddHeart set this back to 5 on every call, while SetHeart clamps against
    /// whatever value it holds at that moment.
    /// </summary>
    public static int maxHeart = 5;

    /// <summary>
    /// Float timings, unlike the int timer constants elsewhere in the class.
    /// </summary>
    public const float _timeAds = 5f;

    public const float _timeAdsForHeart = 30f;

    public static bool CloseGameobject = false;

    public static bool isGemReward;

    public static bool isHeartReward;

    public static bool UpgradeRestBurger;

    public static bool UpgradeRestBBQ;

    public static bool UpgradeRestSeafood;

    public static bool UpgradeRestStekHouse;

    public static bool _gameLostShow;


    /// <summary>
    /// check internet.
    /// </summary>
    public static bool internetAvailable = true;

    /// <summary>
    /// bien xac dinh nhan la popup reward ads de nhan xong vao map  
    /// </summary>
    public static bool ClosePupupRewardAdsFreeMenu = false;

    public static bool Earn1GemVideo = false;

    public static bool ClosePopupEarn1GemVideo = false;

    public static bool checkbuyFashionMax = true;

    #region Conveter ID with 10 Mission

    /// <summary>
    /// Mission type names, numbered in the order the constants are listed.
    /// </summary>
    public const string Mission_No1 = "SERVE";
    public const string Mission_No2 = "DRINK";
    public const string Mission_No3 = "SANDWICH";
    public const string Mission_No4 = "COINS";
    public const string Mission_No5 = "TIPS";
    public const string Mission_No6 = "LOSE";
    public const string Mission_No7 = "THROW";

    #endregion

    #region Condition to unlock BuyBoosterPopUp

    /// <summary>
    /// Player levels at which each booster purchase popup becomes available.
    /// </summary>
    public const int level_TimeNoItemBurn = 6;
    public const int level_CustomerNoItemBurn = 11;
    public const int level_CustomerNoCustomerLeft = 5;
    public const int level_TimeNoCustomerLeft = 8;
    public const int level_CustomerHeartNoCustomerLeft = 14;
    public const int level_NoItemsRecycleBin = 12;

    #endregion

    public static int totallMissionDone = 0;

    public const int coinRecycleBin = 3;

    public const string keyBoostShopHeart = "BoostShopHeart";

    public const int MaxUpgrade = 3;

    public const int levelTutorialUpgrade = 5;

    #region Data Face Book

    public const string NumberVersionCode = "16"; //set number version
    public const string NumberBuild = "TestModeBuild";
    public const string NumberVersion = "TestModeVersion";

    #endregion

    #region Add Heart By Time

    /// <summary>
    /// 30 * 60 = 1800, one heart interval in seconds.
    /// </summary>
    public const int timeCoutHeart = 30*60; //30 phut = 30*60 

    public static int GetCoin()
    {
        return PlayerPrefsX.GetInt("PlayerCoins", 0);
    }

    /// <summary>
    /// Stores an absolute balance and saves it at once, unlike AddCoin, which adds to the balance
    /// and does not call PlayerPrefs.Save.
    /// </summary>
    public static void SetCoin(int coin)
    {
        UserDataUtils.SetInt("PlayerCoins", coin);
        PlayerPrefs.Save();
        // Reads the value back with GetCoin so the reported property matches what was actually
        // stored.
        MyFirebaseTracking.SetUserProperties("PlayerCoins", GetCoin()+"");
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();
        }
    }

    public static int GetGem()
    {
        return PlayerPrefsX.GetInt("PlayerGems1", 0);
    }

    /// <summary>
    /// Works like SetCoin, but also refreshes the cupcake upgrade button before the top bar, since
    /// gem changes can affect it.
    /// </summary>
    public static void SetGem(int gem)
    {
        UserDataUtils.SetInt("PlayerGems1", gem);
        PlayerPrefs.Save();
        MyFirebaseTracking.SetUserProperties("PlayerGems1", GetGem()+"");
        if (UICupcakeBtnHandle.Instance)
        {
            UICupcakeBtnHandle.Instance.checkUpgradeCupcake();
        }

        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();
        }
    }

    /// <summary>
    /// When nothing is stored, the default is maxHeart, so a new player starts with full hearts. A
    /// negative stored value is rewritten as 0, while a value above 5 is only capped in the return
    /// value: a stored 7 returns 5 and stays 7 in storage.
    /// </summary>
    public static int GetHeart()
    {
        maxHeart = 5;
        int number = PlayerPrefsX.GetInt("PlayerHeart", maxHeart);
        if (number < 0 )
        {
            number = 0;
            UserDataUtils.SetInt("PlayerHeart",0);
        }

        if (number > maxHeart)
        {
            number = maxHeart;
        }

        return number;
    }

    /// <summary>
    /// The key is per restaurant ("Levels_" plus the id), and the default is 1, so a restaurant
    /// with no saved progress reports level 1.
    /// </summary>
    public static int getMaxLevelPassed()
    {
        return PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant, 1);
    }

    /// <summary>
    /// With force the stored level is overwritten even by a lower one; without force it only rises.
    /// For example, stored 10 and level 8 leaves 10 unless force is true.
    /// </summary>
    public static void setMaxLevelPassed(int level, bool force)
    {
        if (force)
        {
            UserDataUtils.SetInt("Levels_" + GameSetting.IDRestaurant, level);
            return;
        }

        if (level > getMaxLevelPassed())
        {
            UserDataUtils.SetInt("Levels_" + GameSetting.IDRestaurant, level);
        }
    }

    /// <summary>
    /// Returns one entry per level from 1 to the max level passed; index 0 holds level 1, and
    /// levels with no saved stars read as 0.
    /// </summary>
    public static List<int> getListLevelStarPassed()
    {
        List<int> listStar = new List<int>();
        for (int i = getMaxLevelPassed(), j = 1; j <= i; j++)
        {
            listStar.Add(PlayerPrefs.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + j, 0));
        }

        return listStar;
    }

    /// <summary>
    /// Works over the larger of the saved max level and the list length. Levels the list covers are
    /// written and copied into GameSetting.LstStar; levels past it are deleted and zeroed. For
    /// example, max 5 with a 3-item list writes levels 1 to 3 and clears 4 and 5, and a null list
    /// clears every level up to max. GameSetting.LstStar must hold at least that many entries.
    /// </summary>
    public static void resetListLevelStarPassed(List<int> listStar)
    {
        int maxLevel = getMaxLevelPassed();
        int numLevelListStar = listStar == null ? 0 : listStar.Count;
        if (maxLevel < numLevelListStar)
        {
            maxLevel = numLevelListStar;
        }

        for (int j = 1; j <= maxLevel; j++)
        {
            if (j <= numLevelListStar)
            {
                UserDataUtils.SetInt("numberStar_" + GameSetting.IDRestaurant + "_" + j, listStar == null ? 0 : listStar[j-1]);
                GameSetting.LstStar[j-1] = listStar == null ? 0 : listStar[j-1];
            }
            else
            {
                UserDataUtils.DeleteKey("numberStar_" + GameSetting.IDRestaurant + "_" + j);
                GameSetting.LstStar[j-1] = 0;
            }
        }
    }

    /// <summary>
    /// Clamps to 0 through maxHeart without resetting maxHeart first, then saves and reports the
    /// value it reads back.
    /// </summary>
    public static void SetHeart(int heart)
    {
        
        if (heart < 0)
        {
            heart = 0;
        }
        if (heart > maxHeart)
        {
            heart = maxHeart;
        }
       
        UserDataUtils.SetInt("PlayerHeart", heart);
        PlayerPrefs.Save();
        MyFirebaseTracking.SetUserProperties("PlayerHeart", GetHeart()+"");
    }

    /// <summary>
    /// A negative number lowers the balance, and the sum is stored without clamping or a Save call.
    /// The upgrade panels always refresh; refresh decides only whether the top bar refreshes too.
    /// </summary>
    public static void AddCoin(int number, bool refresh = true)
    {
        int total = GetCoin();
        UserDataUtils.SetInt("PlayerCoins", total + number);
        MyFirebaseTracking.SetUserProperties("PlayerCoins", GetCoin()+"");
        OnUpdateCoinGemUpgrade();
        if (!refresh) return;
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();
        }
    }

    /// <summary>
    /// Same flow as AddCoin for gems; isPlus controls only the top bar refresh at the end.
    /// </summary>
    public static void AddGem(int number, bool isPlus = true)
    {
        int total = GetGem();
        UserDataUtils.SetInt("PlayerGems1", total + number);
        MyFirebaseTracking.SetUserProperties("PlayerGems1", GetGem()+"");
        OnUpdateCoinGemUpgrade();
        // Runs before the isPlus check, so it happens even when isPlus is false.
        if (UICupcakeBtnHandle.Instance)
        {
            UICupcakeBtnHandle.Instance.checkUpgradeCupcake();
        }
        if (!isPlus) return;
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();
        }
    }

    /// <summary>
    /// Refreshes each upgrade panel that currently exists; the burger and BBQ panels use
    /// ResetBalance, while seafood and steakhouse use OnRefreshData.
    /// </summary>
    public static void OnUpdateCoinGemUpgrade()
    {
        if (UIUpgradeHandle.Instance)
        {
            UIUpgradeHandle.Instance.ResetBalance();
        }

        if (UIUpgradeBBQ.Instance)
        {
            UIUpgradeBBQ.Instance.ResetBalance();
        }

        if (UIUpgradeSeafood.Instance)
        {
            UIUpgradeSeafood.Instance.OnRefreshData();
        }

        if (UIUpgradeSteakHouse.Instance)
        {
            UIUpgradeSteakHouse.Instance.OnRefreshData();
        }
    }

    /// <summary>
    /// Clamps the sum to 0 through 5 before storing it. For example, 4 plus 3 stores 5, and 2 minus
    /// 5 stores 0.
    /// </summary>
    public static void AddHeart(int number = 1)
    {
        maxHeart = 5;
        int total = GetHeart();
        int tmp = total + number;
        if (tmp > maxHeart)
        {
            tmp = maxHeart;
        }

        if (tmp <= 0)
        {
            tmp = 0;
        }
        if (tmp < 6)
        {
            UserDataUtils.SetInt("PlayerHeart", tmp);
        }
        else
        {
            UserDataUtils.SetInt("PlayerHeart", maxHeart);
        }
        MyFirebaseTracking.SetUserProperties("PlayerHeart", GetHeart()+"");
    }

    /// <summary>
    /// Stores XP as given, with no clamp and no Save call.
    /// </summary>
    public static void SetCurrent_XP(int number)
    {
        UserDataUtils.SetInt("CurrentXP", number);
    }

    /// <summary>
    /// A read-modify-write on the stored value, so a negative number lowers XP.
    /// </summary>
    public static void AddCurrent_XP(int number)
    {
        SetCurrent_XP(GetCurrent_XP() + number);
    }

    public static int GetCurrent_XP()
    {
        return PlayerPrefsX.GetInt("CurrentXP", 0);
    }

    /// <summary>
    ///  output timer 15:00
    /// </summary>
    /// <param name="timeLeft"></param>
    /// <returns></returns>
    public static string convertTime(float timeLeft)
    {
        // For example, 905 seconds gives minutes 15 and seconds 5, which format as "15:05".
        float minutes = Mathf.Floor(timeLeft/60);
        string minutesString = minutes.ToString("00");

        float seconds = timeLeft % 60;
        string secondString = seconds.ToString("00");
        return (minutesString + ":" + secondString);
    }

    #endregion

    #region add booster number

    /// <summary>
    /// Each booster has Get, Set and Add methods; Add clamps the total at 0, while Set stores the
    /// count as given. The stored key strings do not match the method names.
    /// </summary>
    public static int GetNumberNotFire()
    {
        return PlayerPrefs.GetInt("BossterNofire", 0);
    }

    /// <summary>
    /// For example, a total of 2 plus -5 gives -3, which is stored as 0.
    /// </summary>
    public static void AddNumberNotFire(int number)
    {
        int total = GetNumberNotFire();
        int tmp = total + number;
        if (tmp < 0)
        {
            tmp = 0;
        }
        UserDataUtils.SetInt("BossterNofire", tmp);
    }

    public static int GetNumberDoubleCoin()
    {
        return PlayerPrefs.GetInt("BossterPrice", 0);
    }

    public static void SetNumberDoubleCoin(int count)
    {
        UserDataUtils.SetInt("BossterPrice", count);
    }

    public static void AddNumberDoubleCoin(int number)
    {
        int total = GetNumberDoubleCoin();
        int tmp = total + number;
        if (tmp < 0)
        {
            tmp = 0;
        }
        UserDataUtils.SetInt("BossterPrice", tmp);
    }

    /// <summary>
    /// Unlike the other setters in this class, this writes through PlayerPrefs directly instead of
    /// UserDataUtils.
    /// </summary>
    public static void SetNumberNotFire(int count)
    {
        PlayerPrefs.SetInt("BossterNofire", count);
    }

    public static int GetNumberFastCook()
    {
        return PlayerPrefs.GetInt("BossterTimer", 0);
    }

    public static void SetNumberFastCook(int count)
    {
        UserDataUtils.SetInt("BossterTimer", count);
    }

    public static void AddNumberFastCook(int number)
    {
        int total = GetNumberFastCook();
        int tmp = total + number;
        if (tmp < 0)
        {
            tmp = 0;
        }
        UserDataUtils.SetInt("BossterTimer", tmp);
    }

    #endregion

    /// <summary>
    /// level is the full key, so the caller must build the same string that getStar is later given.
    /// </summary>
    public static void isSaveStar(int star, string level)
    {
        UserDataUtils.SetInt(level, star);
        PlayerPrefs.Save();
    }

    public static int getStar(string level)
    {
        return PlayerPrefs.GetInt(level, 0);
    }

    /// <summary>
    /// Stores the id under itself, so the key's presence works as a saved flag.
    /// </summary>
    public static void isSaveSomeThing(string ID)
    {
        UserDataUtils.SetString(ID, ID);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Adds to the count rather than replacing it; a result below zero skips the write, so a count
    /// of 1 plus -3 stays at 1.
    /// </summary>
    public static void setNumberMission(int number)
    {
        int count = getNumberMission() + number;
        if (count >= 0)
        {
            UserDataUtils.SetInt("Text_mission_done", count);
            PlayerPrefs.Save();
        }
    }

    public static int getNumberMission()
    {
        return PlayerPrefs.GetInt("Text_mission_done", 0);
    }

    #region Language

    public static int GetLanguage()
    {
        // The default is the English member of the Language enum, stored as its int value.
        return PlayerPrefs.GetInt("Language", (int) Language.English);
    }

    public static void saveLanguage(int idLanguage)
    {
        UserDataUtils.SetInt("Language", idLanguage);
    }

    #endregion

    public static void watchRewardVideoAds(GameObject gObject)
    {
    }
}
