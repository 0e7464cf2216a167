using UnityEngine;

namespace GameSupport
{
    /// <summary>
    /// The player's boosters and waiter outfits. Every value lives in PlayerPrefs and is written
    /// through UserDataUtils, so it survives a restart and goes up with the server sync. The three
    /// oldest boosters keep the "Bosster..." keys that GameConstan and GameSetting also use.
    /// </summary>
    public static class GameData
    {
        public const string KEY_BOOST_NOFIRE = "BossterNofire";
        public const string KEY_BOOST_TIMER = "BossterTimer";
        public const string KEY_BOOST_PRICE = "BossterPrice";
        public const string KEY_BOOST_SHOE_SPEED = "BossterShoeSpeed";
        public const string KEY_BOOST_PATIENCE = "BossterPatience";
        public const string KEY_BOOST_FAST_COOK = "BossterFastCook";
        public const string KEY_BOOST_NEED_MORE_TIME = "BossterNeedMoreTime";
        public const string KEY_BOOST_NEED_MORE_CUS = "BossterNeedMoreCus";
        public const string KEY_BOOST_2ND_CHANCE = "Bosster2ndChance";
        // The selected outfit, stored as its model id minus 12 (model 13 is 1).
        public const string KEY_USE_CHARACTER = "USE_CHARACTER_BURGER";
        // Followed by the same 1-based outfit index; 1 means bought.
        public const string KEY_BOUGHT_CHARACTER = "IS_BOUGHT_CHARACTER_BURGER";

        public static int TOTAL_LEVEL_BURGER;
        public static int TOTAL_LEVEL_SEAFOOD;
        public static string userFacebookEmail = "";
        public static bool isSubscriber;

        public static int boostNoFire
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_NOFIRE, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_NOFIRE, value); }
        }

        public static int boostTimer
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_TIMER, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_TIMER, value); }
        }

        public static int boostPrice
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_PRICE, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_PRICE, value); }
        }

        public static int boostShoeSpeed
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_SHOE_SPEED, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_SHOE_SPEED, value); }
        }

        public static int boostPatience
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_PATIENCE, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_PATIENCE, value); }
        }

        public static int boostFastCook
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_FAST_COOK, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_FAST_COOK, value); }
        }

        public static int boostNeedMoreTime
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_NEED_MORE_TIME, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_NEED_MORE_TIME, value); }
        }

        public static int boostNeedMoreCus
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_NEED_MORE_CUS, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_NEED_MORE_CUS, value); }
        }

        public static int boost2ndChance
        {
            get { return PlayerPrefs.GetInt(KEY_BOOST_2ND_CHANCE, 0); }
            set { UserDataUtils.SetInt(KEY_BOOST_2ND_CHANCE, value); }
        }

        /// <summary>
        /// Highest unlocked level of the current restaurant; level 1 is always open.
        /// </summary>
        public static int OnGetLevel()
        {
            return PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant, 1);
        }

        public static void OnSetUseCharacter(int id)
        {
            UserDataUtils.SetInt(KEY_USE_CHARACTER, id - 12);
        }

        /// <summary>
        /// 1 to 6 for outfits 13 to 18; the first outfit until another is chosen.
        /// </summary>
        public static int OnGetUseCharacter()
        {
            return PlayerPrefs.GetInt(KEY_USE_CHARACTER, 1);
        }

        public static void OnSaveBoughtCharacter(int id)
        {
            UserDataUtils.SetInt(KEY_BOUGHT_CHARACTER + (id - 12), 1);
        }

        public static bool IsBoughtCharacter(int id)
        {
            return PlayerPrefs.GetInt(KEY_BOUGHT_CHARACTER + (id - 12), 0) == 1;
        }

        /// <summary>
        /// Walk time the worn outfit takes off, when its bonus is speed: the saved percent of
        /// Common.TimeWalkChar (a percent of 1 means none), as CharacterBurger shows it.
        /// </summary>
        public static float OnGetDeltaSpeed()
        {
            float percent = OnGetActiveBonus(TYPE_USE.DELTA_SPEED_CHARACTER_BURGER);
            if (percent == 0f || percent == 1f)
            {
                return 0f;
            }
            return Common.TimeWalkChar * (percent / 100f);
        }

        /// <summary>
        /// Seconds the worn outfit adds to a customer's patience, when its bonus is patience: the
        /// saved percent of the level's customer time.
        /// </summary>
        public static float OnGetDeltaTimeWait()
        {
            float percent = OnGetActiveBonus(TYPE_USE.DELTA_CUSTOMER_PATIENCE_BURGER);
            if (percent == 0f || percent == 1f)
            {
                return 0f;
            }
            return GameSetting.TIME_CUS * (percent / 100f);
        }

        static float OnGetActiveBonus(TYPE_USE type)
        {
            string key = type.ToString();
            if (PlayerPrefs.GetString("TYPE_USE_BURGER", "") != key)
            {
                return 0f;
            }
            return PlayerPrefs.GetFloat(key, 0f);
        }
    }
}
