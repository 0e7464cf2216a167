/*
 * Runs the seafood gameplay screen. OnEnable restores the background sprites, resets the round
 * flags, reads saved cook times and shows each station whose unlock level is reached and whose
 * "SNewItem" key is already stored. LoadInfoGameplay copies one level's settings from the SQLite
 * table into GameSetting. OpenFood plays the unlock animation for stations that are newly reached,
 * records their keys, then calls SetTutorial, which may show a tutorial, starts the round and lays
 * out the soup and soda objects. Each unlock runs as a chain of Invoke calls by method name, with
 * the Step1 and Step2 coroutines staggering the reveals.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mono.Data.Sqlite;
using System.Data;
using Firebase.Analytics;

public class LoadItemSeafood : MonoBehaviour
{
    /// <summary>
    /// Assigned in OnEnable, so it points at the most recently enabled instance.
    /// </summary>
    public static LoadItemSeafood Instance;
    [SerializeField]
    Image[] LstItem;
    [SerializeField]
    Image[] LstBg;
    /// <summary>
    /// LstFood, LstEffect1, LstEffect2 and LstObjItem share one slot index per station item, while
    /// LstLock uses its own numbering: for example, OpenVegie clears LstLock[0] but reveals slot 2.
    /// </summary>
    public GameObject[] LstFood;
    public GameObject[] LstEffect1;
    public GameObject[] LstEffect2;
    public GameObject[] LstLock;
    public bool chekcNewItem;
    public RectTransform[] LstCoke;
    public RectTransform[] LstCoca;
    /// <summary>
    /// Overwritten on each LoadInfoGameplay call, so they only hold the latest query.
    /// </summary>
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    [SerializeField]
    private List<GameObject> LstObjItem;
    /// <summary>
    /// Set from the scene; SetTutorial and the cheese and soup unlock paths switch it on and set
    /// its step.
    /// </summary>
    public TutorialHC tutorial;
    public Image imgNofireFish;
    public Image imgNofireLobster;
    /// <summary>
    /// Spawned by OnCreateEffect under the plate that has just finished moving.
    /// </summary>
    public GameObject prefabEffectUpgrade;

    /// <summary>
    /// Opens the connection and reads the row for idLevels. It copies columns by fixed index into
    /// GameSetting statics. If several rows match, the last one wins. If none match, GameSetting
    /// keeps its previous values. The connection is closed at the end, so each call reconnects.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB.Connect();
        //LEVELS,CUS_NUM,STAR1,STAR2,STAR3,TIME_CUS,NUM_FOOD
        string query = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@level";
        _cmd = new SqliteCommand(query, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            // The column is read as a float and truncated toward zero, so 7.9 becomes 7.
            GameSetting.TIME_CUS = (int)_reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7); // kiểu level
            GameSetting.Time_Combo = _reader.GetInt32(8); // thời gian combo
            GameSetting.Bonus3Star = _reader.GetInt32(9); // Bonus nếu đạt 3 sao level hiện tại
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10); // Số coin bonus 3 sao
            GameSetting.NumLevel_Res = _reader.GetInt32(11);
        }
        // The reader is closed before the connection that it reads from.
        _reader.Close();
        ConnectDB._conn.Close();
    }
    /// <summary>
    /// The fish plate is always shown. The lobster plate is shown only once the lobster station's
    /// unlock level has been reached.
    /// </summary>
    public void UsingNofireBoost()
    {
        CheckNofireFish();
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
        {
            CheckNofireLobster();
        }
    }
    /// <summary>
    /// Creates the effect as a child of parent, resets its scale to 1 and places it 6 units above
    /// the parent's local origin, so it moves with the plate.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos=default)
    {
        var effect = Instantiate(prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 6, 0);
    }
    /// <summary>
    /// Shows the fish plate with sprite "2" when Pan_Fish_Up is 1, and "2b" otherwise. It tweens
    /// the plate over 0.5 s to a target that differs per branch. The effect and the upgrade sound
    /// start only when the tween completes.
    /// </summary>
    public void CheckNofireFish()
    {
        imgNofireFish.gameObject.SetActive(true);
        if (GameSetting.Pan_Fish_Up == 1)
        {
            imgNofireFish.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-4.8f, 16.9f, 0), 0.5f).setOnComplete(() => 
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireFish.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2b");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-8.8f, 14.3f, 0), 0.5f).setOnComplete(() => 
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }
    /// <summary>
    /// Same flow as CheckNofireFish, but it uses Pan_Lobster_Up and its own target positions.
    /// </summary>
    public void CheckNofireLobster()
    {
        imgNofireLobster.gameObject.SetActive(true);
        if (GameSetting.Pan_Lobster_Up == 1)
        {
            imgNofireLobster.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(6f, 16.5f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireLobster.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "2b");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(8.3f, 14.2f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }
    /// <summary>
    /// Together with Step2 and each unlock method, this sets the reveal order: food and the first
    /// effect appear at 0 s, the item at 0.2 s (playing its UIEffectItem effect), the second effect
    /// at 0.4 s, and the next stage or cleanup runs at 1 s.
    /// </summary>
    private IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().PlayEffect();
    }
    private IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }

    #region ITEM
    //***Item***
    //*Fish 1
    private void ItemFish1_1()
    {
        // The first stage of a two-slot unlock covers slot 0. The 1 s Invoke then reveals slot 1.
        // Invoke finds the method by its string name, so renaming ItemFish1_2 would silently stop
        // the chain.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstFood[0].SetActive(true);
        LstEffect1[0].SetActive(true);
        StartCoroutine(Step1(LstObjItem[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        Invoke("ItemFish1_2", 1f);
    }
    private void ItemFish1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        // This clears slot 0's effects before slot 1 starts, so only one pair of effects is
        // visible at a time.
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);
        LstFood[1].SetActive(true);
        LstEffect1[1].SetActive(true);
        StartCoroutine(Step1(LstObjItem[1]));
        StartCoroutine(Step2(LstEffect2[1]));
        Invoke("StopEffectFish1", 1f);
    }
    private void StopEffectFish1()
    {
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
    }
    public void OpenVegie()
    {
        // This is a single-stage unlock: it clears lock 0, reveals slot 2 and hides its effects
        // after 1 s.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[0].SetActive(false);
        LstFood[2].SetActive(true);
        LstEffect1[2].SetActive(true);
        StartCoroutine(Step1(LstObjItem[2]));
        StartCoroutine(Step2(LstEffect2[2]));
        Invoke("StopEffectVegie", 1f);
    }
    private void StopEffectVegie()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }
    public void OpenFishSauce()
    {
        // This pairs lock 1 with slot 3.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[1].SetActive(false);
        LstFood[3].SetActive(true);
        LstEffect1[3].SetActive(true);
        StartCoroutine(Step1(LstObjItem[3]));
        StartCoroutine(Step2(LstEffect2[3]));
        Invoke("StopEffectFishSauce", 1f);
    }
    private void StopEffectFishSauce()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }
    public void OpenLemon()
    {
        // This pairs lock 4 with slot 6.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[4].SetActive(false);
        LstFood[6].SetActive(true);
        LstEffect1[6].SetActive(true);
        StartCoroutine(Step1(LstObjItem[6]));
        StartCoroutine(Step2(LstEffect2[6]));
        Invoke("StopEffectLemon", 1f);
    }
    private void StopEffectLemon()
    {
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
    }
    public void OpenSalad()
    {
        // This pairs lock 5 with slot 7.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[5].SetActive(false);
        LstFood[7].SetActive(true);
        LstEffect1[7].SetActive(true);
        StartCoroutine(Step1(LstObjItem[7]));
        StartCoroutine(Step2(LstEffect2[7]));
        Invoke("StopEffectSalad", 1f);
    }
    private void StopEffectSalad()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }
    public void OpenCheese()
    {
        // This pairs lock 7 with slot 8. Its cleanup also moves the tutorial on.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[7].SetActive(false);
        LstFood[8].SetActive(true);
        LstEffect1[8].SetActive(true);
        StartCoroutine(Step1(LstObjItem[8]));
        StartCoroutine(Step2(LstEffect2[8]));
        Invoke("StopEffectCheese", 1f);
    }
    private void StopEffectCheese()
    {
        LstEffect1[8].SetActive(false);
        LstEffect2[8].SetActive(false);
        // The tutorial moves to step 13 only if a tutorial instance exists. OnEnable resumes at
        // this same step when Tutorial_3_5 is missing.
        if (TutorialHC.Instance != null)
            tutorial.SetStep(13);
    }

    //*Lobster 1
    private void ItemLobster1_1()
    {
        // Lobster unlocks clear two locks across two stages: lock 2 with slot 4 here, then lock 3
        // with slot 5 in ItemLobster1_2.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstLock[2].SetActive(false);
        LstFood[4].SetActive(true);
        LstEffect1[4].SetActive(true);
        StartCoroutine(Step1(LstObjItem[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("ItemLobster1_2", 1f);
    }
    private void ItemLobster1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);
        LstLock[3].SetActive(false);
        LstFood[5].SetActive(true);
        LstEffect1[5].SetActive(true);
        StartCoroutine(Step1(LstObjItem[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("StopEffectLobster1", 1f);
    }
    private void StopEffectLobster1()
    {
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
    }
    private void ItemSoup_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        // The soup unlock clears lock 6 and reveals slots 10 and 11 over two stages.
        LstLock[6].SetActive(false);
        LstFood[10].SetActive(true);
        LstEffect1[10].SetActive(true);
        StartCoroutine(Step1(LstObjItem[10]));
        StartCoroutine(Step2(LstEffect2[10]));
        Invoke("ItemSoup_2",1f);
    }
    private void ItemSoup_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)Sound.UNLOCK]);
        LstEffect1[10].SetActive(false);
        LstEffect2[10].SetActive(false);
        LstFood[11].SetActive(true);
        LstEffect1[11].SetActive(true);
        StartCoroutine(Step1(LstObjItem[11]));
        StartCoroutine(Step2(LstEffect2[11]));
        Invoke("StopEffectSoup", 1f);
    }
    private void StopEffectSoup()
    {
        LstEffect1[11].SetActive(false);
        LstEffect2[11].SetActive(false);
        // The soup cleanup moves the tutorial to step 14, which matches the Tutorial_3_6 resume in
        // OnEnable.
        if (TutorialHC.Instance != null)
            tutorial.SetStep(14);
    }
    /// <summary>
    /// Each check runs on its own, so if several thresholds are passed at once, several Invoke
    /// chains start in the same frame and overlap. Each key is recorded as soon as its animation
    /// starts, not when it ends.
    /// </summary>
    public void OpenFood()
    {
        // For example, with UnlockFish2 = 3, Num_Levels = 3 and no "SNewItem2" key, OpenVegie
        // plays and the key is recorded. On later enables, OnEnable shows the station without
        // animation.
        if(GameSetting.UnlockFish1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem1") != true)
        {
            ItemFish1_1();
            UserDataUtils.SetString("SNewItem1", "OK");
        }
        if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem2") != true)
        {
            OpenVegie();
            UserDataUtils.SetString("SNewItem2", "OK");
        }
        if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem3") != true)
        {
            OpenFishSauce();
            UserDataUtils.SetString("SNewItem3", "OK");
        }
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem4") != true)
        {
            ItemLobster1_1();
            UserDataUtils.SetString("SNewItem4", "OK");
        }
        if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem5") != true)
        {
            OpenLemon();
            UserDataUtils.SetString("SNewItem5", "OK");
        }
        if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem6") != true)
        {
            OpenSalad();
            UserDataUtils.SetString("SNewItem6", "OK");
        }
        if(GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem7") != true)
        {
            OpenCheese();
            UserDataUtils.SetString("SNewItem7", "OK");
        }
        if(GameSetting.UnlockSoup <= GameSetting.Num_Levels && PlayerPrefs.HasKey("SNewItem9") != true)
        {
            ItemSoup_1();
            UserDataUtils.SetString("SNewItem9", "OK");
        }
        // This runs right after the unlock chains are started, so the round begins while those
        // animations are still playing.
        SetTutorial();
    }

    private string path = "";
    #endregion

    /// <summary>
    /// These are filled only when the static cache is empty. Later enables read from
    /// GameSetting.LstBGSeafood instead.
    /// </summary>
    Sprite sprBg0;
    Sprite sprBg1;
    private void OnEnable()
    {
        // Instance is set first so that other objects see this screen during the rest of OnEnable.
        Instance = this;
        MyFirebaseTracking.LevelStart(new Dictionary<string, object>());
        // The two backgrounds are loaded from the bundle once and cached in a static list, so
        // later enables skip the bundle lookup. The iPad or regular variant is chosen only on that
        // first load; after that the cached pair is reused whatever isSceneIPAD says.
        if(GameSetting.LstBGSeafood ==null)
        {
            GameSetting.LstBGSeafood = new List<Sprite>();
            if (GameSetting.isSceneIPAD)
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafoodipad_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafoodipad_bg1");
            }
            else
            {
                sprBg0 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafood_bg0");
                sprBg1 = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "seafood_bg1");
            }
            GameSetting.LstBGSeafood.Add(sprBg0);
            GameSetting.LstBGSeafood.Add(sprBg1);
            LstBg[0].sprite = sprBg0;
            LstBg[1].sprite = sprBg1;
        }
        else
        {
            LstBg[0].sprite = GameSetting.LstBGSeafood[0];
            LstBg[1].sprite = GameSetting.LstBGSeafood[1];
        }
        if (AudioManage.instance != null)
        {
            AudioManage.instance.Music.clip = AudioManage.instance.LstSounds[(int)Sound.MUSIC_SINGLE];
            AudioManage.instance.Music.Play();
        }
        // This clears the win, lose, timer and customer flags so that state from the previous
        // round does not carry over.
        bool temp = false;
        GameSetting.isGamewin = temp;
        GameSetting.isGameLose = temp;
        GameSetting.isNeedTimer = temp;
        GameSetting.isNeedCus = temp;

        // The inner GetInt is only a fallback: when no float value is found, a value saved as an
        // int under the same name is used. With neither, the result is 0.
        Common.TimeCookFish = PlayerPrefs.GetFloat("TimeCookFish", PlayerPrefs.GetInt("TimeCookFish", 0));
        Common.TimeCookLobster = PlayerPrefs.GetFloat("TimeCookLobster", PlayerPrefs.GetInt("TimeCookLobster", 0));
        Common.TimeCookCoca = PlayerPrefs.GetFloat("TimeCookCoca", PlayerPrefs.GetInt("TimeCookCoca", 0));
        Common.TimeCookSoup = PlayerPrefs.GetFloat("TimeCookSoup", PlayerPrefs.GetInt("TimeCookSoup", 0));

        // These blocks match OpenFood's conditions but skip the animation. They need both the
        // reached unlock level and the stored key, so a station that was reached but never
        // animated stays hidden until OpenFood runs.
        if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem1"))
            {
                LstObjItem[0].SetActive(true);
                LstObjItem[1].SetActive(true);
                LstFood[0].SetActive(true);
                LstFood[1].SetActive(true);
            }
        }
        if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem2"))
            {
                LstLock[0].SetActive(false);
                LstObjItem[2].SetActive(true);
                LstFood[2].SetActive(true);
            }
        }
        if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem3"))
            {
                LstLock[1].SetActive(false);
                LstObjItem[3].SetActive(true);
                LstFood[3].SetActive(true);
            }
        }
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem4"))
            {
                LstLock[2].SetActive(false);
                LstLock[3].SetActive(false);
                LstObjItem[4].SetActive(true);
                LstObjItem[5].SetActive(true);
                LstFood[4].SetActive(true);
                LstFood[5].SetActive(true);
            }
        }
        if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem5"))
            {
                LstLock[4].SetActive(false);
                LstObjItem[6].SetActive(true);
                LstFood[6].SetActive(true);
            }
        }
        if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem6"))
            {
                LstLock[5].SetActive(false);
                LstObjItem[7].SetActive(true);
                LstFood[7].SetActive(true);
            }
        }
        if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem7"))
            {
                LstLock[7].SetActive(false);
                LstObjItem[8].SetActive(true);
                LstFood[8].SetActive(true);
                // If the cheese station is unlocked but Tutorial_3_5 is not stored, the tutorial
                // is shown again at step 13.
                if (!PlayerPrefs.HasKey("Tutorial_3_5"))
                {
                    tutorial.gameObject.SetActive(true);
                    if (PlayerPrefs.HasKey("SNewItem7"))
                    {
                        tutorial.SetStep(13);
                    }
                }
            }
        }
        if (GameSetting.UnlockSoup <= GameSetting.Num_Levels)
        {
            if (PlayerPrefs.HasKey("SNewItem9"))
            {
                LstLock[6].SetActive(false);
                LstObjItem[10].SetActive(true);
                LstObjItem[11].SetActive(true);
                LstFood[10].SetActive(true);
                LstFood[11].SetActive(true);
                // In the same way, the soup tutorial resumes at step 14 until Tutorial_3_6 is
                // stored.
                if (!PlayerPrefs.HasKey("Tutorial_3_6"))
                {
                    tutorial.gameObject.SetActive(true);
                    if (PlayerPrefs.HasKey("SNewItem9"))
                    {
                        tutorial.SetStep(14);
                    }
                }
            }
        }
    }

    /// <summary>
    /// This switches on by the level count. For levels 1 to 4, 7 and 8, it shows the tutorial and
    /// spawns a customer when that level's tutorial key is missing. Levels 5 and 6 only show the
    /// tutorial, because their steps are set by the cheese and soup paths. Other levels show no
    /// tutorial.
    /// </summary>
    private void SetTutorial()
    {
        GameSetting.OnUseBoostLevelscreen();
        switch (GameSetting.Num_Levels)
        {
            case 1:
                if (!PlayerPrefs.HasKey("Tutorial_3_1"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                    break;
            case 3:
                if (!PlayerPrefs.HasKey("Tutorial_3_3"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 7:
                if (!PlayerPrefs.HasKey("Tutorial_3_7"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 2:
                if (!PlayerPrefs.HasKey("Tutorial_3_2"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 4:
                if (!PlayerPrefs.HasKey("Tutorial_3_4"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 8:
                if (!PlayerPrefs.HasKey("Tutorial_3_8"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 5:
                if (!PlayerPrefs.HasKey("Tutorial_3_5"))
                {
                    tutorial.gameObject.SetActive(true);
                }
                break;
            case 6:
                if (!PlayerPrefs.HasKey("Tutorial_3_6"))
                {
                    tutorial.gameObject.SetActive(true);
                }
                break;
        }
        // The No-Fire plates are shown only when no tutorial instance exists and the boost flag is
        // set.
        if (TutorialHC.Instance == null && GameSetting.isNofire)
        {
            UsingNofireBoost();
        }
            // This starts the round: it sets the start flag, starts the timer and removes the
            // click blocker. It then lays out the upgrade-dependent objects.
            GameSetting.isStartGame = true;
        Singleton<GameManage>.Instance.CountTime();
        Singleton<GameManage>.Instance.LockClick.SetActive(false);
        ShowSoup();
        ShowCoca();
    }
    /// <summary>
    /// This activates the first Machine_Soda_Up entries: a value of 2 shows LstCoca[0] and
    /// LstCoca[1]. A value larger than the array length throws IndexOutOfRangeException.
    /// </summary>
    private void ShowCoca()
    {
        for(int i= 0; i < GameSetting.Machine_Soda_Up; i++)
        {
            LstCoca[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// This places the first Pan_Soup_Up entries of LstCoke. Level 3 reuses level 1's position for
    /// entry 0. A value of 0 or above 3 leaves every position unchanged.
    /// </summary>
    private void ShowSoup()
    {
        switch (GameSetting.Pan_Soup_Up)
        {
            case 1:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                break;
            case 2:
                LstCoke[0].anchoredPosition = new Vector2(-69f, -16.2f);
                LstCoke[1].anchoredPosition = new Vector2(-156.6f, -27.1f);
                break;
            case 3:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                LstCoke[1].anchoredPosition = new Vector2(-176.1f, -31.6f);
                LstCoke[2].anchoredPosition = new Vector2(-40.8f, -15.9f);
                break;
        }
    }
}
