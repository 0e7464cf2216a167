/*
 * Runs the gameplay top bar. OnEnable and Start read the static GameSetting level data
 * (Type_Level, CUS_NUM, STAR1–STAR3) to choose the icons, the timer bar and the goal text. During
 * play, other code calls in to format the countdown, step the time bar, light combo steps, refresh
 * the star progress bar and slide the "Close"/"Time Up!" banner. Update drains the combo clock and
 * pays the combo bonus when it ends. The shop buttons send the player to the starter pack, then
 * the special offer, and only then the shop. Pausing the app mid-level takes a heart and gives it
 * back on resume.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Spine.Unity;
public class TopBar : MonoBehaviour
{
    /// <summary>
    /// Spine effects for combo steps 3, 4 and 5; UpdateClockCombo reparents one of them onto the
    /// serving customer and plays its "+N" animation.
    /// </summary>
    [SerializeField] private SkeletonAnimation ObjSkeletonAnim3;
    [SerializeField] private SkeletonAnimation ObjSkeletonAnim4;
    [SerializeField] private SkeletonAnimation ObjSkeletonAnim5;

    /// <summary>
    /// Banner slid in to local y -36 and out to y 83 by ShowCloseCus and ShowTimeUp, in turn with
    /// imgType.
    /// </summary>
    [SerializeField] private GameObject ObjClose;
    [SerializeField] private GameObject ObjTimeUp;


    /// <summary>
    /// txtCoins shows "current/STAR1"; txtCUS_NUM shows either a plain count or an m:ss time;
    /// Close_txt is the banner caption.
    /// </summary>
    public Text txtCoins, txtCUS_NUM,Close_txt;
    public int idXP;
    /// <summary>
    /// Assigned in OnEnable, so it points at the most recently enabled TopBar.
    /// </summary>
    public static TopBar instance;
    /// <summary>
    /// Star progress fill: 0–0.79 below STAR1, 0.79–0.89 between STAR1 and STAR2, 0.89–0.99 between
    /// STAR2 and STAR3, then current/STAR3 at or above STAR3.
    /// </summary>
    public Image imgCoin;
    public Image iconCoins, iconFinish,IconTypeLevel;
    /// <summary>
    /// Radial combo timer: UpdateClockCombo refills it to 1 and Update drains it over
    /// GameSetting.Time_Combo seconds.
    /// </summary>
    public Image ClockCombo;
    public Image imgStar1, imgStar2, imgStar3;
    [SerializeField] private Sprite SprStar_Empty, SprStar_Full;

    [SerializeField] private GameObject bg_iconFinish;
    /// <summary>
    /// One indicator per combo step, lit at index CountCombo - 1, so five entries are indexed.
    /// </summary>
    [SerializeField] private List<GameObject> LstItemCombo;
    public GameObject _coins,imgType;
    public GameSupport.LEVEL_TYPE levelType;
    public GameObject BlackBG;
    public Text NoteIsfinish;
    /// <summary>
    /// OnEnable shows it only for Type_Level 2, 6, 7, 8, 10, 12 and 18.
    /// </summary>
    public Image timeBGProgress;  // thanh thời gian, level KHÔNG LÀ LEVEL_TIMES
    public Image timeProgress;
    public Image bgLike;
    /// <summary>
    /// Seconds holds the zero-padded seconds text built by ConvertIntToTime.
    /// </summary>
    private string Minutes, Seconds;
    /// <summary>
    /// Latch so the clock sound plays once when the countdown reaches 6; it clears when the time
    /// rises above 6 again.
    /// </summary>
    private bool under5s = false;
    /// <summary>
    /// Stays false until the first showTimeCusLevel call, so that call keeps the totalTime set in
    /// Start and later calls reload it.
    /// </summary>
    private bool firstShow = false;
    public bool isTypeLevelTimes = false;// level tính giờ
    /// <summary>
    /// Divisor for the per-call step of the time bar in TimeProgress.
    /// </summary>
    private int totalTime = 0; //chỉ áp dụng cho level tính giờ
    /// <summary>
    /// Hold the most recent scale and move tweens started on iconFinish by RotateIfinish or
    /// RotateIfinish2.
    /// </summary>
    public Tween tween;
    public Tween tween1;
    /// <summary>
    /// True while the combo clock runs; Update only drains and settles combos while it is set.
    /// </summary>
    private bool isCombo;
    /// <summary>
    /// Combo length, capped at 5 by UpdateClockCombo and reset to 0 when Update pays the bonus.
    /// </summary>
    public int CountCombo;
    public void Loading(int timeAnimation, int nextScene)
    {
        // Only nextScene is passed to the loading screen.
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    public void ShowPopupFree()
    {
        UIGamePlayHandle.Instance.warningAds.gameObject.SetActive(true);
    }

    private string dateTimeOld = "";
    /// <summary>
    /// Sets the static instance before anything else, then chooses the clock look or the customer
    /// look for the level type.
    /// </summary>
    void OnEnable()
    {
        instance = this;

        switch (GameSetting.Type_Level)
        {
            case 2:
            case 6:
            case 7:
            case 8:
            case 10:
            case 12:
            case 18:
                // Clock-type levels show the time bar and start it full; other types hide it and
                // place the counter text 4 units lower.
                IconTypeLevel.sprite = Resources.Load<Sprite>("Topbar/green-clock");
                timeBGProgress.gameObject.SetActive(true);
                timeProgress.fillAmount = 1;
                txtCUS_NUM.gameObject.transform.localPosition = new Vector3(26f, -3f, 0f);
                break;

            default:
                IconTypeLevel.sprite = Resources.Load<Sprite>("Topbar/green-cus");
                timeBGProgress.gameObject.SetActive(false);
                txtCUS_NUM.gameObject.transform.localPosition = new Vector3(26f, -7f, 0f);
                break;
        }

        // Turns the music object back on if it was inactive when the bar was enabled.
        if(AudioManage.instance && !AudioManage.instance.Music.gameObject.activeSelf)
            AudioManage.instance.Music.gameObject.SetActive(true);
    }

    /// <summary>
    /// Splits seconds into minutes and seconds, padding seconds below 10: 75 gives "1:15", 65 gives
    /// "1:05", and 0 gives "0:00" and also raises the Time Up banner.
    /// </summary>
    public void ConvertIntToTime(int time)
    {
        int m = time / 60;
        int s = time % 60;

        if (s < 10)
            Seconds = "0" + s;
        else
            Seconds = s + "";

        if (m == 0 && s == 0)
        {
            ShowTimeUp(true);
        }

        txtCUS_NUM.text = m + ":" + Seconds;

        // Clearing the latch here lets the clock sound play again if time is added back above 6.
        if (time > 6 && under5s)
        {
            under5s = false;
        }

        // Fires only on the exact value 6, so a countdown stepping from 7 to 6 plays the clock
        // sound once.
        if (!under5s && time == 6) // <= 5s đếm ngược thời gian
        {
            AudioManage.instance.PlayTimeClockSound();
            under5s = true;
        }

    }

    /// <summary>
    /// Meant to run once per second: each call tweens the fill down by 1/totalTime over one second
    /// from its current value, e.g. totalTime 60 steps about 0.0167 per call and empties after 60
    /// calls.
    /// </summary>
    public void TimeProgress()
    {
        if (timeProgress.fillAmount > 0)
        {
            timeProgress.DOFillAmount(timeProgress.fillAmount - (float)1 / totalTime, 1f);  // giảm bar 1s 1 lần
        }        
    }

    /// <summary>
    /// Does nothing while the shop is open. Offline players get the no-internet popup. Online
    /// players see the starter pack until the "BuyStaterPack" key exists, then the special offer
    /// until "BUY_SPECIAL_OFFER" exists, and only then the coin tab.
    /// </summary>
    public void BuyCoins()
    {     
        AudioManage.instance.PlayButtonClick();
        if (UIGamePlayHandle.Instance.shopController.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {       
            if (!PlayerPrefs.HasKey("BuyStaterPack"))
            {
                UIGamePlayHandle.Instance.OnShowStarterPack();
                return;
            }
            if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {
                UIGamePlayHandle.Instance.OnShowSpecialOffer();
                return;
            }
            UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.COIN);
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }
    }

    /// <summary>
    /// true hides imgType and then drops the banner with a bounce and the time-up sound; false
    /// lifts the banner and then calls showTimeCusLevel to bring imgType back. SetUpdate(true) runs
    /// these tweens on unscaled time, so they still play while Time.timeScale is 0.
    /// </summary>
    public void ShowCloseCus(bool isActive)
    {
        if (isActive)
        {                    
            Close_txt.text = "Close";
            imgType.transform.DOLocalMoveY(83, 0.5f).SetUpdate(true).OnComplete(() => {
                ObjClose.transform.DOLocalMoveY(-36, 0.5f).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() => { });
                AudioManage.instance.PlayTimeUpSound();
            });
        }
        else
        {
            Close_txt.text = "Close";
            ObjClose.transform.DOLocalMoveY(83, 0.5f).SetUpdate(true).OnComplete(() => {
                showTimeCusLevel();
            });
        }
    }

    /// <summary>
    /// Same banner sequence as ShowCloseCus with the "Time Up!" caption; in restaurant 2 it also
    /// mutes the clock audio on ListProductObj[1] while shown and unmutes it when hidden.
    /// </summary>
    public void ShowTimeUp(bool isActive)
    {       
        if (isActive)
        {
            if (GameSetting.IDRestaurant == 2) //res 2
            {
                Singleton<GamePlay>.Instance.ListProductObj[1]._clock.GetComponent<AudioSource>().mute = true;
            }          
            Close_txt.text = "Time Up!";
            imgType.transform.DOLocalMoveY(83, 0.5f).SetUpdate(true).OnComplete(() => {
                ObjClose.transform.DOLocalMoveY(-36, 0.5f).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() => { });
                AudioManage.instance.PlayTimeUpSound();
            });
        }
        else
        {
            if (GameSetting.IDRestaurant == 2) //res 2
            {
                Singleton<GamePlay>.Instance.ListProductObj[1]._clock.GetComponent<AudioSource>().mute = false;
            }
            Close_txt.text = "Time Up!";
            ObjClose.transform.DOLocalMoveY(83, 0.5f).SetUpdate(true).OnComplete(() => {
                showTimeCusLevel();
            });
        }
    }

    /// <summary>
    /// Called when the banner leaves: from the second call on, totalTime is reloaded from the
    /// current CUS_NUM. The time bar is refilled and imgType drops back to y -36.
    /// </summary>
    public void showTimeCusLevel()
    {        
        if (firstShow)
        {
            totalTime = GameSetting.CUS_NUM;            
        }
        timeProgress.fillAmount = 1; // reset bar thoi gian ve 1
        imgType.transform.DOLocalMoveY(-36, 0.5f).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() => { });
        AudioManage.instance.PlayLevelStartSound();
        firstShow = true;       
    }

    /// <summary>
    /// Same gating order as BuyCoins, but it opens the gem tab.
    /// </summary>
    public void BuyGems()
    {
        AudioManage.instance.PlayButtonClick();
        if (UIGamePlayHandle.Instance.shopController.gameObject.activeSelf)
            return;
        if (GameSupport.GameSupportUI.OnGetNetworkStatus())
        {          
            if (!PlayerPrefs.HasKey("BuyStaterPack"))
            {
                UIGamePlayHandle.Instance.OnShowStarterPack();
                return;
            }
            if (!PlayerPrefs.HasKey("BUY_SPECIAL_OFFER"))
            {
                UIGamePlayHandle.Instance.OnShowSpecialOffer();
                return;
            }
            UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        }
        else
        {
            UIGamePlayHandle.Instance.OnInitNoInternet();
        }
    }

    /// <summary>
    /// When the app pauses during an unwon level, one heart is taken up front and isTruHeart is
    /// set. "TimeHeartBar" is written only if no PlayerPrefs key of that name exists. The else
    /// branch returns the heart whenever the flag is set, so the loss stands only if the app never
    /// comes back.
    /// </summary>
    void OnApplicationPause(bool isPause)
    {
        if (isPause && !GameSetting.isGamewin)
        {
            if (GameConstan.GetHeart() > 0)
            {
                GameSetting.isTruHeart = true;
                GameConstan.AddHeart(-1);

                if (!PlayerPrefs.HasKey("TimeHeartBar"))
                    UserDataUtils.SetString("TimeHeartBar", DateTime.Now.ToString());
            }
        }
        else if (GameSetting.isTruHeart)
        {
            GameConstan.AddHeart(1);
            GameSetting.isTruHeart = false;
        }
    }

    /// <summary>
    /// Start runs after OnEnable and sets the counter, goal text, score icon and levelType from the
    /// static level settings.
    /// </summary>
    void Start()
    {
        totalTime = GameSetting.CUS_NUM; // time level tính giờ
        bgLike.gameObject.SetActive(false);
        isTypeLevelTimes = false;

        // CUS_NUM below 30 is shown as a plain number, e.g. 20 shows "20"; from 30 up it is a
        // time, e.g. 90 shows "1:30", and the level is flagged as timed for the combo payout in
        // Update.
        if (GameSetting.CUS_NUM < 30)
        {// level time ma tg < 30
            txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
        }
        else
        {
            ConvertIntToTime(GameSetting.CUS_NUM);
            isTypeLevelTimes = true;
        }

        // Progress text starts at zero against the first-star goal, e.g. "0/100" when STAR1 is
        // 100.
        txtCoins.text = "0" + "/" + GameSetting.STAR1.ToString();

        // Types 1–4, 10 and 18 hide the finish-condition badge; the others keep it and set its
        // sprite. Like-based types also show bgLike. Values not listed leave the icons and
        // levelType unchanged.
        switch (GameSetting.Type_Level)
        {
            case 1://Level Ca
            case 2:            
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                bg_iconFinish.gameObject.SetActive(false);
                levelType = GameSupport.LEVEL_TYPE.COIN;
                break;
          
            case 3:
            case 10:    
                bg_iconFinish.gameObject.SetActive(false);
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like");
                bgLike.gameObject.SetActive(true);
                levelType = GameSupport.LEVEL_TYPE.LIKE;
                break;
            case 4:
            case 18:
                bg_iconFinish.gameObject.SetActive(false);
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                levelType = GameSupport.LEVEL_TYPE.DISH;
                break;
            case 5:
            case 8:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                levelType = GameSupport.LEVEL_TYPE.COIN;
                break;
            case 6:
            case 11:                
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                levelType = GameSupport.LEVEL_TYPE.COIN; 
                break;
            case 7:
            case 9:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/coinstopbar");
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");     
                levelType = GameSupport.LEVEL_TYPE.COIN;
                break;
            case 12:
            case 13:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like");              
                bgLike.gameObject.SetActive(true);
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                levelType = GameSupport.LEVEL_TYPE.LIKE;
                break;
            case 14:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes");           
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Angry");
                levelType = GameSupport.LEVEL_TYPE.DISH;
                break;
            case 15:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Like");
                bgLike.gameObject.SetActive(true);
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                levelType = GameSupport.LEVEL_TYPE.LIKE;
                break;
            case 16:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Recycle");
                levelType = GameSupport.LEVEL_TYPE.DISH;
                break;
            case 17:
                iconCoins.sprite = Resources.Load<Sprite>("Topbar/Dishes");
                iconFinish.sprite = Resources.Load<Sprite>("Topbar/No_Fire");
                levelType = GameSupport.LEVEL_TYPE.DISH;
                break;
        }

    }

    /// <summary>
    /// Starts a tutorial step only in restaurant 2 while isNofire is false and the matching key is
    /// missing: "IsFinish1" leads to step 47, "IsFinish2" to 48 and "IsFinish3" to 49. Types 1–4
    /// and 10 start nothing.
    /// </summary>
    public void SetTutorial()
    {
        switch (GameSetting.Type_Level)
        {
            case 1://Level Ca (Multi-Customer)
            case 2://Level Ca (Multi-Customer)
                break;
            case 3://Level Hearts (Multi-Customer)
            case 4://Level Dishes (Multi-Customer)
                break;
            case 5://Full Restaurant (No Angry)
            case 8://Full Restaurant (No Angry Cus 2)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(49);
                }
                break;
            case 6://Full Restaurant (No Fire)
            case 11://Full Restaurant (No Fire Cus 2)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish1") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(47);
                }
                break;
            case 7://Full Restaurant (No Recycle)
            case 9://Full Restaurant (No Recycle Cus 2)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(48);
                }
                break;
            case 10://Main Start (Hearts)
                break;
            case 12://Main Start (No Angry)
            case 13://Main Start (No Angry 2)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(49);
                }
                break;
            case 14://Main Start (Dishes)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish3") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(49);
                }
                break;
            case 15://Main Start (No Recycle)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(48);
                }
                break;
            case 16://Main Start (Dishes Recycle)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish2") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(48);
                }
                break;
            case 17://Main Start (Dishes No Angry)
                if (GameSetting.IDRestaurant == 2 && !PlayerPrefs.HasKey("IsFinish1") && !GameSetting.isNofire)
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(47);
                }
                break;
            default:
                break;
        }
    }

    //Hàm xoay Icon mất ngay khi fail
    public void RotateIfinish2()
    {
        // Over one second the finish icon grows to 2.5 and moves to (-220, -200) behind the black
        // overlay, then it and the overlay are hidden; unlike RotateIfinish, the icon does not
        // come back.
        AudioManage.instance.PlayShowError();
        BlackBG.SetActive(true);
        tween = iconFinish.transform.DOScale(new Vector3(2.5f, 2.5f, 0), 1f).SetUpdate(true).OnComplete(() =>
        {
        });
        tween1 = iconFinish.transform.DOLocalMove(new Vector3(-220, -200, 0f), 1f).SetUpdate(true).OnComplete(() =>
        {
            iconFinish.gameObject.SetActive(false);
            BlackBG.SetActive(false);
        });
    }

    /// <summary>
    /// Timeline: all audio stops; over 0.75 s the icon grows to 2 and moves to (-220, -200); the
    /// note fades in and scales up; after 1.5 s the icon scales back to 1 and returns to (0, 0)
    /// over 0.5 s. Then the note fades out over 0.3 s, which is about 3 s in total.
    /// </summary>
    public void RotateIfinish()
    {
        GameSetting.StopAllAudio();
        BlackBG.SetActive(true);
        AudioManage.instance.PlayShowError();
        tween = iconFinish.transform.DOScale(new Vector3(2f, 2f, 0), 0.75f).SetUpdate(true).OnComplete(() =>
        {
            iconFinish.transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetUpdate(true).OnComplete(() =>
            {                
            }).SetDelay(1.5f);
        });
        tween1 = iconFinish.transform.DOLocalMove(new Vector3(-220, -200, 0f), 0.75f).SetUpdate(true).OnComplete(() =>
        {
            NoteIsfinish.DOColor(new Color32(255, 255, 255, 255), 0.2f).SetUpdate(true).OnComplete(() =>
            {

            });
            NoteIsfinish.gameObject.transform.DOScale(new Vector3(0.04f, 0.04f, 0), 0.2f).SetDelay(0.2f).SetUpdate(true).OnComplete(() =>
            {
            });
            iconFinish.transform.DOLocalMove(new Vector3(0, 0, 0f), 0.5f).SetDelay(1.5f).SetUpdate(true).OnComplete(() =>
            {
                NoteIsfinish.DOColor(new Color32(255, 255, 255, 0), 0.3f).SetUpdate(true).OnComplete(() =>
                {                  
                    BlackBG.SetActive(false);
                    // Resetting the note's scale to zero makes the next call grow it from nothing
                    // again.
                    NoteIsfinish.gameObject.transform.localScale = Vector3.zero;
                });
            });
        });

    }

    /// <summary>
    /// Each call adds one step, up to 5, refills the combo clock and lights the next indicator. At
    /// steps 3–5 the matching Spine effect is parented to the customer, 320 units up when standing
    /// or 275 when seated. For example, the third serve lights LstItemCombo[2] and plays "+3".
    /// </summary>
    public void UpdateClockCombo(GameObject cus, bool isChair)
    {      
        if (CountCombo < 5)
            CountCombo += 1;
        isCombo = true;
        ClockCombo.gameObject.SetActive(true);
        ClockCombo.fillAmount = 1;
        // CountCombo is at least 1 here, so the index runs from 0 to 4.
        LstItemCombo[CountCombo - 1].SetActive(true);

        switch (CountCombo)
        {
            case 3:
                ObjSkeletonAnim3.gameObject.transform.parent = cus.transform;
                if (!isChair)
                    ObjSkeletonAnim3.gameObject.transform.localPosition = new Vector3(0, 320f, 0);
                else
                    ObjSkeletonAnim3.gameObject.transform.localPosition = new Vector3(0, 275f, 0);
                ObjSkeletonAnim3.gameObject.SetActive(true);               
                AudioManage.instance.PlayCombo3Sound();
                ObjSkeletonAnim3.state.SetAnimation(0, "+3", false);
                break;
            case 4:
                ObjSkeletonAnim4.gameObject.transform.parent = cus.transform;
                if (!isChair)
                    ObjSkeletonAnim4.gameObject.transform.localPosition = new Vector3(0, 320f, 0);
                else
                    ObjSkeletonAnim4.gameObject.transform.localPosition = new Vector3(0, 275f, 0);
                ObjSkeletonAnim4.gameObject.SetActive(true);
                AudioManage.instance.PlayCombo4Sound();
                ObjSkeletonAnim4.state.SetAnimation(0, "+4", false);
                break;
            case 5:
                ObjSkeletonAnim5.gameObject.transform.parent = cus.transform;
                if (!isChair)
                    ObjSkeletonAnim5.gameObject.transform.localPosition = new Vector3(0, 320f, 0);
                else
                    ObjSkeletonAnim5.gameObject.transform.localPosition = new Vector3(0, 275f, 0);
                ObjSkeletonAnim5.gameObject.SetActive(true);
                AudioManage.instance.PlayCombo5Sound();
                ObjSkeletonAnim5.state.SetAnimation(0, "+5", false);
                break;
        }
    }

    /// <summary>
    /// Does nothing while a TutorialHC instance exists. The combo clock drains by
    /// deltaTime/Time_Combo per frame, e.g. Time_Combo 4 takes 0.25 per second and empties in 4 s.
    /// </summary>
    void Update()
    {
        if (TutorialHC.Instance)
            return;
        if (isCombo)
        {
            ClockCombo.fillAmount -= (1f / GameSetting.Time_Combo) * Time.deltaTime;

            // Reaching 5 settles the combo on the next frame without waiting for the clock,
            // because no further step can be added.
            if (ClockCombo.fillAmount <= 0 || CountCombo == 5)
            {
                foreach (var item in LstItemCombo)
                    item.SetActive(false);
                isCombo = false;
                ClockCombo.gameObject.SetActive(false);
                AddCoinsCombo(CountCombo);
                CountCombo = 0;
            }
            else if(isTypeLevelTimes && GameSetting.CUS_NUM <= 1)
            {// nếu level time và ko kịp combo thì add coins và thoát khỏi combo
                foreach (var item in LstItemCombo)
                    item.SetActive(false);
                isCombo = false;
                ClockCombo.gameObject.SetActive(false);
                AddCoinsCombo(CountCombo);
                CountCombo = 0;
                isTypeLevelTimes = false;
            }
        }



    }

    /// <summary>
    /// Combo bonus: 3 steps give 5 coins, 4 give 8 and 5 give 12. The amount is added both to the
    /// level total and to Coins_Combo, and a matching achievement is scored. Shorter combos pay
    /// nothing but still refresh the bar.
    /// </summary>
    void AddCoinsCombo(int combo)
    {
        switch (combo)
        {
            case 3:
                GameSetting.Current_Coins += 5;
                GameSetting.Coins_Combo += 5;
                AchievementControl.AddScoreAchiment(AchievementType.Type3);
                break;
            case 4:
                GameSetting.Current_Coins += 8;
                GameSetting.Coins_Combo += 8;
                AchievementControl.AddScoreAchiment(AchievementType.Type4);
                break;
            case 5:
                GameSetting.Current_Coins += 12;
                GameSetting.Coins_Combo += 12;
                AchievementControl.AddScoreAchiment(AchievementType.Type5);
                break;
            default:
                break;
        }
        updateProgressCoin();

    }

    /// <summary>
    /// Only coin-goal level types change anything here. Example with STAR1 100, STAR2 200, STAR3
    /// 300: 50 coins fill 50 × 0.79 / 100 = 0.395; 150 fill 0.79 + 50/100 × 0.1 = 0.84; 300 fill
    /// 1.0. The reached star shakes on every call while its band holds.
    /// </summary>
    public void updateProgressCoin()
    {
        switch (GameSetting.Type_Level)
        {
            case 1://Level Ca (Multi-Customer)
            case 2://Level Ca (Multi-Customer)
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                if (GameSetting.Current_Coins >= GameSetting.STAR1 && GameSetting.Current_Coins < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.79f + (((float)GameSetting.Current_Coins - GameSetting.STAR1) / (GameSetting.STAR2 - GameSetting.STAR1) * 0.1f);
                    iTween.ShakeRotation(instance.imgStar1.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR2 && GameSetting.Current_Coins < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.89f + (((float)GameSetting.Current_Coins - GameSetting.STAR2) / (GameSetting.STAR3 - GameSetting.STAR2) * 0.1f);
                    iTween.ShakeRotation(imgStar2.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                }
                else if (GameSetting.Current_Coins >= GameSetting.STAR3 )
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Coins / GameSetting.STAR3;
                    iTween.ShakeRotation(imgStar3.gameObject, iTween.Hash("z", 25, "time", 0.75f));
                }
                else
                {
                    // Below STAR1 only the first star is reset to empty; stars two and three keep
                    // their current sprites.
                    imgCoin.fillAmount = (float)GameSetting.Current_Coins * 0.79f / GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }
                // The clamp runs after the fill is computed, so the bar for this call still uses
                // the negative value; only the text and the later state use zero.
                if (GameSetting.Current_Coins <= 0)
                {
                    GameSetting.Current_Coins = 0;
                }

                txtCoins.text = GameSetting.Current_Coins.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
        }

    }
    /// <summary>
    /// Same star bands and fill scale as updateProgressCoin, driven by Current_Dishes for dish-goal
    /// types, with no star shake.
    /// </summary>
    public void updateProgressGem()
    {
        switch (GameSetting.Type_Level)
        {
            case 4:
            case 14:
            case 16:
            case 17:
            case 18:
                if (GameSetting.Current_Dishes >= GameSetting.STAR1 && GameSetting.Current_Dishes < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.79f + (((float)GameSetting.Current_Dishes - GameSetting.STAR1) / (GameSetting.STAR2 - GameSetting.STAR1) * 0.1f);
                }
                else if (GameSetting.Current_Dishes >= GameSetting.STAR2 && GameSetting.Current_Dishes < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.89f + (((float)GameSetting.Current_Dishes - GameSetting.STAR2) / (GameSetting.STAR3 - GameSetting.STAR2) * 0.1f);
                }
                else if(GameSetting.Current_Dishes >= GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Dishes / GameSetting.STAR3;
                }    
                else
                {
                    imgCoin.fillAmount = (float)GameSetting.Current_Dishes * 0.79f / GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }
                if (GameSetting.Current_Dishes <= 0)
                {
                    GameSetting.Current_Dishes = 0;
                }

                txtCoins.text = GameSetting.Current_Dishes.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
        }
    }
    /// <summary>
    /// Same bands again for like-goal types using Current_Likes, with no shake and no clamp at
    /// zero.
    /// </summary>
    public void updateProgressHeart()
    {
        switch (GameSetting.Type_Level)
        {
            case 3:
            case 10:
            case 12:
            case 13:
            case 15:
                if (GameSetting.Current_Likes >= GameSetting.STAR1 && GameSetting.Current_Likes < GameSetting.STAR2)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Empty;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.79f + (((float)GameSetting.Current_Likes - GameSetting.STAR1) / (GameSetting.STAR2 - GameSetting.STAR1) * 0.1f);
                }
                else if (GameSetting.Current_Likes >= GameSetting.STAR2 && GameSetting.Current_Likes < GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Empty;
                    imgCoin.fillAmount = 0.89f + (((float)GameSetting.Current_Likes - GameSetting.STAR2) / (GameSetting.STAR3 - GameSetting.STAR2) * 0.1f);
                }
                else if(GameSetting.Current_Likes >= GameSetting.STAR3)
                {
                    imgStar1.sprite = SprStar_Full;
                    imgStar2.sprite = SprStar_Full;
                    imgStar3.sprite = SprStar_Full;
                    imgCoin.fillAmount = (float)GameSetting.Current_Likes / GameSetting.STAR3;
                }
                else
                {
                    imgCoin.fillAmount = (float)GameSetting.Current_Likes * 0.79f / GameSetting.STAR1;
                    imgStar1.sprite = SprStar_Empty;
                }
                txtCoins.text = GameSetting.Current_Likes.ToString() + "/" + GameSetting.STAR1.ToString();
                break;
        }

    }

    /// <summary>
    /// The click sound always plays, but the pause panel opens only when the game is not already
    /// paused and not lost; setting isPauseGame stops repeat presses from opening it again.
    /// </summary>
    public void PauseGame()
    {
        AudioManage.instance.PlayButtonClick();
        if (!GameSetting.isPauseGame && !GameSetting.isGameLose)
        {
            UIGamePlayHandle.Instance.gamePause.gameObject.SetActive(true);
            UIGamePlayHandle.Instance.gamePause.ShowPause();
            GameSetting.isPauseGame = true;
        }
    }
}
