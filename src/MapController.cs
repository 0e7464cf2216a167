/*
 * Drives the map screen. On enable it records itself in the static `instance`, clears two
 * `GameSetting` pause flags and moves and enlarges two button lists on wide screens, and from
 * `Start` it polls network state every `timeRefreshNetwork` seconds to swap an indicator sprite.
 * `LoadUnlockFood` copies unlock values from the FOOD table into `GameSetting` fields.
 * `ShowDailyBonus` compares the stored `TimeLogin` text with today to choose which day the
 * `DailyBonus` panel opens on. `OnShowStarterPack` picks between the starter pack panel and the
 * special offer. State is shared through static fields and PlayerPrefs/`UserDataUtils` keys.
 */
using UnityEngine;
using Mono.Data.Sqlite;
using UnityEngine.UI;
using System;

public class MapController : MonoBehaviour {
    /// <summary>
    /// Each pass of the `LoadUnlockFood` loop replaces these with a new command and reader, so they
    /// only hold the last query after it returns.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public Text textMission;
    public Image imgNetwork;
    public GameObject levelScreen;
    public GameObject _loadinfo;
    /// <summary>
    /// Seconds between network checks. `InvokeRepeating` reads it once in `Start`, so changing it
    /// later has no effect on the running repeat.
    /// </summary>
    private float timeRefreshNetwork = 30f;
    /// <summary>
    /// Set on every enable, so it points at whichever map controller was enabled last.
    /// </summary>
    public static MapController instance;
    public GameObject PopBlock;
    public GameObject starterpark;
    [SerializeField]
    private RectTransform LstBtnLeft;
    [SerializeField]
    private RectTransform LstBtnRight;
    public DailyBonus _dailyBonus;

    public GameObject popupWatchAds;
    // Use this for initialization
    void OnEnable()
    {
        if (PlayerPrefs.HasKey("DB_DONE"))
        {
            PlayerPrefs.DeleteKey("DB_DONE");
        }

        instance = this;
        GameSetting.isPauseGame = false;
        GameSetting.isShowChane = false;
        // Only screens wider than 1920 pixels get the moved anchors (100 and -100 in from the
        // sides, 390 up) and the 1.2 scale. Nothing here restores the layout for narrower screens.
        if (Screen.width > 1920) {
            LstBtnLeft.anchoredPosition = new Vector2(100, 390);
            LstBtnRight.anchoredPosition = new Vector2(-100, 390);

            LstBtnLeft.transform.localScale = Vector3.one * 1.2f;
            LstBtnRight.transform.localScale = Vector3.one * 1.2f;
        }

       
    }

    // Use this for initialization
    void Start ()
	{
        // A zero delay sets the indicator at once, then repeats every `timeRefreshNetwork`
        // seconds. The method is found by its name string, so renaming `OnRefreshNetworkState`
        // stops the polling without a compile error.
        InvokeRepeating("OnRefreshNetworkState",0,timeRefreshNetwork);
    }
    #region load unlock food
    /// <summary>
    /// Opens the shared connection and runs one parameterised query for each restaurant id from 1
    /// to 4, bound as a string. It then closes the connection after the loop.
    /// </summary>
    public void LoadUnlockFood()
    {
        ConnectDB.Connect();
        for (int i = 1; i <= 4; i++)
        {
            // Column 0 is never read. Columns 1 to 9 hold the unlock values, read as integers.
            string _query = "select * from FOOD where IDRestaurant=@id";
            _cmd = new SqliteCommand(_query, ConnectDB._conn);
            _cmd.Parameters.AddWithValue("@id", i.ToString());
            _reader = _cmd.ExecuteReader();
            // If an id has several rows, the last row's values win. If it has none, the
            // `GameSetting` fields for that restaurant keep their old values.
            while (_reader.Read())
            {
                switch (i)
                {
                    case 2:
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
                    // For restaurant 1, column 6 goes to the soup and column 7 to the cheese, and
                    // columns 8 and 9 are not read.
                    case 1:
                        GameSetting.UnlockBBQMeat1 = _reader.GetInt32(1);
                        GameSetting.UnlockBBQMeat2 = _reader.GetInt32(2);
                        GameSetting.UnlockBBQMeat3 = _reader.GetInt32(3);
                        GameSetting.UnlockBBQShirmp1 = _reader.GetInt32(4);
                        GameSetting.UnlockBBQShirmp2 = _reader.GetInt32(5);
                        GameSetting.UnlockBBQCheese = _reader.GetInt32(7);
                        GameSetting.UnlockBBQSoup = _reader.GetInt32(6);
                        break;
                    case 3:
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
                    case 4:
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
                    default:
                        break;
                }
            }
            // The reader is closed before the next pass creates a new command on the same
            // connection.
            _reader.Close();
        }
        ConnectDB._conn.Close();
    }
    #endregion load unlock food

    #region Daily Bonus
    /// <summary>
    /// Only the presence of the `ShowDaily` key matters. Its value is not read.
    /// </summary>
    public void onCheckShowDailyBonus()
    {
        if (PlayerPrefs.HasKey("ShowDaily"))
        {
            ShowDailyBonus();
        }
    }

    public void ShowDailyBonus() {
        // A missing or empty `TimeLogin` is treated as a first visit and opens the panel on day 1.
        if (!UserDataUtils.ContainsKey("TimeLogin")
            || "".Equals(UserDataUtils.GetString("TimeLogin", ""))) {
            _dailyBonus.gameObject.SetActive(true);
            _dailyBonus.CurDay = 1;
            _dailyBonus.ShowDailyBonus();
        } else {
            string Time = UserDataUtils.GetString("TimeLogin");
            // Text this culture can't read (saved under another language or region) yields
            // MinValue, a gap of many days.
            DateTime timeLogin;
            DateTime.TryParse(Time, out timeLogin);
            DateTime TimeNow = DateTime.Now;
            int distance;
            // Across a year change the full date difference is used, so Dec 31 to Jan 1 gives 1.
            // Within one year it is the day-of-year difference, for example day 45 minus day 44
            // gives 1. A zero or negative gap matches no branch below, so nothing is shown.
            if (TimeNow.Year > timeLogin.Year) {
                distance = (TimeNow.Date - timeLogin.Date).Days;
            } else {
                distance = TimeNow.DayOfYear - timeLogin.DayOfYear;
            }
                
            if (distance == 1)
            {
                // Reads through `PlayerPrefsX` with default 1. The later branches read
                // `PlayerPrefs.GetInt`, whose default is 0.
                if (PlayerPrefsX.GetInt("DailyBonus", 1) < 2)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 2;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance == 2)
            {
                // Distances 2 to 6 all follow one rule. If the stored `DailyBonus` count is below
                // the distance, the count is reset to 0 and day 1 shows. If it equals the
                // distance, day distance+1 shows. For example, distance 3 with a stored 3 opens
                // day 4, while a stored 5 shows nothing.
                if (PlayerPrefs.GetInt("DailyBonus") < 2)
                {
                    UserDataUtils.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 3)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 3;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance == 3)
            {
                if (PlayerPrefs.GetInt("DailyBonus") < 3)
                {
                    UserDataUtils.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 4)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 4;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance == 4)
            {
                if (PlayerPrefs.GetInt("DailyBonus") < 4)
                {
                    UserDataUtils.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 5)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 5;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance == 5)
            {
                if (PlayerPrefs.GetInt("DailyBonus") < 5)
                {
                    UserDataUtils.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 6)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 6;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance == 6)
            {
                if (PlayerPrefs.GetInt("DailyBonus") < 6)
                {
                    UserDataUtils.SetInt("DailyBonus", 0);
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 1;
                    _dailyBonus.ShowDailyBonus();
                }
                else if (PlayerPrefs.GetInt("DailyBonus") < 7)
                {
                    _dailyBonus.gameObject.SetActive(true);
                    _dailyBonus.CurDay = 7;
                    _dailyBonus.ShowDailyBonus();
                }
            }
            else if (distance > 6)
            {
                // After more than six days `TimeLogin` is removed and day 1 shows. The
                // `DailyBonus` count is not reset in this branch.
                UserDataUtils.DeleteKey("TimeLogin");
                _dailyBonus.gameObject.SetActive(true);
                _dailyBonus.CurDay = 1;
                _dailyBonus.ShowDailyBonus();
            }
        }        
    }
    #endregion

    #region starterpark
    public void OnShowStarterPack()
    {
        // Both early returns skip the `Starterpark` deletion at the end. The second return keeps
        // offers from opening while a `DailyBonus` instance exists.
        if (!SkeletonIRVExample.HasInternet())
            return;
        if (DailyBonus.Instance)
            return;
        // The starter pack shows until `BuyStaterPack` exists. After that the special offer shows
        // until `BUY_SPECIAL_OFFER` exists, and when both keys exist neither shows.
        if (!PlayerPrefs.HasKey("BuyStaterPack"))
        {
            starterpark.SetActive(true);
        }
        else if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
        {
            UIMapHandle.Instance.OnShowSpecialOffer();
        }

        UserDataUtils.DeleteKey("Starterpark");
    }
    #endregion

    #region
    private void OnRefreshNetworkState()
    {
        if(SkeletonIRVExample.HasInternet())
        {
            // Both branches check for a missing image or resource handler and skip the sprite
            // change instead of throwing.
            if(imgNetwork!=null && ResoureMapHandle.Instance!=null)
            {
                this.imgNetwork.sprite = ResoureMapHandle.Instance.spriteNetWorkOn;
            }
        }
        else
        {
            if (imgNetwork != null && ResoureMapHandle.Instance != null)
            {
                this.imgNetwork.sprite = ResoureMapHandle.Instance.spriteNetworkOff;
            }
        }
    }
    #endregion

    public void ShowPopUp()
    {
        // `PopBlock` is already a GameObject, so `.gameObject` returns the same object.
        PopBlock.gameObject.SetActive(true);
    }
}
