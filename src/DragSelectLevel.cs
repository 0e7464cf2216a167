/*
 * Draws one level button on a restaurant map and starts that level when it is clicked. Awake
 * caches the button label and lays the button out from saved progress in one of three looks: a
 * finished level (unlock sprite and stars), the current level (unlock icon, transparent button) or
 * a level not yet reached (the restaurant's locked sprite). A click passes several guards, then
 * loads the level's rows from the SQLite tables into GameSetting statics and opens the level
 * screen. GameSetting.IDRestaurant must be set before any call, because it selects the
 * per-restaurant preference keys and table names.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Mono.Data.Sqlite;

public class DragSelectLevel : MonoBehaviour
{
    /// <summary>
    /// Shared by both database loaders; each query replaces the previous command and reader.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;

    /// <summary>
    /// Set only by the first button to run Awake; later buttons leave it unchanged.
    /// </summary>
    public static DragSelectLevel Instance { get; private set; }

    public bool isTutorialMap;
    public int idLevel;
    public Image star;
    public int numberStar = 0;
    string path = "";
    public bool unlock;
    public Image imageButton;

    private Text txtLevel;
    private int count = 0;
    private Vector2 posLevel = new Vector2(32, -4.5f);

    private LevelScreen _lvScreen;
    private void Awake()
    {
        // The label must be the first child of imageButton and carry a Text component.
        txtLevel = imageButton.transform.GetChild(0).GetComponent<Text>();
        if (Instance == null)
        {
            Instance = this;
        }
        UpdateLayoutUI();
    }

    /// <summary>
    /// Everything is hidden and made unclickable first, then re-enabled by case, so calling this
    /// again never leaves an earlier look behind.
    /// </summary>
    public void UpdateLayoutUI()
    {
        int lvUnlock = GameSupport.GameData.OnGetLevel();
        unlock = false;
        imageButton.gameObject.SetActive(false);
        imageButton.raycastTarget = false;
        txtLevel.gameObject.SetActive(false);
        star.gameObject.SetActive(false);
        txtLevel.fontSize = 25;
        // The saved value is the first level not yet passed (default 1). With a saved value of 5,
        // levels 1 to 4 take this branch, level 5 the next one and level 6 onward the locked
        // branch. A GameData level of 150 shows every button as passed.
        if (idLevel < PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 1) || lvUnlock == 150)
        {
            imageButton.gameObject.SetActive(true);
            imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-unlock");
            unlock = true;
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            imageButton.SetNativeSize();
            // LstStar is zero-based by level; if reading it throws, the star count comes from the
            // saved per-level key instead.
            try
            {
                numberStar = GameSetting.LstStar[idLevel - 1];
            }
            catch (Exception)
            {
                numberStar = PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + idLevel, 0);
            }
            
            star.gameObject.SetActive(true);
        }
        else if (idLevel == PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 1) && !isTutorialMap)
        {
            imageButton.gameObject.SetActive(true);
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            unlock = true;


            // The icon is parented to the button at a fixed offset and scale one.
            GameObject obj = UnityEngine.Object.Instantiate(Resources.Load("Prefab/IconUnlock") as GameObject);
            obj.transform.SetParent(imageButton.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(2f, -17f, 0f);

            // Moving the label to the last sibling draws it above the icon just added.
            txtLevel.transform.SetAsLastSibling();
            txtLevel.transform.localPosition = new Vector3(1f, 18f);
            // Alpha 0 hides the button's own sprite, leaving only the icon and label visible.
            GameSupport.GameSupportUI.OnSetAlphaImage(imageButton, 0);
            star.gameObject.SetActive(false);

        }
        else if (idLevel > PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 1))
        {
            imageButton.raycastTarget = false;
            imageButton.gameObject.SetActive(true);
            // Restaurant IDs outside 1 to 4 keep whatever sprite the button already has.
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-bbq");
                    break;
                case 2:
                    imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-burger");
                    break;
                case 3:
                    imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-seafood");
                    break;
                case 4:
                    imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-steakhouse");
                    break;
                default:
                    break;
            }

        }

        // Clearing the listeners first keeps exactly one ClickButton handler, even after repeated
        // layout calls.
        gameObject.GetComponent<Button>().onClick.RemoveAllListeners();
        gameObject.GetComponent<Button>().onClick.AddListener(() => {
            ClickButton();
        });


    }
    /// <summary>
    /// The table name comes from the restaurant ID, and the level is bound as a text parameter.
    /// Columns are copied by position into GameSetting. If several rows match, the last one wins;
    /// if none match, the previous values stay.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB.Connect();

        string query = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@level";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            GameSetting.TIME_CUS = _reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7);
            GameSetting.Time_Combo = _reader.GetInt32(8);
            GameSetting.Bonus3Star = _reader.GetInt32(9);
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
            GameSetting.NumLevel_Res = _reader.GetInt32(11);
            GameSetting.Recommend_Boost= _reader.GetInt32(12);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    /// <summary>
    /// Compares the level against the thresholds from the highest down. For example, a level above
    /// level_Rest2 but not above level_Rest3 gives restaurant 3.
    /// </summary>
    private void SetIDRestaurant(int level)
    {
        if(level > GameConstan.level_Rest3)
        {
            GameSetting.IDRestaurant = 4;
        }
        else if (level > GameConstan.level_Rest2)
        {
            GameSetting.IDRestaurant = 3;
        }
        else if (level > GameConstan.level_Rest1)
        {
            GameSetting.IDRestaurant = 2;
        }
        else
            GameSetting.IDRestaurant = 1;
    }
    /// <summary>
    /// Max_Cus is reset first, so it ends up as the number of order rows for this level and is 0
    /// when there are none.
    /// </summary>
    public void LoadCusNum(int idLevel)
    {
        GameSetting.Max_Cus = 0;
        ConnectDB.Connect();
        string query = "select * from Cus_Order" + GameSetting.IDRestaurant + " where ID_Level=@level";

        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@level", idLevel.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Max_Cus++;
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }

    /// <summary>
    /// The guards run in order: the level must be unlocked, and no starter-pack, daily-bonus,
    /// spin-wheel, customer-ad or special-offer popup may be open.
    /// </summary>
    public void ClickButton()
    { 
        if (!unlock)
            return;
        if (IAPManagerStarterPack.instance != null || DailyBonus.Instance != null || SpinWheel.Instance != null || CustomerAds.instance != null || UISpecialOfferHandle.Instance != null)
            return;

        // The star count is re-read from preferences rather than LstStar. Three stars opens the
        // map popup instead of the level.
        numberStar = PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + idLevel, 0);
        if (numberStar == 3)
        {
            MapController.instance.ShowPopUp();
            return;
        }

        // With no hearts and no immortal heart, the heart purchase flow opens instead of the
        // level.
        if (GameConstan.GetHeart() == 0 && !GameSetting.CheckImmortalHeart())
        {
            TopBarMap.Instance.BuyHeart();
            return;
        }

        // The customer count and the gameplay settings are both loaded before the level screen is
        // shown, so LevelScreen sees this level's values.
        LoadCusNum(idLevel);

        AudioManage.instance.PlayButtonClick();
        int level = PlayerPrefsX.GetInt("Levels_" + GameSetting.IDRestaurant, 1);
        GameSetting.Num_Levels = idLevel;
        LoadInfoGameplay(idLevel);
        MapController.instance.levelScreen.SetActive(true);
        // The static star count is set before Show so the screen shows this level's stars.
        numberStar = PlayerPrefsX.GetInt("numberStar_" + GameSetting.IDRestaurant + "_" + idLevel, 0);
        LevelScreen.numberStar = numberStar;
        _lvScreen = MapController.instance.levelScreen.GetComponent<LevelScreen>();
        _lvScreen.Show(); ;
    }
}
