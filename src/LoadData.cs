/*
 * Copies game configuration from a local SQLite database into static settings on GameSetting,
 * Common and GameData. Every loader follows one pattern: call ConnectDB.Connect, run a select
 * through the shared _cmd and _reader fields, read columns by index, then close the reader and
 * ConnectDB._conn. Some loaders chain into others only after closing, such as LoadSpeedChar into
 * LoadMaxAds, which then runs CheckMaxDoubleCoin and LoadInfoBosster. Start and LoadDataInfo run
 * the same load sequence, and the daily ad and double-coin counters are reset against dates saved
 * in PlayerPrefs.
 */
using System;
using UnityEngine;
using Mono.Data.Sqlite;
using System.Data;
using LitJson;
using GameSupport;
using UnityEngine.UI;
using DG.Tweening;

public class LoadData : MonoBehaviour
{
    string path = "";

    public static LoadData instance;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    JsonData jsonData = null;
    /// <summary>
    /// Holds the result of the last LoadDataMission query across calls; GetCurResult returns it.
    /// </summary>
    int CurResultNumber = 0;

    private void OnEnable()
    {
        LoadThanksUpdate();

        // OnEnable runs before Start, so DayWatchAds exists by the time Start calls
        // CheckDayVideoAds. A first run then sees a zero-day gap and reads both counters with
        // their default of 0.
        if (!PlayerPrefs.HasKey("DayWatchAds"))
        {
            UserDataUtils.SetString("DayWatchAds", DateTime.Now.ToString());
        }
    }
    // Use this for initialization
    void Start()
    {
        LoadSpeedChar();
        LoadMorgame();
        LoadDailyBonus();
        LoadStarterPackData();
        LoadRewardWatchVideo();
        LoadPriceBoostShop();
        CheckDayVideoAds();
        OnLoadTextOfferStarterPack();
        LoadSpinWheelRatio();
        LoadPack5();
        LoadPack4();
        ConnectDB.LoadInfoCombo();
        // The saved upgrade levels (InfoUpgrade saves them; a fresh player has level 1 of each).
        System.Collections.Generic.Dictionary<string, int> upgrades = GameSetting.GetUpgradeState();
        // Copying the keys first lets the loop assign values without changing the collection it is
        // enumerating.
        foreach (string key in new System.Collections.Generic.List<string>(upgrades.Keys))
        {
            // Keys ending in "_up", in any letter case, default to 1 when nothing is saved; other
            // keys use their current value as the default. For example, an unsaved "Oven_Up"
            // becomes 1, while a saved value of 3 stays 3.
            upgrades[key] = PlayerPrefs.GetInt(key, key.ToLower().EndsWith("_up") ? 1 : upgrades[key]);
        }
        GameSetting.resetUpdgradeConfig(upgrades);
    }
    /// <summary>
    /// Runs the same loads as OnEnable and Start together in one call, without the upgrade-state
    /// merge.
    /// </summary>
    public void LoadDataInfo()
    {
        LoadThanksUpdate();
        if (!PlayerPrefs.HasKey("DayWatchAds"))
        {
            UserDataUtils.SetString("DayWatchAds", DateTime.Now.ToString());
        }
        LoadSpeedChar();
        LoadMorgame();
        LoadDailyBonus();
        LoadStarterPackData();
        LoadRewardWatchVideo();
        LoadPriceBoostShop();
        CheckDayVideoAds();
        OnLoadTextOfferStarterPack();
        LoadSpinWheelRatio();
        LoadPack5();
        LoadPack4();
        ConnectDB.LoadInfoCombo();
    }

    public void LoadInfoBosster()
    {
        // Reads row ID 1: each booster's unlock level plus LevSpeedCharacter. ControlLoading
        // compares saved levels against LevBossterNofire, LevBossterSpeed and LevBossterPrice to
        // filter its tips.
        ConnectDB.Connect();

        string data = "select * from BossterShop where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        // If the query returns several rows, the last one wins; if it returns none, the static
        // fields keep their earlier values. The same holds for every while-loop loader in this
        // class.
        while (_reader.Read())
        {
            GameSetting.LevBossterNofire = _reader.GetInt32(1);
            GameSetting.LevBossterTimer = _reader.GetInt32(2);
            GameSetting.LevBossterPrice = _reader.GetInt32(3);
            GameSetting.LevBossterSpeed = _reader.GetInt32(4);
            GameSetting.LevSpeedCharacter = _reader.GetInt32(5);
        }
        _reader.Close();
        ConnectDB._conn.Close();

    }
    public void LoadSpinWheelRatio()
    {
        ConnectDB.Connect();

        // Row ID 2 holds one value per wheel slot in columns 1 to 8 and SpinWheelCoins in column
        // 10; column 9 is not read.
        string data = "select * from SpineWhell where ID='2'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            Common.SpinPack1 = _reader.GetInt32(1);
            Common.SpinPack2 = _reader.GetInt32(2);
            Common.SpinPack3 = _reader.GetInt32(3);
            Common.SpinPack4 = _reader.GetInt32(4);
            Common.SpinPack5 = _reader.GetInt32(5);
            Common.SpinPack6 = _reader.GetInt32(6);
            Common.SpinPack7 = _reader.GetInt32(7);
            Common.SpinPack8 = _reader.GetInt32(8);
            Common.SpinWheelCoins = _reader.GetInt32(10);
        }
        _reader.Close();
        ConnectDB._conn.Close();

        // Called only after this reader and connection are closed, so the reward query starts with
        // its own Connect call.
        LoadSpinWheelReward();
    }
    public void LoadSpinWheelReward()
    {
        ConnectDB.Connect();

        // Row ID 1 of the same table fills the eight reward fields from the same columns, 1 to 8.
        string data = "select * from SpineWhell where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            Common.SpinRewardPack1 = _reader.GetInt32(1);
            Common.SpinRewardPack2 = _reader.GetInt32(2);
            Common.SpinRewardPack3 = _reader.GetInt32(3);
            Common.SpinRewardPack4 = _reader.GetInt32(4);
            Common.SpinRewardPack5 = _reader.GetInt32(5);
            Common.SpinRewardPack6 = _reader.GetInt32(6);
            Common.SpinRewardPack7 = _reader.GetInt32(7);
            Common.SpinRewardPack8 = _reader.GetInt32(8);

        }
        _reader.Close();
        ConnectDB._conn.Close();

    }


    public void LoadMorgame()
    {
        int Count = 0;
        ConnectDB.Connect();

        // Appends each row's name and two store links to the GameSetting lists without clearing
        // them, so each call adds every row again. The three lists stay aligned by index, one
        // entry per row.
        string data = "select * from Moregame";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            Count++;
            GameSetting.LstAppName.Add(_reader.GetString(1));
            GameSetting.LstLinkGoodglePlay.Add(_reader.GetString(2));
            GameSetting.LstLinkAppStore.Add(_reader.GetString(3));
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadStateGame()
    {
        ConnectDB.Connect();

        string data = "select * from StateGame where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            // A value of 0 sets isStartGame to false and 1 sets it to true; any other value leaves
            // it unchanged.
            if (_reader.GetInt32(1) == 0)
            {
                GameSetting.isStartGame = false;
            }
            else if (_reader.GetInt32(1) == 1)
            {
                GameSetting.isStartGame = true;
            }
        }
        _reader.Close();
        ConnectDB._conn.Close();
        // Runs only after this reader and connection are closed, since LoadValueParFromDB calls
        // ConnectDB.Connect again.
        LoadValueParFromDB();
    }
    public void LoadDataMission(string id)
    {
        ConnectDB.Connect();
        // Binds id as a parameter and wraps it in % on both sides, so any CONTENT containing it
        // matches. Only the match with the highest FINISH_RESULT is read, and with no match
        // CurResultNumber keeps its previous value.
        string data = "SELECT CUR_RESULT FROM MISSION WHERE CONTENT LIKE '%' || @id || '%' order by FINISH_RESULT DESC limit '1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@id", id);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            CurResultNumber = _reader.GetInt32(0);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }

    public void LoadSpeedChar()
    {
        ConnectDB.Connect();

        string data = "select * from SpeedChar where Id='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            Common.TimeWalkChar = _reader.GetFloat(1);
            Common.TimeWalkCus = _reader.GetFloat(2);
            GameSetting.ID_MC = _reader.GetInt32(3);
        }
        // Saved after the loop, so when no row is found it stores whatever Common.TimeWalkChar
        // already held.
        UserDataUtils.SetFloat("TimeWalkChar", Common.TimeWalkChar);
        _reader.Close();
        ConnectDB._conn.Close();
        LoadMaxAds();
    }

    public void LoadMaxAds()
    {
        ConnectDB.Connect();

        string data = "select * from Ads where Id='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.MaxAdsEndgame = _reader.GetInt32(1);
            GameSetting.MaxWatchAds = _reader.GetInt32(2);
            GameSetting.MaxWatchShop = _reader.GetInt32(3);
            GameSetting._maxDoubleCoin = _reader.GetInt32(4);
        }
        _reader.Close();
        ConnectDB._conn.Close();
        // CheckMaxDoubleCoin uses _maxDoubleCoin from this row as its reset value, so it must run
        // after the read.
        CheckMaxDoubleCoin();
        LoadInfoBosster();
    }
    void CheckMaxDoubleCoin()
    {
        // With no saved day, the count is the saved remainder or, if there is none, the full daily
        // maximum.
        if (!PlayerPrefs.HasKey("MaxDoubleCoin"))
        {
            GameSetting._countDoubleCoin = PlayerPrefs.GetInt("_countDoubleCoin", GameSetting._maxDoubleCoin);
        }
        else
        {
            // Parses with the current culture; a string saved under another culture can't be read
            // and yields MinValue, so the saved day counts as past.
            DateTime timeSave;
            DateTime.TryParse(PlayerPrefs.GetString("MaxDoubleCoin"), out timeSave);
            // Year is checked first because DayOfYear alone repeats across years: 10 March last
            // year and 10 March this year share the same DayOfYear.
            if (DateTime.Now.Year != timeSave.Year)
            {
                if (PlayerPrefs.HasKey("MaxDoubleCoin"))
                {
                    PlayerPrefs.DeleteKey("MaxDoubleCoin");
                }
                if (PlayerPrefs.HasKey("_countDoubleCoin"))
                {
                    PlayerPrefs.DeleteKey("_countDoubleCoin");
                }

                // Deleting both keys and setting the count to the maximum restores a full day's
                // allowance.
                GameSetting._countDoubleCoin = GameSetting._maxDoubleCoin;
            }
            else
            {
                if (DateTime.Now.DayOfYear != timeSave.DayOfYear)
                {
                    if (PlayerPrefs.HasKey("MaxDoubleCoin"))
                    {
                        PlayerPrefs.DeleteKey("MaxDoubleCoin");
                    }
                    if (PlayerPrefs.HasKey("_countDoubleCoin"))
                    {
                        PlayerPrefs.DeleteKey("_countDoubleCoin");
                    }

                    GameSetting._countDoubleCoin = GameSetting._maxDoubleCoin;
                }
                else
                {
                    // On the same day, the saved remainder is resumed.
                    GameSetting._countDoubleCoin = PlayerPrefs.GetInt("_countDoubleCoin", GameSetting._maxDoubleCoin);
                }
            }
        }

    }

    void OnLoadTextOfferStarterPack()
    {
        ConnectDB.Connect();

        string data = "SELECT * FROM StarterPack where ID=1";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.TextOfferStarterPack = _reader.GetString(1);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }

    void LoadValueParFromDB()
    {
        ConnectDB.Connect();

        // Only the Level 1 row is read: column 5 goes to gemSkip and column 4 to maxSkip.
        string data = "select * from SingleParams where Level=1";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.gemSkip = _reader.GetInt32(5);
            GameSetting.maxSkip = _reader.GetInt32(4);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public int GetCurResult(string id)
    {
        // Runs a fresh query on every call, so the returned value reflects the database at call
        // time.
        LoadDataMission(id);
        return CurResultNumber;
    }
    public void LoadDailyBonus()
    {
        ConnectDB.Connect();

        string data = "select * from DailyBonus where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            // Covers seven days, each stored as a coin and gem pair. Day d (0 to 6) reads columns
            // 2d+1 and 2d+2, so day 3 uses columns 7 and 8.
            GameSetting.CoinDaily[0] = _reader.GetInt32(1);
            GameSetting.GemDaily[0] = _reader.GetInt32(2);
            GameSetting.CoinDaily[1] = _reader.GetInt32(3);
            GameSetting.GemDaily[1] = _reader.GetInt32(4);
            GameSetting.CoinDaily[2] = _reader.GetInt32(5);
            GameSetting.GemDaily[2] = _reader.GetInt32(6);
            GameSetting.CoinDaily[3] = _reader.GetInt32(7);
            GameSetting.GemDaily[3] = _reader.GetInt32(8);
            GameSetting.CoinDaily[4] = _reader.GetInt32(9);
            GameSetting.GemDaily[4] = _reader.GetInt32(10);
            GameSetting.CoinDaily[5] = _reader.GetInt32(11);
            GameSetting.GemDaily[5] = _reader.GetInt32(12);
            GameSetting.CoinDaily[6] = _reader.GetInt32(13);
            GameSetting.GemDaily[6] = _reader.GetInt32(14);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadThanksUpdate()
    {
        ConnectDB.Connect();

        string data = "select * from ThanksUpdate where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.textThanks = _reader.GetString(1);
            GameSetting.coinThanks = _reader.GetInt32(2);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void OnLoadTotalLevel()
    {
        ConnectDB.Connect();

        // Not part of Start's sequence; fills TOTAL_LEVEL_BURGER and TOTAL_LEVEL_SEAFOOD from
        // columns 1 and 2 of row ID 1.
        string data = "SELECT * FROM TotalLevel WHERE ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameData.TOTAL_LEVEL_BURGER = _reader.GetInt32(1);
            GameData.TOTAL_LEVEL_SEAFOOD = _reader.GetInt32(2);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadPack4()
    {
        ConnectDB.Connect();

        // Reads the Pack4 column of every Shop row with no ORDER BY, so the database's row order
        // decides the mapping. The first row goes to coins, the second to gems, and the third to
        // sixth to boosts 1 to 4 of the Pack1 fields.
        string data = "SELECT Pack4 FROM Shop";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        // Each of the six passes advances the reader by one row before reading column 0.
        for (int i = 0; i < 6; i++)
        {
            _reader.Read();
            switch (i)
            {
                case 0:
                    GameSetting.IAPCoinsPack1 = _reader.GetInt32(0);
                    break;
                case 1:
                    GameSetting.IAPGemsPack1 = _reader.GetInt32(0);
                    break;
                case 2:
                    GameSetting.IAPBoost1Pack1 = _reader.GetInt32(0);
                    break;
                case 3:
                    GameSetting.IAPBoost2Pack1 = _reader.GetInt32(0);
                    break;
                case 4:
                    GameSetting.IAPBoost3Pack1 = _reader.GetInt32(0);
                    break;
                case 5:
                    GameSetting.IAPBoost4Pack1 = _reader.GetInt32(0);
                    break;
                case 6:
                    GameSetting.IAPBoost5Pack1 = _reader.GetInt32(0);
                    break;
                case 7:
                    GameSetting.IAPBoost6Pack1 = _reader.GetInt32(0);
                    break;
            }
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadPack5()
    {
        ConnectDB.Connect();

        // Uses the same row-to-field mapping as LoadPack4, reading the Pack5 column into the Pack2
        // fields.
        string data = "SELECT Pack5 FROM Shop";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        for (int i = 0; i < 6; i++)
        {
            _reader.Read();
            switch (i)
            {
                case 0:
                    GameSetting.IAPCoinsPack2 = _reader.GetInt32(0);
                    break;
                case 1:
                    GameSetting.IAPGemsPack2 = _reader.GetInt32(0);
                    break;
                case 2:
                    GameSetting.IAPBoost1Pack2 = _reader.GetInt32(0);
                    break;
                case 3:
                    GameSetting.IAPBoost2Pack2 = _reader.GetInt32(0);
                    break;
                case 4:
                    GameSetting.IAPBoost3Pack2 = _reader.GetInt32(0);
                    break;
                case 5:
                    GameSetting.IAPBoost4Pack2 = _reader.GetInt32(0);
                    break;
                case 6:
                    GameSetting.IAPBoost5Pack2 = _reader.GetInt32(0);
                    break;
                case 7:
                    GameSetting.IAPBoost6Pack2 = _reader.GetInt32(0);
                    break;
            }
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadStarterPackData()
    {
        ConnectDB.Connect();

        string data = "select * from Shop where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            // Columns 11 to 14 of Shop row ID 1 hold starter pack coins and gems, then special
            // offer coins and gems.
            GameSetting.CoinStarterPack = _reader.GetInt32(11);
            GameSetting.GemStarterPack = _reader.GetInt32(12);
            GameSetting.CoinSpecialOffer = _reader.GetInt32(13);
            GameSetting.GemSpecialOffer = _reader.GetInt32(14);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadRewardWatchVideo()
    {
        ConnectDB.Connect();

        string data = "select * from RewardWatchVideo where ID='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            // Five video gem rewards come from columns 1 to 5, followed by the shop watch rewards,
            // gems in column 6 and coins in column 7.
            GameSetting.videoGem1 = _reader.GetInt32(1);
            GameSetting.videoGem2 = _reader.GetInt32(2);
            GameSetting.videoGem3 = _reader.GetInt32(3);
            GameSetting.videoGem4 = _reader.GetInt32(4);
            GameSetting.videoGem5 = _reader.GetInt32(5);
            GameSetting.GemsWatchShop = _reader.GetInt32(6);
            GameSetting.CoinsWatchShop = _reader.GetInt32(7);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void LoadPriceBoostShop()
    {
        ConnectDB.Connect();

        // Only the Level 1 row is read. Columns 8 and 9 are skipped, so PriceBoost3 comes from
        // column 10 and priceBoostChance from column 11.
        string data = "select * from PriceBoostShop where Level='1'";
        _cmd = new SqliteCommand(data, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();

        while (_reader.Read())
        {
            GameSetting.PriceNoFire = _reader.GetInt32(1);
            GameSetting.PriceDoubleCoin = _reader.GetInt32(2);
            GameSetting.PriceSpeedCook = _reader.GetInt32(3);
            GameSetting.Price3Customer = _reader.GetInt32(4);
            GameSetting.Price30s = _reader.GetInt32(5);
            GameSetting.PricePartience = _reader.GetInt32(6);
            GameSetting.PriceSpeedCharacter = _reader.GetInt32(7);
            GameSetting.PriceBoost3 = _reader.GetInt32(10);
            GameSetting.priceBoostChance = _reader.GetInt32(11);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void CheckDayVideoAds()
    {
        // A day saved under another language or region can't be read and yields MinValue, so it
        // counts as a new day.
        DateTime timeSave;
        DateTime.TryParse(PlayerPrefs.GetString("DayWatchAds"), out timeSave);
        DateTime timeCompare = DateTime.Now;
        // Compares calendar dates and ignores time of day: a save at 23:59 yesterday and a check
        // at 00:01 today give 1, which counts as a new day.
        int value = (timeCompare.Date - timeSave.Date).Days;
        // Only an exact 0 keeps the counters; a negative gap, such as from a clock set back, also
        // resets them.
        if (value == 0)
        {
            GameSetting.WatchAds = PlayerPrefsX.GetInt("CountWatchAds", 0);
            GameSetting.WatchAdsShop = PlayerPrefsX.GetInt("CountWatchAdsShop", 0);
        }
        else
        {
            // A new day zeroes both counters, in memory and saved, and saves today as the new
            // reference date.
            GameSetting.WatchAds = 0;
            UserDataUtils.SetInt("CountWatchAds", GameSetting.WatchAds);
            UserDataUtils.SetString("DayWatchAds", DateTime.Now.ToString());
            GameSetting.WatchAdsShop = 0;
            UserDataUtils.SetInt("CountWatchAdsShop", GameSetting.WatchAdsShop);
        }
    }
}
