/*
 * Runs a countdown for one cooking or drink station and drives its icons from that countdown.
 * OnEnable reads TypeFoodClock, the upgrade levels in GameSetting and the LstCoffee slot flags,
 * then picks the cook and burn durations and the starting sprites. Update fills the radial clock
 * in three phases: cooking up to TimeCook, a ready window of TimeBurnt seconds, then burning.
 * Drinks and soups mark their slots as filled when cooking ends and hide the clock at once.
 * Grilled and pan items stay out through the ready window and burn if nobody collects them.
 * TypeFoodClock and LstCoffee must be set before the object is enabled, because OnEnable reads
 * them straight away.
 */
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each time the object is activated, the timer starts again from zero. Other code reads
/// isComplete, isDone and isNull to learn the state of the food on this station.
/// </summary>
public class ClockManage : MonoBehaviour
{
    /// <summary>
    /// Length of the cooking phase in seconds. OnEnable overwrites it for each food type and halves
    /// it in no-timer mode, and OnUsingBoostCookfast can shorten it.
    /// </summary>
    [HideInInspector]
    public float TimeCook = 10f;
    /// <summary>
    /// Length of the ready window in seconds, counted after TimeCook, before the food burns. Only
    /// the grill and pan types set it in OnEnable; the other types keep whatever value it already
    /// has.
    /// </summary>
    [HideInInspector]
    public float TimeBurnt = 8;
    /// <summary>
    /// Read only when a BBQ item burns, to pick between two tutorial steps.
    /// </summary>
    public int IDClock;
    public ClockEffect _clockEffect;
    public GameObject Fire;
    public Image ImgProduct;
    [SerializeField]
    private Image ImgClockFull, ImgClockEmpty, ImgClock;
    /// <summary>
    /// Per-slot cup or bowl objects for drink and soup stations. Only the first N entries are used,
    /// where N is the upgrade count for that station type; the rest are hidden.
    /// </summary>
    public GameObject[] FriedFood;
    public GameObject[] Soup_Obj;
    public GameObject[] ObjEffect;
    /// <summary>
    /// Seconds since the clock was enabled. It keeps growing through the cook and ready phases, so
    /// the burn test compares it against TimeCook + TimeBurnt.
    /// </summary>
    [HideInInspector]
    public float time = 0;
    /// <summary>
    /// Set on the first frame of the ready window so that the completion switch runs just once. It
    /// also blocks the cook-fast boost once the food is ready.
    /// </summary>
    [HideInInspector]
    public bool isComplete;

    /// <summary>
    /// One flag per FriedFood slot: 0 means the slot is empty, and completion sets every empty slot
    /// in range to 1. OnEnable and the slot methods index it up to the upgrade count.
    /// </summary>
    [HideInInspector]
    public List<int> LstCoffee = new List<int>();

    [HideInInspector]
    public ClockType TypeFoodClock;

    /// <summary>
    /// Set to true only by OnCooked when the food burns, and cleared by GetFood.
    /// </summary>
    public bool isDone = false;
    public bool isNull;
    public bool isOpenClock;
    /// <summary>
    /// Resets the per-cook state first, then picks durations and sprites for the food type. For
    /// example, a BURGER takes its times from Common.TimeCookBurger and Common.TimeBurntBurger,
    /// shows the raw burger sprite and turns on the cooking smoke.
    /// </summary>
    private void OnEnable()
    {
        isOpenClock = true;
        if (Fire != null)
        {
            Fire.SetActive(false);
        }
        isComplete = false;
        time = 0;
        isNull = true;
        // Each case sets TimeCook. Only the items that can burn also set TimeBurnt and turn on
        // cookSmoke.
        switch (TypeFoodClock)
        {
            case ClockType.BURGER:
                _clockEffect.OnPlayEffect1();
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookBurger;
                TimeBurnt = Common.TimeBurntBurger;
                ImgProduct.sprite = ManageSprite.LstSprBurger[0];
                cookSmoke.SetActive(true);
                burnSmoke.SetActive(false);
                break;
            case ClockType.HOTDOG:
                _clockEffect.OnPlayEffect1();
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookHotdog;
                TimeBurnt = Common.TimeBurntHotdog;
                ImgProduct.sprite = ManageSprite.LstSprHotdog[0];
                cookSmoke.SetActive(true);
                burnSmoke.SetActive(false);
                break;
            // For SODA the behaviour depends on the restaurant. Restaurant 2 runs the cola machine
            // with its animation and cup slots, restaurant 3 uses cup sprites from the seafood
            // bundle, and any other restaurant only sets TimeCook.
            case ClockType.SODA:
                if (ImgProduct != null)
                {
                    ImgProduct.gameObject.SetActive(true);
                }
                // While the "Tutorial_2_2" key is missing on level 2 of restaurant 1, the drink
                // finishes after half a second.
                if(GameSetting.Num_Levels == 2 && !PlayerPrefs.HasKey("Tutorial_2_2") && GameSetting.IDRestaurant == 1)
                {
                    TimeCook = 0.5f;
                } else
                {
                    TimeCook = Common.TimeCookCoffee;
                }
                // The machine animation is moved to a set position for coffee machine upgrade
                // levels 2 and 3; at other levels its position is left as it is.
                if(GameSetting.IDRestaurant == 2)
                {
                    if (_itemBeer != null && GameSetting.Machine_Coffee_Up == 2)
                    {
                        _itemBeer.transform.localPosition = new Vector3(-15f, -46.5f, 0);
                    }
                    else if (_itemBeer != null && GameSetting.Machine_Coffee_Up == 3)
                    {
                        _itemBeer.transform.localPosition = new Vector3(4.5f, -46.5f, 0);
                    }
                    if(_itemBeer != null)
                    {
                        _itemBeer.PlayColaEffect();
                    }
                    GamePlay.Instance.ListProductObj[1].PlayEffectCoffee(true);
                    if (ImgProduct != null)
                    {
                        ImgProduct.sprite = ManageSprite.LstSprCoffee[0];
                    }

                    // Redraws the cup slots from LstCoffee, so cups filled before this cook still
                    // show as full.
                    SetCola();
                } else if (GameSetting.IDRestaurant == 3) // 3 = seafood
                {
                    TimeCook = Common.TimeCookCoca;
                    ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_null_" + GameSetting.Coca_Up);
                    // Cola
                    for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                    {
                        // Within the Machine_Soda_Up slots, a filled cup shows the full-cup sprite
                        // for the current Coca_Up level and an empty one is hidden.
                        if (LstCoffee[i] == 0)
                        {
                            FriedFood[i].gameObject.SetActive(false);
                        }
                        else
                        {
                            FriedFood[i].gameObject.SetActive(true);
                            FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                        }
                    }
                    // Slots past the current upgrade count are hidden so that unpurchased cups
                    // never show.
                    for (int i = GameSetting.Machine_Soda_Up; i < FriedFood.Length; i++)
                    {
                        FriedFood[i].SetActive(false);
                    }
                }
                break;
            // FIRES sets no TimeBurnt and shows the same machine sprite that completion later sets
            // again.
            case ClockType.FIRES:
                TimeCook = Common.TimeCookPotato;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "potato_machine0_" + GameSetting.Machine_Fried_Up);
                break;
            case ClockType.PAN_FISH:
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookFish;
                TimeBurnt = Common.TimeBurntFish;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_1");
                cookSmoke.SetActive(true);
                break;
            case ClockType.PAN_LOBSTER:
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookLobster;
                TimeBurnt = Common.TimeBurntLobster;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_1");
                cookSmoke.SetActive(true);
                break;
            // Soup pots leave ImgProduct alone and show only the bowls that are already filled.
            case ClockType.PANSOUP:
                TimeCook = Common.TimeCookSoup;
                for (int i = 0; i < GameSetting.Pan_Soup_Up; i++)
                {
                    if (LstCoffee[i] == 0)
                    {
                        FriedFood[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        FriedFood[i].gameObject.SetActive(true);
                        FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                    }
                }
                for (int i = GameSetting.Pan_Soup_Up; i < FriedFood.Length; i++)
                {
                    FriedFood[i].SetActive(false);
                }
                break;
            case ClockType.PANBITTET:
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookBittet;
                TimeBurnt = Common.TimeBurntBittet;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet1");
                cookSmoke.SetActive(true);
                break;
            case ClockType.PANDUIGA:
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookDuiga;
                TimeBurnt = Common.TimeBurntDuiga;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga1");
                cookSmoke.SetActive(true);
                break;
            // Unlike the soup cases, slots within Machine_Votka_Up are not shown or hidden here.
            // Only their sprite is switched between the empty and full cup.
            case ClockType.SHPANVOTKA:
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.TimeCookVotka;
                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_null_" + GameSetting.Votka_Up);
                for (int i = 0; i < GameSetting.Machine_Votka_Up; i++)
                {
                    if (LstCoffee[i] == 0)
                    {
                        FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_null_" + GameSetting.Votka_Up);
                    }
                    else
                    {
                        FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                    }
                }
                for (int i = GameSetting.Machine_Votka_Up; i < FriedFood.Length; i++)
                {
                    FriedFood[i].SetActive(false);
                }
                break;
            case ClockType.SHPANSOUP:
                TimeCook = Common.TimeCookSoupSH;
                for (int i = 0; i < GameSetting.Pot_Soup_Up; i++)
                {
                    if (LstCoffee[i] == 0)
                    {
                        FriedFood[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        FriedFood[i].gameObject.SetActive(true);
                        FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shtosoup");
                    }
                }
                for (int i = GameSetting.Pot_Soup_Up; i < FriedFood.Length; i++)
                {
                    FriedFood[i].SetActive(false);
                }
                break;
            case ClockType.BBQMEAT:
                _clockEffect.OnPlayEffect1();
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.BBQTimeCookMeat;
                TimeBurnt = Common.BBQTimeBurntMeat;
                ImgProduct.sprite = ManageSprite.LstSprBBQMeat[0];
                cookSmoke.SetActive(true);
                break;
            case ClockType.BBQSHIRMP:
                _clockEffect.OnPlayEffect1();
                ImgProduct.gameObject.SetActive(true);
                TimeCook = Common.BBQTimeCookShirmp;
                TimeBurnt = Common.BBQTimeBurntShirmp;
                ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[0];
                cookSmoke.SetActive(true);
                break;
            case ClockType.BBQSOUP:
                TimeCook = Common.BBQTimeCookSoup;
                for (int i = 0; i < GameSetting.BBQPotSoup_Up; i++)
                {
                    if (LstCoffee[i] == 0)
                    {
                        FriedFood[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        FriedFood[i].gameObject.SetActive(true);
                        FriedFood[i].GetComponent<Image>().sprite = ManageSprite.BBQSprSoup;
                    }
                }
                for (int i = GameSetting.BBQPotSoup_Up; i < FriedFood.Length; i++)
                {
                    FriedFood[i].SetActive(false);
                }
                break;
            // When the "Tutorial_1_2" key is missing on level 2 of restaurant 1, the beer is ready
            // after half a second.
            case ClockType.BBQBEER:
                if (GameSetting.IDRestaurant == 1 && GameSetting.Num_Levels == 2 && !PlayerPrefs.HasKey("Tutorial_1_2"))
                {
                    TimeCook = 0.5f;
                } else
                {
                    TimeCook = Common.BBQTimeCookBeer;
                }
                // Setting timeScale to 1 makes the Spine animation on the machine run. The same is
                // done for each empty glass slot below, and filled glasses are left untouched.
                _itemBeer.GetComponent<SkeletonGraphic>().timeScale = 1f;
                _itemBeer.PlayBeerEffect();
                for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++)
                {
                    if (LstCoffee[i] == 0)
                    {
                        FriedFood[i].GetComponent<SkeletonGraphic>().timeScale = 1f;
                        FriedFood[i].GetComponent<ItemSpine>().PlayBeerEffect();
                    }
                }
                for (int i = GameSetting.BBQMachineBeer_Up; i < FriedFood.Length; i++)
                {
                    FriedFood[i].SetActive(false);
                }
                break;
        }
        // Clock art set 1 is used for normal play and set 3 for no-timer mode.
        if (!GameSetting.isNoTimer)
        {
            ImgClock.sprite = Resources.Load<Sprite>("Clock/Clock1");
            ImgClockEmpty.sprite = Resources.Load<Sprite>("Clock/bgClock1");
            ImgClockFull.sprite = Resources.Load<Sprite>("Clock/clock1_full");
        }
        else
        {
            ImgClock.sprite = Resources.Load<Sprite>("Clock/Clock3");
            ImgClockEmpty.sprite = Resources.Load<Sprite>("Clock/bgClock3");
            ImgClockFull.sprite = Resources.Load<Sprite>("Clock/clock3_full");
        }
        // The bar starts empty. Update fills it by deltaTime / TimeCook each frame, so it is full
        // when the cooking phase ends.
        ImgClockFull.fillAmount = 0;
        // This runs after the switch, so it halves every type's cook time, including the tutorial
        // shortcut (0.5 becomes 0.25). TimeBurnt is not changed.
        if (GameSetting.isNoTimer)
        {
            TimeCook /= 2;
        }
    }

    /// <summary>
    /// Completes the cola machine at once, as Update's SODA branch does for restaurant 2. It fills
    /// every empty cup within Machine_Coffee_Up and stops the machine and product effects. Unlike
    /// Update, it plays no sound, leaves the clock art alone and keeps the object active.
    /// </summary>
    public void InitColaTus2()
    {
        isComplete = true;
        for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++)
        {
            if (LstCoffee[i] == 0)
            {
                LstCoffee[i] = 1;
                FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[1];
                FriedFood[i].transform.GetChild(0).gameObject.SetActive(true);
                FriedFood[i].GetComponent<UIEffectItem>().OnPlayEffectCola();
            }
        }
        if (ImgProduct != null)
        {
            ImgProduct.sprite = ManageSprite.LstSprCoffee[1];
        }
        if (_itemBeer != null)
        {
            _itemBeer.StopColaEffect();
        }
        GamePlay.Instance.ListProductObj[1].PlayEffectCoffee(false);

    }

    /// <summary>
    /// Completes the BBQ beer machine at once. It sets the beer sprite on each empty slot's own
    /// Image, whereas Update's BBQBEER branch sets it on the slot's first child. The object stays
    /// active.
    /// </summary>
    public void InitColaTus2BBQ()
    {
        isComplete = true;
        for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++)
        {
            if (LstCoffee[i] == 0)
            {
                LstCoffee[i] = 1;
                FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprBBQBeer[1];
                FriedFood[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        if (ImgProduct != null)
        {
            ImgProduct.sprite = ManageSprite.LstSprCoffee[1];
        }
        if (_itemBeer != null)
        {
            _itemBeer.StopBeerEffect();
        }
    }

    /// <summary>
    /// Display only, LstCoffee is not changed. Every slot within Machine_Coffee_Up is shown, with
    /// the empty or full coffee sprite, and its first child is visible only when the cup is filled.
    /// </summary>
    public void SetCola()
    {
        for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++)
        {
            if (LstCoffee[i] == 0)
            {
                FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[0];
                FriedFood[i].SetActive(true);
                FriedFood[i].transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[1];
                FriedFood[i].SetActive(true);
                FriedFood[i].transform.GetChild(0).gameObject.SetActive(true);
            }
        }
        for (int i = GameSetting.Machine_Coffee_Up; i < FriedFood.Length; i++)
        {
            FriedFood[i].SetActive(false);
        }
    }

    /// <summary>
    /// Hides only the slots beyond BBQMachineBeer_Up. Slots within range keep their current state.
    /// </summary>
    public void SetBeer()
    {
        for (int i = GameSetting.BBQMachineBeer_Up; i < FriedFood.Length; i++)
        {
            FriedFood[i].SetActive(false);
        }
    }

    /// <summary>
    /// Used by a boost on grill and pan items. Moving time up to TimeCook makes the next Update
    /// enter the ready window, and the bar is reset so it measures the burn countdown from empty.
    /// Drink, soup and fries clocks ignore the call.
    /// </summary>
    public void ResetUsingBoost()
    {
        switch (TypeFoodClock)
        {
            case ClockType.BURGER:
            case ClockType.HOTDOG:
            case ClockType.PAN_FISH:
            case ClockType.PAN_LOBSTER:
            case ClockType.PANBITTET:
            case ClockType.PANDUIGA:
            case ClockType.BBQMEAT:
            case ClockType.BBQSHIRMP:
                this.time = TimeCook;
                ImgClockFull.fillAmount = 0;
                break;
        }
    }

    /// <summary>
    /// Called when the food is collected. Hiding the object triggers OnDisable, which stops the
    /// effects and clears the burn-warning flag, and the next OnEnable restarts the timer.
    /// </summary>
    public void GetFood()
    {
        ImgProduct.gameObject.SetActive(false);
        isComplete = false;
        isNull = false;
        isDone = false;
        isOpenClock = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Only BURGER and HOTDOG switch burnSmoke off on enable and on when burning. The other burning
    /// types just turn off cookSmoke.
    /// </summary>
    public GameObject cookSmoke, burnSmoke;

    /// <summary>
    /// The clock stands still while the game has not started, is paused, or GameSetting.isNeedTimer
    /// is set. In all other frames it moves through the cook, ready and burn phases by comparing
    /// time with TimeCook and TimeBurnt.
    /// </summary>
    void Update()
    {
        if (!GameSetting.isStartGame || GameSetting.isOnPause || GameSetting.isNeedTimer)
        {
            return;
        }
        // Cooking phase. The fill grows by deltaTime / TimeCook, so with TimeCook 4 and frames of
        // 0.02 s it gains 0.005 per frame and is full after about 200 frames.
        if (time < TimeCook)
        {
            time += Time.deltaTime;
            ImgClockFull.fillAmount += 1f / TimeCook * Time.deltaTime;
        }
        else
        {

            // The ready window covers time from TimeCook up to TimeCook + TimeBurnt. With the
            // default 10 and 8 that is the span from 10 s to 18 s.
            if ((time >= TimeCook) && (time < TimeCook + TimeBurnt)) // chín
            {
                // The completion work runs on the first frame of the window; setting isComplete
                // stops it running again.
                if (!isComplete)
                {
                    switch (TypeFoodClock)
                    {
                        case ClockType.BURGER:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = ManageSprite.LstSprBurger[1];
                            isComplete = true;
                            break;
                        case ClockType.HOTDOG:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = ManageSprite.LstSprHotdog[1];
                            // On tutorial levels 3 and 12 the hot dog moves the tutorial on and
                            // hides the clock as soon as it is ready.
                            isComplete = true;
                            {
                                if (TutorialHC.Instance != null)
                                {
                                    if (GameSetting.Num_Levels == 3 || GameSetting.Num_Levels == 12)
                                    {
                                        TutorialHC.Instance.SetStep(28);
                                        gameObject.SetActive(false);
                                    }
                                }
                            }
                            break;
                        // Drinks fill every empty cup in range and then hide the clock, so they
                        // never reach the burn phase.
                        case ClockType.SODA:
                            AudioManage.instance.PlayDrinkFinish();

                            if (GameSetting.IDRestaurant == 2)
                            {
                                for (int i = 0; i < GameSetting.Machine_Coffee_Up; i++)
                                {
                                    if (LstCoffee[i] == 0)
                                    {
                                        LstCoffee[i] = 1;
                                        FriedFood[i].GetComponent<Image>().sprite = ManageSprite.LstSprCoffee[1];
                                        FriedFood[i].transform.GetChild(0).gameObject.SetActive(true);
                                        FriedFood[i].GetComponent<UIEffectItem>().OnPlayEffectCola();
                                    }
                                }
                                if (ImgProduct != null)
                                {
                                    ImgProduct.sprite = ManageSprite.LstSprCoffee[1];
                                }
                                if(_itemBeer != null)
                                {
                                    _itemBeer.StopColaEffect();
                                }
                                GamePlay.Instance.ListProductObj[1].PlayEffectCoffee(false);
                            }
                            else if (GameSetting.IDRestaurant == 3) // seafood
                            {
                                for (int i = 0; i < GameSetting.Machine_Soda_Up; i++)
                                {
                                    if (LstCoffee[i] == 0)
                                    {
                                        LstCoffee[i] = 1;
                                        FriedFood[i].gameObject.SetActive(true);
                                        FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                                    }
                                }
                                ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);

                            }
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                        // Fries play the potato effect on ListProductObj[6] at the fried-machine
                        // upgrade level and then hide the clock. Level 21 also moves the tutorial
                        // on.
                        case ClockType.FIRES:
                            AudioManage.instance.PlayFryEnd();
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleBurger, "potato_machine0_" + GameSetting.Machine_Fried_Up);
                            GamePlay.Instance.ListProductObj[6].PlayEffectPotato(GameSetting.Machine_Fried_Up);
                            isComplete = true;
                            if (TutorialHC.Instance != null)
                            {
                                if (GameSetting.Num_Levels == 21)
                                {
                                    TutorialHC.Instance.SetStep(61);
                                }
                            }
                            gameObject.SetActive(false);
                            break;
                        case ClockType.PANSOUP:
                            for (int i = 0; i < GameSetting.Pan_Soup_Up; i++)
                            {
                                if (LstCoffee[i] == 0)
                                {
                                    LstCoffee[i] = 1;
                                    FriedFood[i].gameObject.SetActive(true);
                                    FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                                }
                            }
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                        case ClockType.PAN_FISH:
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_2");
                            isComplete = true;
                            break;
                        case ClockType.PAN_LOBSTER:
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_2");
                            isComplete = true;
                            break;
                        case ClockType.PANBITTET:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet2");
                            isComplete = true;
                            break;
                        case ClockType.PANDUIGA:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga2");
                            isComplete = true;
                            break;
                        case ClockType.SHPANVOTKA:
                            for (int i = 0; i < GameSetting.Machine_Votka_Up; i++)
                            {
                                if (LstCoffee[i] == 0)
                                {
                                    LstCoffee[i] = 1;
                                    FriedFood[i].gameObject.SetActive(true);
                                    FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                                }
                            }
                            ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                        case ClockType.SHPANSOUP:
                            for (int i = 0; i < GameSetting.Pot_Soup_Up; i++)
                            {
                                if (LstCoffee[i] == 0)
                                {
                                    LstCoffee[i] = 1;
                                    FriedFood[i].gameObject.SetActive(true);
                                    FriedFood[i].GetComponent<Image>().sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shtosoup");
                                }
                            }
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                        case ClockType.BBQMEAT:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = ManageSprite.LstSprBBQMeat[1];
                            isComplete = true;
                            break;
                        case ClockType.BBQSHIRMP:
                            AudioManage.instance.PlayMeatDone();
                            _clockEffect.OnPlayEffect2();
                            ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[1];
                            isComplete = true;
                            break;
                        case ClockType.BBQSOUP:
                            for (int i = 0; i < GameSetting.BBQPotSoup_Up; i++)
                            {
                                if (LstCoffee[i] == 0)
                                {
                                    LstCoffee[i] = 1;
                                    FriedFood[i].gameObject.SetActive(true);
                                    FriedFood[i].GetComponent<Image>().sprite = ManageSprite.BBQSprSoup;
                                }
                            }
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                        // Each empty glass stops its animation and shows the full-beer image on
                        // its first child at native size. For upgrade levels 2 and 3 the image is
                        // moved to a set offset; other levels keep the prefab position.
                        case ClockType.BBQBEER:
                            AudioManage.instance.PlayDrinkFinish();
                            for (int i = 0; i < GameSetting.BBQMachineBeer_Up; i++)
                            {

                                if (LstCoffee[i] == 0)
                                {
                                    LstCoffee[i] = 1;
                                    FriedFood[i].GetComponent<ItemSpine>().StopBeerEffect();
                                    FriedFood[i].transform.GetChild(0).gameObject.SetActive(true);
                                    FriedFood[i].transform.GetChild(0).GetComponent<Image>().sprite = ManageSprite.LstSprBBQBeer[1];
                                    FriedFood[i].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
                                    if(GameSetting.BBQBeer_Up == 2)
                                    {
                                        FriedFood[i].transform.GetChild(0).gameObject.transform.localPosition = new Vector3(6.5f, 58f, 0f);
                                    } else if(GameSetting.BBQBeer_Up == 3)
                                    {
                                        FriedFood[i].transform.GetChild(0).gameObject.transform.localPosition = new Vector3(-2f, 72f, 0f);
                                    }
                                }
                            }
                            _itemBeer.StopBeerEffect();
                            isComplete = true;
                            gameObject.SetActive(false);
                            break;
                    }

                    // These lines run even when a case above has already hidden the object,
                    // because SetActive(false) does not stop the method. Art set 2 and an empty
                    // bar then mark the start of the burn countdown.
                    ImgClock.sprite = Resources.Load<Sprite>("Clock/Clock2");
                    ImgClockEmpty.sprite = Resources.Load<Sprite>("Clock/bgClock2");
                    ImgClockFull.sprite = Resources.Load<Sprite>("Clock/clock2_full");
                    ImgClockFull.fillAmount = 0;
                    // In the isNofire mode the clock hides as soon as the food is ready, so
                    // nothing can burn.
                    if (GameSetting.isNofire)
                    {
                        gameObject.SetActive(false);
                    }
                }

                // While a tutorial object exists, the clock hides in the ready window and moves
                // the tutorial to a step chosen by food type. The burn countdown in the else
                // branch is then never reached, so food does not burn during a tutorial.
                if (TutorialHC.Instance != null)
                {
                    gameObject.SetActive(false);
                    switch (TypeFoodClock)
                    {
                        case ClockType.PANSOUP:
                            {
                                break;
                            }
                        case ClockType.SHPANSOUP:
                            break;
                        case ClockType.SHPANVOTKA:
                            break;
                        // On level 1 of restaurant 2, the step depends on whether GamePlay's
                        // CountCusTus equals 1. Levels 2, 18 and 25 of restaurant 2 go to the
                        // later step, and other levels do not change the step.
                        case ClockType.BURGER:
                            if (GameSetting.Num_Levels == 1 && GameSetting.IDRestaurant == 2)
                            {
                                if (Singleton<GamePlay>.Instance.CountCusTus == 1)
                                {
                                    TutorialHC.Instance.SetStep(19);
                                }
                                else
                                {
                                    TutorialHC.Instance.SetStep(54);
                                }
                            }
                            else if ((GameSetting.Num_Levels == 18 || GameSetting.Num_Levels == 25 || GameSetting.Num_Levels == 2) && GameSetting.IDRestaurant == 2)
                            {
                                TutorialHC.Instance.SetStep(54);
                            }
                            break;
                        case ClockType.PAN_FISH:
                            TutorialHC.Instance.SetStep(4);
                            break;
                        case ClockType.PAN_LOBSTER:
                            TutorialHC.Instance.SetStep(10);
                            break;
                        case ClockType.PANBITTET:
                            TutorialHC.Instance.SetStep(4);
                            break;
                        case ClockType.PANDUIGA:
                            TutorialHC.Instance.SetStep(11);
                            break;
                        // On level 1 the step is set only when GameManage's CountCusTus equals 1.
                        // Every other level goes to the later step.
                        case ClockType.BBQMEAT:
                            if (GameSetting.Num_Levels == 1)
                            {
                                if (Singleton<GameManage>.Instance.CountCusTus == 1)
                                {
                                    TutorialHC.Instance.SetStep(19);
                                }
                            }
                            else
                            {
                                TutorialHC.Instance.SetStep(54);
                            }
                            break;
                        case ClockType.BBQSHIRMP:
                            TutorialHC.Instance.SetStep(28);
                            break;
                    }
                }
                else
                {
                    // Burn countdown in the ready window. The bar fills by deltaTime / TimeBurnt,
                    // and after three quarters of the window (6 s when TimeBurnt is 8) it switches
                    // to the warning art and plays the third effect.
                    time += Time.deltaTime;
                    ImgClockFull.fillAmount += 1f / TimeBurnt * Time.deltaTime; // time burnt
                    // OpenEffectBurn makes the warning fire only once per cook. OnDisable clears
                    // it again, but only when _clockEffect is set.
                    if (!OpenEffectBurn && time - TimeCook >= 3 * (TimeBurnt / 4))
                    {
                        if (_clockEffect != null)
                        {
                            ImgClockFull.sprite = Resources.Load<Sprite>("Clock/clock4_full");
                            _clockEffect.OnPlayEffect3();
                        }
                        OpenEffectBurn = true;
                    }
                }
            }
            else // cháy
            {
                // Reached once time passes TimeCook + TimeBurnt. Burger, hot dog and BBQ items
                // show the tutorial and pause the game while the "TutorialItemBurn" key is
                // missing; this method never sets that key.
                AudioManage.instance.PlayMeatBurn();
                switch (TypeFoodClock)
                {
                    case ClockType.BURGER:
                        ImgProduct.sprite = ManageSprite.LstSprBurger[2];
                        cookSmoke.SetActive(false);
                        burnSmoke.SetActive(true);
                        {
                            if (!PlayerPrefs.HasKey("TutorialItemBurn"))
                            {
                                Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                                TutorialHC.Instance.SetStep(11);
                                GameSetting.OnPauseGame();
                            }
                        }
                        break;
                    case ClockType.HOTDOG:
                        ImgProduct.sprite = ManageSprite.LstSprHotdog[2];
                        cookSmoke.SetActive(false);
                        burnSmoke.SetActive(true);
                        {
                            if (!PlayerPrefs.HasKey("TutorialItemBurn"))
                            {
                                Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                                TutorialHC.Instance.SetStep(18);
                                GameSetting.OnPauseGame();
                            }
                        }
                        break;
                    case ClockType.PAN_FISH:
                        ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sffish_" + GameSetting.Fish_Up + "_3");
                        cookSmoke.SetActive(false);
                        break;
                    case ClockType.PAN_LOBSTER:
                        ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sflobster_" + GameSetting.Lobster_Up + "_3");
                        cookSmoke.SetActive(false);
                        break;
                    case ClockType.PANBITTET:
                        ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet3");
                        cookSmoke.SetActive(false);
                        break;
                    case ClockType.PANDUIGA:
                        ImgProduct.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga3");
                        cookSmoke.SetActive(false);
                        break;
                    case ClockType.BBQMEAT:
                        ImgProduct.sprite = ManageSprite.LstSprBBQMeat[2];
                        cookSmoke.SetActive(false);
                        {
                            if (!PlayerPrefs.HasKey("TutorialItemBurn"))
                            {
                                BBQResources.Instance.tutorial.gameObject.SetActive(true);
                                // IDClock chooses which of the two burn tutorial steps is shown
                                // for this station.
                                if (IDClock == 1)
                                {
                                    TutorialHC.Instance.SetStep(11);
                                }
                                else
                                {
                                    TutorialHC.Instance.SetStep(20);
                                }
                                GameSetting.OnPauseGame();
                            }
                        }
                        break;
                    case ClockType.BBQSHIRMP:
                        ImgProduct.sprite = ManageSprite.LstSprBBQShirmp[2];
                        cookSmoke.SetActive(false);
                        {
                            if (!PlayerPrefs.HasKey("TutorialItemBurn"))
                            {
                                BBQResources.Instance.tutorial.gameObject.SetActive(true);
                                if (IDClock == 1)
                                {
                                    TutorialHC.Instance.SetStep(18);
                                }
                                else
                                {
                                    TutorialHC.Instance.SetStep(21);
                                }
                                GameSetting.OnPauseGame();
                            }
                        }
                        break;
                }
                // OnCooked hides the object, so the burn branch runs only once per enable.
                OnCooked();
            }
        }
    }

    /// <summary>
    /// Marks the food as burnt: isDone becomes true and isComplete false, so other code can tell a
    /// burnt item from a ready one. It also raises the global isItemFire flag.
    /// </summary>
    void OnCooked()
    {
        _clockEffect.StopEffect();
        isDone = true;
        isComplete = false;
        GameSetting.isItemFire = true;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stops any effect still running and clears the burn-warning flag so the next cook can show it
    /// again. Both steps are skipped when _clockEffect is not set.
    /// </summary>
    private void OnDisable()
    {
        if(_clockEffect != null)
        {
            OpenEffectBurn = false;
            _clockEffect.StopEffect();
        }
    }
    /// <summary>
    /// True once the burn-warning art and effect have been shown during the current cook.
    /// </summary>
    private bool OpenEffectBurn;
    /// <summary>
    /// Puts back the set 2 clock art without touching time or the fill.
    /// </summary>
    public void OnRevertClockImg()
    {
        ImgClock.sprite = Resources.Load<Sprite>("Clock/Clock2");
        ImgClockEmpty.sprite = Resources.Load<Sprite>("Clock/bgClock2");
        ImgClockFull.sprite = Resources.Load<Sprite>("Clock/clock2_full");
    }

    /// <summary>
    /// Has effect only before the food is ready. TimeCook is replaced by the boost duration and
    /// time is capped at it. For example, with TimeBoostCook 2 and time 5, time becomes 2 and the
    /// next frame enters the ready window; with time 1 there is 1 s left. The fill is not reset and
    /// carries on at the new rate.
    /// </summary>
    public void OnUsingBoostCookfast()
    {
        if (!isComplete)
        {
            TimeCook = GameSetting.TimeBoostCook;
            this.time = this.time > GameSetting.TimeBoostCook ? GameSetting.TimeBoostCook : this.time;
        }
    }
    
    /// <summary>
    /// Spine item for the machine animation. SODA in restaurant 2 uses its cola effect and BBQBEER
    /// its beer effect; the SODA paths check it for null.
    /// </summary>
    [SerializeField]
    private ItemSpine _itemBeer;
}
