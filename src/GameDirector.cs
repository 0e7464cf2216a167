using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one level of a restaurant scene: spawns the level's customers, keeps the level clock and
/// decides the end. GameManage (restaurants 1, 3, 4) and GamePlay (burger) derive from it.
/// CUS_NUM below 30 is a number of customers, 30 and above the length of the level in seconds;
/// both count down in GameSetting.CUS_NUM, which TopBar shows.
/// </summary>
public abstract class GameDirector<T> : Singleton<T> where T : MonoBehaviour
{
    // Places a customer can take: two bar slots and four chairs.
    private const int MaxCusInside = 6;

    public CustomerObject CustomerPrefab;
    public GameObject LstCustomer;
    public PlayYummy[] LstYummy;
    public GameObject starWin;
    public GameWin gameWin;
    public GameObject Door;

    public bool IsSelectedCustomer;
    public CustomerObject ObjCustomerCurrentSelect;
    public int CountCusTus;

    // Seconds between two customers.
    public float TimeInitCus = 5f;

    protected int countCreate;
    protected bool isLevelTime;
    protected bool isCounting;
    protected bool isEnd;
    protected bool isOfferChance;
    private float timeNextCus;
    private float timeSecond;
    private int startCusNum;

    protected abstract GameObject GetLockClick();

    protected abstract void OpenFood();

    protected virtual void Awake()
    {
        GameSetting.LstCustomerCreate = new List<CustomerObject>();
        GameSetting.LstCusID = new List<int>();
    }

    protected virtual void Start()
    {
        GameSetting.Current_Coins = 0;
        GameSetting.Current_Likes = 0;
        GameSetting.Current_Dishes = 0;
        GameSetting.Coins_Combo = 0;
        GameSetting.CountPointNull = 0;
        GameSetting.CurBurger = 0;
        GameSetting.isItemFire = false;
        GameSetting.isItemRecebin = false;
        GameSetting.isHungry = false;
        GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isStartGame = false;
        // A restart from the pause popup reloads the scene with the pause flag still up.
        GameSetting.isPauseGame = false;

        startCusNum = GameSetting.CUS_NUM;
        isLevelTime = GameSetting.CUS_NUM >= 30;

        if (GetLockClick())
        {
            GetLockClick().SetActive(true);
        }
        // The restaurant's manager unlocks the new dishes, picks the tutorial and then calls
        // CountTime, which starts the level.
        OpenFood();
    }

    protected virtual void OnDestroy()
    {
        // CUS_NUM is counted down while playing; a replay of the level starts from the full value.
        if (isCounting)
        {
            GameSetting.CUS_NUM = startCusNum;
        }
    }

    public void CountTime()
    {
        isCounting = true;
        // A tutorial may already have sent its customer in.
        timeNextCus = countCreate > 0 ? TimeInitCus : 0f;
        timeSecond = 0f;
    }

    /// <summary>
    /// True while a customer reaching the door may still take a place: always on a customer-count
    /// level, and on a timed level until the last 3 seconds.
    /// </summary>
    public bool CheckTimesInitCus()
    {
        return !isLevelTime || GameSetting.CUS_NUM > 3;
    }

    public void CreateCustomer()
    {
        if (TutorialHC.Instance)
        {
            CountCusTus++;
        }
        countCreate++;
        if (!isLevelTime && GameSetting.CUS_NUM > 0)
        {
            GameSetting.CUS_NUM--;
        }
        // Cus_Order rows are numbered 1..Max_Cus; a timed level goes round them again.
        int idCus = GameSetting.Max_Cus > 0 ? (countCreate - 1) % GameSetting.Max_Cus + 1 : countCreate;

        CustomerObject cus = Instantiate(CustomerPrefab, LstCustomer.transform);
        cus.gameObject.SetActive(true);
        GameSetting.LstCustomerCreate.Add(cus);
        cus.InitDataCustomerObject(countCreate, idCus);
    }

    public void MoveCustomer(int index, Target target, Transform place)
    {
        CustomerObject cus = ObjCustomerCurrentSelect;
        IsSelectedCustomer = false;
        if (cus == null)
        {
            return;
        }
        cus.isSelect = false;
        cus.CurrentIndexTouch = index;
        cus.MoveTarget = target;
        cus.MoveCustomer();
    }

    public void MoveCharacter(int index, Target target)
    {
        CharacterObject character = CharacterObject.Instance;
        if (character == null)
        {
            return;
        }
        character.CurrentIndexTouch = index;
        character.MoveTarget = target;
        character.MoveCharacter();
    }

    public void OpenDoor()
    {
        if (Door)
        {
            Door.SetActive(true);
        }
        SetCusnumTopbar();
    }

    public void SetCusnumTopbar()
    {
        if (TopBar.instance && !isLevelTime)
        {
            TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
        }
    }

    protected virtual void Update()
    {
        if (!isCounting || isEnd || GameSetting.isOnPause || GameSetting.isPauseGame)
        {
            return;
        }
        CheckFailLevel();
        if (isEnd)
        {
            return;
        }
        // A running tutorial sends its own customers and holds the clock.
        if (TutorialHC.Instance)
        {
            return;
        }
        if (isLevelTime && GameSetting.CUS_NUM > 0)
        {
            timeSecond += Time.deltaTime;
            if (timeSecond >= 1f)
            {
                timeSecond -= 1f;
                GameSetting.CUS_NUM--;
                if (TopBar.instance)
                {
                    TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                    TopBar.instance.TimeProgress();
                }
            }
        }
        timeNextCus -= Time.deltaTime;
        if (timeNextCus <= 0f && CanCreateCustomer())
        {
            CreateCustomer();
            timeNextCus = TimeInitCus;
        }
        CheckEndLevel();
    }

    private bool CanCreateCustomer()
    {
        if (GameSetting.LstCustomerCreate.Count >= MaxCusInside)
        {
            return false;
        }
        return isLevelTime ? GameSetting.CUS_NUM > 3 : GameSetting.CUS_NUM > 0;
    }

    /// <summary>
    /// The "full restaurant" level types fail at once on an angry customer leaving, a burnt dish or
    /// food thrown away, as TopBar's finish icon shows.
    /// </summary>
    private void CheckFailLevel()
    {
        bool fail = false;
        switch (GameSetting.Type_Level)
        {
            case 5:
            case 8:
            case 12:
            case 13:
            case 14:
                fail = GameSetting.isHungry;
                break;
            case 6:
            case 11:
            case 17:
                fail = GameSetting.isItemFire;
                break;
            case 7:
            case 9:
            case 15:
            case 16:
                fail = GameSetting.isItemRecebin;
                break;
        }
        if (fail)
        {
            isEnd = true;
            if (TopBar.instance)
            {
                TopBar.instance.RotateIfinish();
            }
            StartCoroutine(DelayLose(2.75f));
        }
    }

    private void CheckEndLevel()
    {
        if (isLevelTime)
        {
            if (GameSetting.CUS_NUM <= 0)
            {
                EndLevel();
            }
        }
        else if (GameSetting.CUS_NUM <= 0 && countCreate > 0 && GameSetting.LstCustomerCreate.Count == 0)
        {
            EndLevel();
        }
    }

    private int GetScore()
    {
        switch (GameSetting.Type_Level)
        {
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                return GameSetting.Current_Likes;
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                return GameSetting.Current_Dishes;
            default:
                return GameSetting.Current_Coins;
        }
    }

    private void EndLevel()
    {
        isEnd = true;
        if (GetScore() >= GameSetting.STAR1)
        {
            StartCoroutine(ShowWin());
            return;
        }
        // One second chance a level: three more customers, or thirty more seconds, for gems.
        if (!isOfferChance && UIGamePlayHandle.Instance)
        {
            isOfferChance = true;
            GameSetting.OnPauseGame();
            if (isLevelTime)
            {
                UIGamePlayHandle.Instance.needBuyTimes.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.needBuyTimes.ShowNeedTime(UIGamePlayHandle.Instance.needBuyTimes.type);
            }
            else
            {
                UIGamePlayHandle.Instance.needBuyCus.gameObject.SetActive(true);
                UIGamePlayHandle.Instance.needBuyCus.ShowNeedCus(UIGamePlayHandle.Instance.needBuyCus.type);
            }
            return;
        }
        Lose();
    }

    /// <summary>
    /// Called when the second chance was bought: the level goes on with the added customers or
    /// seconds.
    /// </summary>
    public void ContinueLevel()
    {
        GameSetting.UnPauseGame();
        if (TopBar.instance)
        {
            if (isLevelTime)
            {
                TopBar.instance.ConvertIntToTime(GameSetting.CUS_NUM);
                TopBar.instance.ShowTimeUp(false);
            }
            else
            {
                SetCusnumTopbar();
            }
        }
        isEnd = false;
    }

    private IEnumerator ShowWin()
    {
        GameSetting.isGamewin = true;
        GameSetting.isStartGame = false;
        if (starWin)
        {
            starWin.SetActive(true);
        }
        yield return new WaitForSeconds(1.5f);
        GameSetting.OnPauseGame();
        gameWin.gameObject.SetActive(true);
        gameWin.ShowGamewin();
    }

    private IEnumerator DelayLose(float time)
    {
        yield return new WaitForSecondsRealtime(time);
        Lose();
    }

    public void Lose()
    {
        isEnd = true;
        GameSetting.isGameLose = true;
        GameSetting.isStartGame = false;
        GameSetting.OnPauseGame();
        // A lost level costs a heart, as leaving one does.
        if (!GameSetting.CheckImmortalHeart())
        {
            GameConstan.AddHeart(-1);
        }
        if (!PlayerPrefs.HasKey("TimeHeartBar"))
        {
            UserDataUtils.SetString("TimeHeartBar", System.DateTime.Now.ToString());
        }
        UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.gameLost.ShowGamelose();
    }
}
