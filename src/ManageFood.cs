/*
 * Drives the food station of a gameplay screen: it shows items unlocked in earlier levels, plays a
 * reveal for items that unlock now, and then starts the level. OnEnable reads cook and walk times
 * from PlayerPrefs, clears the win, lose and timer flags, and turns on every item whose unlock
 * level is reached and whose NewItemN key is already saved. OpenFood handles the other case, where
 * the level is reached but the key is missing. For each such item it plays the Open* reveal, saves
 * the key, and finally calls SetTutorial, which opens any tutorial, schedules the no-fire boost
 * and starts the timer. LoadInfoGameplay copies one level's row from SQLite into GameSetting. All
 * of these share the LstFood, LockArray and LstObjHotdog1 scene arrays by fixed index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Mono.Data.Sqlite;

public class ManageFood : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to whichever instance woke last.
    /// </summary>
    public static ManageFood Instance { get; private set; }

    [SerializeField]
    private Image imgBG;
    [SerializeField]
    private Image imgLine;
    [SerializeField]
    private Sprite[] LstSprline;
    [SerializeField]
    private Sprite[] LstSprBG;

    /// <summary>
    /// Items made usable by index: 0 by OpenLectuce, 1 by OpenTomato, 2 to 4 by the Item1 to Item3
    /// chain, 5 by OpenSauce, 6 and 7 by OpenPotato, 8 by OpenBanhKem and 9 by OpenSnack.
    /// </summary>
    public GameObject[] LstFood;
    /// <summary>
    /// Reset to false in OnEnable and set to true by OpenFood when at least one item unlocks during
    /// that call.
    /// </summary>
    public bool chekcNewItem;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    [SerializeField]
    private List<GameObject> LstObjHotdog1;
    [SerializeField]
    private GameObject[] LockArray;
    [SerializeField]
    private GameObject ObjBoost;
    [SerializeField]
    private GameObject prefabEffectUpgrade;
    [SerializeField]
    ClockManage ObjClockCola;
    public Image imgNofireBurger;
    public Image imgNofireHotdog;
    /// <summary>
    /// startPos is not read. The effect is parented to the given transform and placed at local (0,
    /// 6, 0) with unit scale.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        GameObject effect = Instantiate(prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 6, 0);
    }
    /// <summary>
    /// Chooses the sprite and the target position from the burger pan upgrade, where level 1 gets
    /// sprite "Burger/1" at (-5, -1). After the 0.5 s move, it spawns the upgrade effect on the
    /// image and plays the upgrade sound.
    /// </summary>
    public void CheckNofireBurger()
    {
        if (GameSetting.Pan_Burger_Up == 1)
        {
            imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1");
            LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(-5f, -1f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireBurger.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1b");
            LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(0f, 0f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireBurger.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }
    /// <summary>
    /// Works like CheckNofireBurger, but calls SetNativeSize after each sprite swap so the image
    /// matches the new sprite's size. Level 1 goes to (4, 2), any other level to (7.4, 5).
    /// </summary>
    public void CheckNofireHotdog()
    {
        if (GameSetting.Pan_Hotdog_Up == 1)
        {
            imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/2");
            imgNofireHotdog.SetNativeSize();
            LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(4f, 2f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireHotdog.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/1c");
            imgNofireHotdog.SetNativeSize();
            LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(7.4f, 5f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireHotdog.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// Copies one level's settings by column position: 1 is customer count, 2 to 4 are star
    /// thresholds, 5 is customer time and 6 to 11 are the later settings. If several rows match,
    /// the last row wins. If none match, GameSetting keeps its earlier values.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB.Connect();
        string query = "select * from GamePlay1 where LEVELS='" + idLevels + "'";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            // The column is read as a float and truncated, so 12.7 becomes 12.
            GameSetting.TIME_CUS = (int)_reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7);
            GameSetting.Time_Combo = _reader.GetInt32(8);
            GameSetting.Bonus3Star = _reader.GetInt32(9);
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
            GameSetting.NumLevel_Res = _reader.GetInt32(11);
        }
        _reader.Close();
        ConnectDB._conn.Close();
    }
    public void ShowHotdog1()
    {
        Item1();
    }

    /// <summary>
    /// Waits 0.2 s, then shows the object and plays its UIEffectItem effect. Because of this delay
    /// the revealed item appears before the Step2 object, which waits 0.4 s.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect();
    }

    /// <summary>
    /// Same as Step1 except that it calls OnPlayEffect1. Item2 uses it for its item.
    /// </summary>
    IEnumerator StepPizzaa(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect1();
    }

    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }

    /// <summary>
    /// Starts a chain of three reveals, one second apart, through Invoke: Item1, then Item2, then
    /// Item3, then StopEffect. Each later step hides the previous triple's first and third objects.
    /// So objects 6 and 8 stay visible until Item2 runs.
    /// </summary>
    void Item1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[2].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[7]));
        StartCoroutine(Step2(LstObjHotdog1[8]));
        // Invoke finds the method by its name string, so renaming Item2 breaks the chain without
        // any compile error.
        Invoke("Item2", 1f);

    }

    void Item2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstObjHotdog1[6].SetActive(false);
        LstObjHotdog1[8].SetActive(false);
        LstFood[3].SetActive(true);
        StartCoroutine(StepPizzaa(LstObjHotdog1[10]));
        StartCoroutine(Step2(LstObjHotdog1[11]));
        Invoke("Item3", 1f);
    }

    void Item3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstObjHotdog1[9].SetActive(false);
        LstObjHotdog1[11].SetActive(false);

        LstFood[4].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[13]));
        StartCoroutine(Step2(LstObjHotdog1[14]));
        // Ends the chain by clearing the last triple, 12 and 14, one second after Item3.
        Invoke("StopEffect", 1f);
    }

    void StopEffect()
    {
        LstObjHotdog1[12].SetActive(false);
        LstObjHotdog1[14].SetActive(false);
    }

    /// <summary>
    /// Follows the same pattern as the other Open* methods: play the unlock sound, enable the food,
    /// show triple object 1 after 0.2 s and object 2 after 0.4 s, then, one second later, hide
    /// objects 0 and 2.
    /// </summary>
    public void OpenLectuce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[0].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[1]));
        StartCoroutine(Step2(LstObjHotdog1[2]));
        Invoke("StopEffectLectuce", 1f);
    }

    void StopEffectLectuce()
    {
        LstObjHotdog1[0].SetActive(false);
        LstObjHotdog1[2].SetActive(false);
    }

    public void OpenTomato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[1].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[4]));
        StartCoroutine(Step2(LstObjHotdog1[5]));
        Invoke("StopEffectTomato", 1f);
    }

    void StopEffectTomato()
    {
        LstObjHotdog1[3].SetActive(false);
        LstObjHotdog1[5].SetActive(false);
    }

    /// <summary>
    /// Unlike the other reveals, it turns object 19 off first, and Step1 turns it back on 0.2 s
    /// later with its effect.
    /// </summary>
    public void OpenBanhKem()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstObjHotdog1[19].SetActive(false);
        LstFood[8].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[19]));
        StartCoroutine(Step2(LstObjHotdog1[20]));
        Invoke("StopEffectBanhKem", 1f);
    }

    /// <summary>
    /// Also starts tutorial step 36 when the Tutorial7 key has not been saved yet.
    /// </summary>
    void StopEffectBanhKem()
    {
        LstObjHotdog1[18].SetActive(false);
        LstObjHotdog1[20].SetActive(false);
        if (!PlayerPrefs.HasKey("Tutorial7"))
        {
            GamePlay.Instance.Tutorial.SetActive(true);
            TutorialHC.Instance.SetStep(36);
        }
    }

    public void OpenSnack()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[9].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[22]));
        StartCoroutine(Step2(LstObjHotdog1[23]));
        Invoke("StopEffectSnack", 1f);
    }

    /// <summary>
    /// Moves the tutorial on to step 37 only when a TutorialHC instance exists.
    /// </summary>
    void StopEffectSnack()
    {
        LstObjHotdog1[21].SetActive(false);
        LstObjHotdog1[23].SetActive(false);
        if (TutorialHC.Instance != null)
        {
            TutorialHC.Instance.SetStep(37);
        }
    }

    public void OpenSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[5].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[16]));
        StartCoroutine(Step2(LstObjHotdog1[17]));
        Invoke("StopEffectSauce", 1f);
    }

    void StopEffectSauce()
    {
        LstObjHotdog1[15].SetActive(false);
        LstObjHotdog1[17].SetActive(false);
    }

    /// <summary>
    /// Enables two food slots, 6 and 7, which match the two lock overlays cleared for this item.
    /// </summary>
    public void OpenPotato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[6].SetActive(true);
        LstFood[7].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[25]));
        StartCoroutine(Step2(LstObjHotdog1[26]));
        Invoke("StopEffectPotato", 1f);
    }

    void StopEffectPotato()
    {
        LstObjHotdog1[24].SetActive(false);
        LstObjHotdog1[26].SetActive(false);
    }



    private void Awake()
    {
        // Both images always start with the sprite at index 1 of their arrays.
        imgBG.sprite = LstSprBG[1];
        imgLine.sprite = LstSprline[1];
        Instance = this;
    }
    string path = "";
    /// <summary>
    /// Each block runs only when the unlock level is at or below the current level and the NewItemN
    /// key is missing, and it records the key afterwards. For example, with UnlockBurger2 = 5 at
    /// level 5 and no NewItem2, the OpenLectuce reveal plays once. From then on, OnEnable shows the
    /// item directly. Several blocks can fire in one call, and their reveals then run at the same
    /// time.
    /// </summary>
    public void OpenFood()
    {
        Debug.LogError("Snake: " + GameSetting.UnlockSnack + " Current Level: " + GameSetting.Num_Levels);

        // The clock object is activated before any unlock checks run.
        ObjClockCola.gameObject.SetActive(true);
        if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem1"))
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            ShowHotdog1();
            // The key is written right after the reveal starts. This is what moves later sessions
            // to the OnEnable branch for this item.
            UserDataUtils.SetString("NewItem1", "OK");
            chekcNewItem = true;
        }
        if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem2"))
        {
            GamePlay.Instance.Tutorial.SetActive(true);
            LockArray[0].SetActive(false);
            OpenLectuce();
            UserDataUtils.SetString("NewItem2", "OK");

            chekcNewItem = true;
        }
        if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem3"))
        {
            GamePlay.Instance.Tutorial.SetActive(true);
            LockArray[1].SetActive(false);
            OpenTomato();
            UserDataUtils.SetString("NewItem3", "OK");

            chekcNewItem = true;
        }
        if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem4"))
        {
            GamePlay.Instance.Tutorial.SetActive(true);
            LockArray[5].SetActive(false);
            OpenSauce();
            UserDataUtils.SetString("NewItem4", "OK");

            chekcNewItem = true;
        }
        if (GameSetting.UnlockPotato <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem5"))
        {
            GamePlay.Instance.Tutorial.SetActive(true);
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            OpenPotato();
            UserDataUtils.SetString("NewItem5", "OK");

            chekcNewItem = true;
        }
        if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem6"))
        {
            // The tutorial object is activated here only when no tutorial instance exists yet.
            // When one does exist, StopEffectBanhKem and StopEffectSnack drive its steps instead.
            if (TutorialHC.Instance == null)
            {
                GamePlay.Instance.Tutorial.SetActive(true);
            }
            LockArray[8].SetActive(false);
            OpenBanhKem();
            UserDataUtils.SetString("NewItem6", "OK");

            chekcNewItem = true;
        }
        if (GameSetting.UnlockSnack <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem7"))
        {
            if (TutorialHC.Instance == null)
            {
                GamePlay.Instance.Tutorial.SetActive(true);
            }
            LockArray[8].SetActive(false);
            OpenSnack();

            chekcNewItem = true;
            UserDataUtils.SetString("NewItem7", "OK");
        }
        // Runs whether or not anything unlocked, so every level start goes through SetTutorial.
        SetTutorial();
    }
    /// <summary>
    /// Must run before OpenFood. It resets the flags and chekcNewItem, and it shows only the items
    /// whose NewItemN key was saved in an earlier session.
    /// </summary>
    private void OnEnable()
    {
        ObjClockCola.SetCola();
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[(int)Sound.MUSIC_SINGLE];
            AudioManage.instance.Music.Play();
        }

        // The float stored under each key is used, with the int stored under the same key as the
        // fallback. Each timing value therefore comes from whichever type was saved.
        Common.TimeWalkChar = PlayerPrefs.GetFloat("TimeWalkChar", PlayerPrefs.GetInt("TimeWalkChar"));
        // Clears the win, lose, timer and customer flags together so that state from a previous
        // level does not carry over.
        GameSetting.isGamewin = GameSetting.isGameLose = GameSetting.isNeedTimer = GameSetting.isNeedCus = false;
        Common.TimeCookBurger = PlayerPrefs.GetFloat("TimeCookBurger", PlayerPrefs.GetInt("TimeCookBurger"));
        Common.TimeCookHotdog = PlayerPrefs.GetFloat("TimeCookHotdog", PlayerPrefs.GetInt("TimeCookHotdog"));
        Common.TimeCookCoffee = PlayerPrefs.GetFloat("TimeCookCoffee", PlayerPrefs.GetInt("TimeCookCoffee"));
        Common.TimeCookPotato = PlayerPrefs.GetFloat("TimeCookPotato", PlayerPrefs.GetInt("TimeCookPotato"));
        chekcNewItem = false;

        // Restores the end state of the Item1 to Item3 chain directly: it hides objects 6, 9 and
        // 12, shows 7, 10 and 13, and shows food 2 to 4, with no sound or effect.
        if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem1"))
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            LstObjHotdog1[6].SetActive(false);
            LstObjHotdog1[9].SetActive(false);
            LstObjHotdog1[12].SetActive(false);
            LstObjHotdog1[7].SetActive(true);
            LstObjHotdog1[10].SetActive(true);
            LstObjHotdog1[13].SetActive(true);
            LstFood[2].SetActive(true);
            LstFood[3].SetActive(true);
            LstFood[4].SetActive(true);
        }
        if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem2"))
        {
            LockArray[0].SetActive(false);
            LstObjHotdog1[0].SetActive(false);
            LstObjHotdog1[1].SetActive(true);
            LstFood[0].SetActive(true);
        }
        if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem3"))
        {
            LockArray[1].SetActive(false);
            LstObjHotdog1[3].SetActive(false);
            LstObjHotdog1[4].SetActive(true);
            LstFood[1].SetActive(true);
        }
        if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem4"))
        {
            LockArray[5].SetActive(false);
            LstObjHotdog1[15].SetActive(false);
            LstObjHotdog1[16].SetActive(true);
            LstFood[5].SetActive(true);
        }
        if (GameSetting.UnlockPotato <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem5"))
        {
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            LstObjHotdog1[24].SetActive(false);
            LstObjHotdog1[25].SetActive(true);
            LstFood[6].SetActive(true);
            LstFood[7].SetActive(true);
        }
        if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem6"))
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[18].SetActive(false);
            LstObjHotdog1[19].SetActive(true);
            LstFood[8].SetActive(true);
        }
        if (GameSetting.UnlockSnack <= GameSetting.Num_Levels && PlayerPrefs.HasKey("NewItem7"))
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[21].SetActive(false);
            LstObjHotdog1[22].SetActive(true);
            LstFood[9].SetActive(true);
        }
    }

    //setup tutorial if new item unlocked
    public void SetTutorial()
    {
        // For levels 1, 3, 12, 18 and 25, a missing tutorial key opens the tutorial and spawns a
        // customer. For levels 7 and 9, it opens the tutorial and jumps to step 36 or 37, but only
        // if the cupcake or snack key is saved. Other levels fall through with no tutorial.
        Debug.LogError("setTus: " + GameSetting.Num_Levels);
        // Called before the level switch, so it runs on every level start.
        GameSetting.OnUseBoostLevelscreen();

        switch (GameSetting.Num_Levels)
        {
            case 1:
                if (!PlayerPrefs.HasKey("Tutorial_2_1"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    GamePlay.Instance.CreateCustomer();
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("Tutorial_2_3"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    GamePlay.Instance.CreateCustomer();
                }
                break;
            case 12:
                if (!PlayerPrefs.HasKey("TutorialKetchup"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    GamePlay.Instance.CreateCustomer();
                }
                break;
            case 18:
                if (!PlayerPrefs.HasKey("TutorialLectuce"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    GamePlay.Instance.CreateCustomer();
                }
                break;
            case 25:
                if (!PlayerPrefs.HasKey("TutorialTomato"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    GamePlay.Instance.CreateCustomer();
                }
                break;
            case 7:
                if (!PlayerPrefs.HasKey("Tutorial_2_7"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    if (PlayerPrefs.HasKey("NewItem6"))
                    {
                        TutorialHC.Instance.SetStep(36);
                    }
                }
                break;
            case 9:
                if (!PlayerPrefs.HasKey("Tutorial_2_9"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    if (PlayerPrefs.HasKey("NewItem7"))
                    {
                        TutorialHC.Instance.SetStep(37);
                    }
                }
                break;
        }

        // The no-fire boost animates only when no tutorial instance exists. It is delayed 0.5 s
        // through a name-based Invoke.
        if (GameSetting.isNofire && TutorialHC.Instance == null)
        {
            Invoke("UsingNofireBoost", 0.5f);
        }
        // These three calls run last, after any tutorial setup. They mark the game as started,
        // start the timer and remove the click blocker.
        GameSetting.isStartGame = true;
        GamePlay.Instance.CountTime();
        GamePlay.Instance._LockClick.SetActive(false);
    }
    /// <summary>
    /// Both images are shown before the Check methods pick their sprite and move them.
    /// </summary>
    public void UsingNofireBoost()
    {
        imgNofireBurger.gameObject.SetActive(true);
        imgNofireHotdog.gameObject.SetActive(true);
        CheckNofireBurger();
        CheckNofireHotdog();
    }
    /// <summary>
    /// Maps the level type to a target tutorial step: types 5, 8 and 12 to 14 go to step 49 until
    /// IsFinish3 is saved; types 6, 11 and 17 go to step 47 until IsFinish1 is saved; types 7, 9,
    /// 15 and 16 go to step 48 until IsFinish2 is saved. Once the key exists, it clears the static
    /// tutorial instance and hides the tutorial object. For example, Type_Level 11 with no
    /// IsFinish1 key gives step 47.
    /// </summary>
    private void CheckTargetTus()
    {
        switch (GameSetting.Type_Level)
        {
            case 5:
            case 8:
            case 12:
            case 13:
            case 14:
                if (!PlayerPrefs.HasKey("IsFinish3"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(49);
                }
                else
                {
                    if (TutorialHC.Instance != null)
                    {
                        // Setting the instance to null makes later checks in this class, such as
                        // the tutorial check in SetTutorial and the one in StopEffectSnack, behave
                        // as if no tutorial were running.
                        TutorialHC.Instance = null;
                        GamePlay.Instance.Tutorial.SetActive(false);
                    }
                }
                break;
            case 6:
            case 11:
            case 17:
                if (!PlayerPrefs.HasKey("IsFinish1"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(47);
                }
                else
                {
                    if (TutorialHC.Instance != null)
                    {
                        TutorialHC.Instance = null;
                        GamePlay.Instance.Tutorial.SetActive(false);
                    }
                }
                break;
            case 7:
            case 9:
            case 15:
            case 16:
                if (!PlayerPrefs.HasKey("IsFinish2"))
                {
                    GamePlay.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(48);
                }
                else
                {
                    if (TutorialHC.Instance != null)
                    {
                        TutorialHC.Instance = null;
                        GamePlay.Instance.Tutorial.SetActive(false);
                    }
                }
                break;
        }
    }
}
