/*
 * Drives the player character in a multi-restaurant serving game. On enable it places the
 * character on a per-restaurant start node, picks walk or run animation names and speed, and sets
 * the static Instance. Movement starts in MoveCharacter, which builds a node path for the current
 * restaurant and steps through it with ActionMove until a per-restaurant target-action check runs.
 * The character carries food in a left and a right hand, tracked by idfoodL/idfoodR and the
 * checkFood flags. ServeCusSeafood hands matching food to a customer, shifts right-hand food into
 * the left hand, and updates tips, likes and counters that SaveServed stores in PlayerPrefs.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using GameSupport;
using Spine.Unity;
using UnityEngine.UI;

public partial class CharacterObject : MonoBehaviour
{
    public SkeletonAnimation ObjSkeleton;
    /// <summary>
    /// Start plays its default "idle" animation from element 0, so this array needs at least one
    /// entry.
    /// </summary>
    public SkeletonDataAsset[] LstSkeletonAsset;
    public RectTransform RtfCharacter;
    public RectTransform ObjBG;
    public Target MoveTarget;

    private bool isLeft;
    private bool isRight;
    private bool isDown;
    private bool isUp;

    /// <summary>
    /// Set true by the tutorial setup in Start and cleared when the last left-hand item is served.
    /// </summary>
    private bool isHandLeft; //Kiem tra tay trai dang cam thuc an
    /// <summary>
    /// While true, serving the left item moves the right-hand food into the left hand instead of
    /// emptying the left hand.
    /// </summary>
    private bool isHandRight; // Kiem tra tay phai dang cam thuc an
    public MeshRenderer ObjMeshRenderer;
    public ControlHandFood _handFood;

    //Kiem tra do an tren tay trai
    public bool checkFood1L;
    /// <summary>
    /// Flags 2 to 4 of the left hand are overwritten with the right-hand flags when right food
    /// shifts left during serving; flag 1 is only cleared by ResetHandLeft.
    /// </summary>
    public bool checkFood2L;
    public bool checkFood3L;
    public bool checkFood4L;

    /// <summary>
    /// Set true whenever ServeCusSeafood serves an item; while it is false, a non-matching product
    /// plays the customer's audio clip at index 6.
    /// </summary>
    public bool isServe;

    //Kiem tra do an tren tay phai
    public bool checkFood1R;
    /// <summary>
    /// ResetHandRight clears all four right-hand flags after every serve that empties the right
    /// hand.
    /// </summary>
    public bool checkFood2R;
    public bool checkFood3R;
    public bool checkFood4R;

    MenuBarAdd _menuBar;

    public GameObject FullHand;

    public GameObject LogClick;
    public GameObject SpeedEffect;

    /// <summary>
    /// Map node position for the start node, copied into RtfCharacter's anchoredPosition in
    /// OnEnable.
    /// </summary>
    private Vector2 PosOrigin;
    /// <summary>
    /// Step data returned by the restaurant-specific NextPos method and used by
    /// StartActionMoveCharacter.
    /// </summary>
    private Vector2 WalkData;

    public int CurrentIndexTouch;

    /// <summary>
    /// False while a trip is in progress; ActionMove sets it true when the trip ends, just before
    /// the target-action check.
    /// </summary>
    private bool isDisableAnimation;

    /// <summary>
    /// -1 means there is no further step; ActionMove treats -1 together with currentPos at the
    /// path's last node as arrival.
    /// </summary>
    private int indexPos;
    /// <summary>
    /// Index into Map.LstNodePostion; OnEnable sets it to the start node of the current restaurant.
    /// </summary>
    private int currentPos;
    private int nextPos;

    public int IndexPos;

    private float time;

    /// <summary>
    /// Filled by the Generate methods in MoveCharacter; ActionMove reads its last element as the
    /// destination, so it must be non-empty before ActionMove runs.
    /// </summary>
    private int[] LstPositionMove;

    public bool IsMoving;

    public List<GameObject> LstTargetInBar;
    protected ProductObject _productObj;
    protected ItemClick _itemClick;
    protected ChairObject _chairObj;

    /// <summary>
    /// 0 means an empty hand in restaurants 1, 3 and 4; restaurant 2 starts both hands at -1, and
    /// the end of ServeCusSeafood only counts values above 0 as held food.
    /// </summary>
    public int idfoodL; //ID trai
    public int idfoodR; //ID phai
    public int CurrentIndexTemp;

    /// <summary>
    /// Both coroutine handles are stopped and cleared in OnDisable, and the idle one also in
    /// MoveCharacter, so a stale coroutine cannot restart the idle state mid-walk.
    /// </summary>
    private Coroutine _coroutineIdle;
    private Coroutine _coroutineHide;
    private float SpeedChar;
    /// <summary>
    /// Static, so every CharacterObject shares it; each Start overwrites it with
    /// GameData.OnGetDeltaSpeed().
    /// </summary>
    private static float deltaSpeed = 1f;

    /// <summary>
    /// Assigned in OnEnable and set to null in OnDisable, so other code sees null while the
    /// character is disabled.
    /// </summary>
    public static CharacterObject Instance { get; set; }

    public List<ItemClick> LstItemClick;
    public List<ChairObject> LstChairObject;
    public List<ProductObject> ListProductObj;

    /// <summary>
    /// Animation names chosen by SetAnim: the walk set normally, the run set under speed boost.
    /// </summary>
    private string strWalk;
    private string strWalk1Hand;
    private string strWalk2Hand;

    private bool isRotate;
    private int countHappy;
    private bool isIdle;
    private bool CharInBar;
    private bool CharOutBar;
    public string pathName;

    /// <summary>
    /// Picks the animation names and SpeedChar from GameSetting.isSpeedBoost. It has to be called
    /// again after the flag changes, because the stored names and speed do not follow the flag by
    /// themselves.
    /// </summary>
    public void SetAnim()
    {
        if (!GameSetting.isSpeedBoost)
        {
            strWalk = "walk";
            strWalk1Hand = "walk-1-hand";
            strWalk2Hand = "walk-2-hands";
            SpeedChar = Common.TimeWalkChar;
        }
        else
        {
            strWalk = "run";
            strWalk1Hand = "run-1-hand";
            strWalk2Hand = "run-2-hands";
            SpeedChar = Common.TimeRunChar;
        }
        Debug.LogError("Walk: " + SpeedChar);
    }

    // Use this for initialization
    void OnEnable()
    {
        Instance = this;

        // Both hands start empty; restaurant 2 then overrides both ids to -1.
        idfoodL = idfoodR = 0;
        indexPos = -1;
        IndexPos = 0;
        // Start node per restaurant. Any ID outside 1 to 4 keeps whatever currentPos already
        // holds, which is 0 on first enable.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                currentPos = 43;
            break;

            case 2:
                currentPos = 43;
                idfoodR = idfoodL = -1;
            break;

            case 3:
                // The iPad scene flag selects a different start node, for example 39 instead of 66
                // here.
                if (GameSetting.isSceneIPAD)
                    currentPos = 39;
                else
                    currentPos = 66;
            break;

            case 4:
                if (GameSetting.isSceneIPAD)
                    currentPos = 73;
                else
                    currentPos = 74;
            break;
        }

        // currentPos has to be a valid index into the map's node list at this point.
        PosOrigin = Singleton<Map>.Instance.LstNodePostion[currentPos];
        RtfCharacter.anchoredPosition = new Vector2(PosOrigin.x, PosOrigin.y);
        // Copies the skeleton mesh's sorting layer to both hand canvases and the speed particles
        // so they draw on the same layer as the character.
        SetLayer();

        // Reads the float stored under "TimeWalkChar", falling back to the int stored under the
        // same key through PlayerPrefsX, else 0. This must run before SetAnim, which copies
        // Common.TimeWalkChar into SpeedChar.
        Common.TimeWalkChar = PlayerPrefs.GetFloat("TimeWalkChar", PlayerPrefsX.GetInt("TimeWalkChar", 0));
        // Boost is forced off on every enable, so SetAnim always starts with the walk animations.
        GameSetting.isSpeedBoost = false;
        SetAnim();
    }

    void OnDisable()
    {
        Instance = null;

        // Stopping these coroutines keeps them from running against a disabled object; the handles
        // are cleared so later checks see no running coroutine.
        if (_coroutineIdle != null)
        {
            StopCoroutine(_coroutineIdle);
            _coroutineIdle = null;
        }
        if (_coroutineHide != null)
        {
            StopCoroutine(_coroutineHide);
            _coroutineHide = null;
        }
    }

    // Use this for initialization
    void Start()
    {
        StateIdleAnimation();
        deltaSpeed = GameData.OnGetDeltaSpeed();

        // Restaurants 1, 3 and 4 take their clickable items from GameManage, and restaurant 2
        // takes chairs and products from GamePlay.
        switch(GameSetting.IDRestaurant)
        {
            case 1:
                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                break;
            case 2:
                LstChairObject = Singleton<GamePlay>.Instance.ListChairObj;
                ListProductObj = Singleton<GamePlay>.Instance.ListProductObj;
                break;
            case 3:
            case 4:
                LstItemClick = Singleton<GameManage>.Instance.LstItemClick;
                break;
        }

		// Tutorial levels 3 and 2 of restaurant 1, until their PlayerPrefs key exists, start with
		// BBQ item id 2 already in the left hand. The level 3 check comes first, and the two
		// branches differ only in the key they test.
		if (GameSetting.Num_Levels == 3 && GameSetting.IDRestaurant == 1 && !PlayerPrefs.HasKey("Tutorial_1_3"))
		{
			Debug.LogError("Run Tut 3");
			isHandLeft = true;
			_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
			idfoodL = 2;
			_handFood.InitFoodLeftBBQ(idfoodL, true);
			StateIdleAnimation();
		}
		else if (GameSetting.Num_Levels == 2 && GameSetting.IDRestaurant == 1 && !PlayerPrefs.HasKey("Tutorial_1_2"))
		{
			Debug.LogError("Run Tut 2");
			isHandLeft = true;
			_handFood.TypeLeft = TypeFoodLeft.BBQMEAT;
			idfoodL = 2;
			_handFood.InitFoodLeftBBQ(idfoodL, true);
			StateIdleAnimation();
		}
		else
			AnimationPlayOld(LstSkeletonAsset[0], "idle", true, 1f, false);
    }

    /// <summary>
    /// Each hand object needs a Canvas and SpeedEffect needs a ParticleSystemRenderer, because the
    /// results of GetComponent are used without checks.
    /// </summary>
    private void SetLayer()
    {
        _handFood.HandLeft.GetComponent<Canvas>().sortingLayerName = ObjMeshRenderer.sortingLayerName;
        _handFood.HandRight.GetComponent<Canvas>().sortingLayerName = ObjMeshRenderer.sortingLayerName;
        SpeedEffect.GetComponent<ParticleSystemRenderer>().sortingLayerName = ObjMeshRenderer.sortingLayerName;
    }

    /// <summary>
    /// Reads the counter stored under "cusservice" plus the restaurant ID (0 if missing), adds one,
    /// and stores it back, mirroring it into that restaurant's GameSetting field. Example:
    /// restaurant 3 with 7 stored gives res3_cusservice 8 and saves 8. Any other ID changes
    /// nothing.
    /// </summary>
    public void SaveCusServed()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GameSetting.res1_cusservice = PlayerPrefs.GetInt("cusservice" + GameSetting.IDRestaurant);
                GameSetting.res1_cusservice++;
                PlayerPrefs.SetInt("cusservice" + GameSetting.IDRestaurant, GameSetting.res1_cusservice);
                break;
            case 2:
                GameSetting.res2_cusservice = PlayerPrefs.GetInt("cusservice" + GameSetting.IDRestaurant);
                GameSetting.res2_cusservice++;
                PlayerPrefs.SetInt("cusservice" + GameSetting.IDRestaurant, GameSetting.res2_cusservice);
                break;
            case 3:
                GameSetting.res3_cusservice = PlayerPrefs.GetInt("cusservice" + GameSetting.IDRestaurant);
                GameSetting.res3_cusservice++;
                PlayerPrefs.SetInt("cusservice" + GameSetting.IDRestaurant, GameSetting.res3_cusservice);
                break;
            case 4:
                GameSetting.res4_cusservice = PlayerPrefs.GetInt("cusservice" + GameSetting.IDRestaurant);
                GameSetting.res4_cusservice++;
                PlayerPrefs.SetInt("cusservice" + GameSetting.IDRestaurant, GameSetting.res4_cusservice);
                break;
        }
    }

    /// <summary>
    /// Same read-increment-store pattern under the "served" key; ServeCusSeafood calls it once for
    /// each item it serves.
    /// </summary>
    public void SaveServed()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GameSetting.res1_served = PlayerPrefs.GetInt("served" + GameSetting.IDRestaurant);
                GameSetting.res1_served++;
                PlayerPrefs.SetInt("served" + GameSetting.IDRestaurant, GameSetting.res1_served);
                break;
            case 2:
                GameSetting.res2_served = PlayerPrefs.GetInt("served" + GameSetting.IDRestaurant);
                GameSetting.res2_served++;
                PlayerPrefs.SetInt("served" + GameSetting.IDRestaurant, GameSetting.res2_served);
                break;
            case 3:
                GameSetting.res3_served = PlayerPrefs.GetInt("served" + GameSetting.IDRestaurant);
                GameSetting.res3_served++;
                PlayerPrefs.SetInt("served" + GameSetting.IDRestaurant, GameSetting.res3_served);
                break;
            case 4:
                GameSetting.res4_served = PlayerPrefs.GetInt("served" + GameSetting.IDRestaurant);
                GameSetting.res4_served++;
                PlayerPrefs.SetInt("served" + GameSetting.IDRestaurant, GameSetting.res4_served);
                break;
        }
    }

    /// <summary>
    /// Entry point for a trip. It stops any idle coroutine, builds LstPositionMove for the current
    /// restaurant, then takes the first step with ActionMove. An unknown restaurant ID leaves
    /// IsMoving true without moving.
    /// </summary>
    public void MoveCharacter()
    {
        IsMoving = true;

        if (_coroutineIdle != null)
        {
            StopCoroutine(_coroutineIdle);
            _coroutineIdle = null;
        }
        isIdle = false;
        isDisableAnimation = false;

        switch (GameSetting.IDRestaurant)
        {
            case 1:
                GenerateListPositionBBQ();
                ActionMove();
                break;
            case 2:
                GenerateListPosition();
                ActionMove();
                break;
            case 3:
                GenerateListPositionSeafood();
                ActionMove();
                break;
            case 4:
                GenerateListPositionSteakhouse();
                ActionMove();
                break;
        }
    }

    /// <summary>
    /// Either ends the trip and runs the restaurant's target-action check, or computes the next
    /// step and starts it.
    /// </summary>
    private void ActionMove()
    {
        // Throws if the path array is empty.
        int des = LstPositionMove[LstPositionMove.Length - 1];

        // Arrival: already on the destination node with no pending step.
        if (currentPos == des && indexPos == -1)
        {
            //Hoan thanh xong hanh dong
            IsMoving = false;
            isDisableAnimation = true;
            switch(GameSetting.IDRestaurant)
            {
                case 1:
                    CheckTargetActionBBQ();
                break;
                case 2:
                    CheckTargetAction();
                break;
                case 3:
                    CheckTargetActionSeafood();
                break;
                case 4:
                    CheckTargetActionSteakhouse();
                break;
            }
            return;
        }

        // indexPos is tested only after CheckDirection has run.
        CheckDirection();
        if (indexPos != -1)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    WalkData = NextPosBBQ();
                break;
                case 2:
                    WalkData = NextPos();
                break;
                case 3:
                    WalkData = NextPosSeafood();
                break;
                case 4:
                    WalkData = NextPosSteakhouse();
                break;
            }
            StartActionMoveCharacter();
        }
        else
        {
            //Hoan thanh xong hanh dong
            IsMoving = false;
            // Also reached when no step is pending even though currentPos is not the destination,
            // so the target-action check runs in that case too.
            isDisableAnimation = true;
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    CheckTargetActionBBQ();
                break;
                case 2:
                    CheckTargetAction();
                break;
                case 3:
                    CheckTargetActionSeafood();
                break;
                case 4:
                    CheckTargetActionSteakhouse();
                break;
            }
        }
    }

    /// <summary>
    /// Clones the prefab LstTargetInBar[id] under parent at the local origin with unit scale and
    /// passes pathName to its FoodEffect component. id has to be a valid index and the prefab has
    /// to carry FoodEffect.
    /// </summary>
    public void InitEffect(int id, Transform parent)
    {
        GameObject obj = Instantiate(LstTargetInBar[id]);
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        obj.GetComponent<FoodEffect>().pathName = pathName;
    }

    /// <summary>
    /// Returns the sum of the ingredient prices for a food id, doubled when GameSetting.isNoPrice
    /// is set. Example: id 2 with bun 5, meat 10 and lettuce 2 gives 17, or 34 doubled. Ids 0 to 6
    /// and 8 also add 1 to an achievement on every call, even when the call only reads a price.
    /// Unknown ids return 0.
    /// </summary>
    public int SetPrice(int idFood)
    {
        switch (idFood)
        {
            //Burgers
            case 0:
                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);
                if (!GameSetting.isNoPrice)
                    return (Common.BunBurgerPrice + Common.MeatPrice);
                else
                    return (Common.BunBurgerPrice + Common.MeatPrice) * 2;
            case 1:
                AchievementControl.AddScoreAchiment(AchievementType.Type11, 1);
                if (!GameSetting.isNoPrice)
                    return Common.CoffeePrice;
                else
                    return Common.CoffeePrice * 2;
            case 2:
                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);
                if (!GameSetting.isNoPrice)
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice;
                else
                    return Common.BunBurgerPrice * 2 + Common.MeatPrice * 2 + Common.LectucePrice * 2;
            case 3:
                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);
                if (!GameSetting.isNoPrice)
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.TomatoPrice;
                else
                    return Common.BunBurgerPrice * 2 + Common.MeatPrice * 2 + Common.TomatoPrice * 2;
            case 4:
                AchievementControl.AddScoreAchiment(AchievementType.Type9, 1);
                if (!GameSetting.isNoPrice)
                    return Common.BunBurgerPrice + Common.MeatPrice + Common.LectucePrice + Common.TomatoPrice;
                else
                    return Common.BunBurgerPrice * 2 + Common.MeatPrice * 2 + Common.LectucePrice * 2 + Common.TomatoPrice * 2;                
            //Hotdogs
            case 5:
                AchievementControl.AddScoreAchiment(AchievementType.Type10, 1);
                if (!GameSetting.isNoPrice)
                    return Common.BunHotdogPrice + Common.HotdogPrice;
                else
                    return Common.BunHotdogPrice * 2 + Common.HotdogPrice * 2;
            case 6:
                AchievementControl.AddScoreAchiment(AchievementType.Type10, 1);
                if (!GameSetting.isNoPrice)
                    return Common.BunHotdogPrice + Common.HotdogPrice + Common.TuongPrice;
                else
                    return Common.BunHotdogPrice * 2 + Common.HotdogPrice * 2 + Common.TuongPrice * 2;
            //Pizza
            case 7:
                if (!GameSetting.isNoPrice)
                    return Common.PizzaPrice;
                else
                    return Common.PizzaPrice * 2;
            //Khoai tay
            case 8:
                AchievementControl.AddScoreAchiment(AchievementType.Type12, 1);
                if (!GameSetting.isNoPrice)
                    return Common.PotatoPrice;
                else
                    return Common.PotatoPrice * 2;
            //Banh kem
            case 9:
                if (!GameSetting.isNoPrice)
                    return Common.CupcakePrice;
                else
                    return Common.CupcakePrice * 2;
            //Snack
            case 10:
                if (!GameSetting.isNoPrice)
                    return Common.SnackPrice;
                else
                    return Common.SnackPrice * 2;
        }
        // Reached only by ids without a case.
        return 0;
    }

    private void ResetHandLeft()
    {
        checkFood1L = false;
        checkFood2L = false;
        checkFood3L = false;
        checkFood4L = false;
    }

    private void ResetHandRight()
    {
        checkFood1R = false;
        checkFood2R = false;
        checkFood3R = false;
        checkFood4R = false;
    }

    /// <summary>
    /// Walks the current customer's ProductID list and serves the first product matching the left
    /// food, checking left before right. Serving adds combo clock, dish count, 15 seconds and
    /// price, and removes the product. The method calls itself while products remain. Once the list
    /// is empty it settles likes and tips, and then it tries the optional second item.
    /// </summary>
    private void ServeCusSeafood(bool tableSeafood, ItemClick _itemClick1, ItemClick _itemClick2 = null)
    {
        // Kept in a field, so the recursive calls and the later code all work on this item.
        _itemClick = _itemClick1;
        for (int i = 0; i < _itemClick.ObjCustomerCurrent.ProductID.Count; i++)
        {
            if (_itemClick.ObjCustomerCurrent.ProductID[i] == idfoodL)
            {
                TopBar.instance.UpdateClockCombo(_itemClick.ObjCustomerCurrent.gameObject, tableSeafood);
                isServe = true;
                GameSetting.Current_Dishes++;
                TopBar.instance.updateProgressGem();
                _itemClick.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);//cộng thêm 15s
                _itemClick.ObjCustomerCurrent.ServeProductDone(idfoodL);
                // Restaurant 2 has no case here, so no price is added for it.
                switch(GameSetting.IDRestaurant)
                {
                    case 1:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceBBQ(idfoodL);
                        break;
                    case 3:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceSeafood(idfoodL);
                        break;
                    case 4:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceSteakhouse(idfoodL);
                        break;
                }
                // Remove takes the first equal value; earlier entries did not match idfoodL, so
                // this is the entry at i.
                _itemClick.ObjCustomerCurrent.ProductID.Remove(_itemClick.ObjCustomerCurrent.ProductID[i]);

                // When the right hand is full, its food moves to the left hand so the left hand is
                // not left empty while the right holds food.
                if (isHandRight)
                {
                    _handFood.RemoveFoodLeft();
                    isHandRight = false;
                    idfoodL = idfoodR;
                    _handFood.TypeLeft = (TypeFoodLeft)_handFood.TypeRight;
                    idfoodR = 0;
                    // Only flags 2 to 4 carry over; flag 1 of the left hand keeps its old value.
                    checkFood2L = checkFood2R;
                    checkFood3L = checkFood3R;
                    checkFood4L = checkFood4R;

                    ResetHandRight();
                    SaveServed();

                    switch(GameSetting.IDRestaurant)
                    {
                        case 1:
                            // Restaurant 1 ids below 1 copy the right sprite, scale and position
                            // into the left hand, while other ids rebuild the left food from its
                            // id.
                            if (idfoodL < 1)
                            {
                                _handFood.ChangeHandLeft(_handFood.FoodRight.sprite, _handFood.FoodRight.transform.localScale, _handFood.FoodRight.transform.localPosition, true);
                            }
                            else
                            {
                                _handFood.InitFoodLeftBBQ(idfoodL, true);
                            }
                            break;
                        case 3:
                            _handFood.InitFoodLeft(idfoodL, true);
                            break;
						case 4:
                            if (idfoodL < 1)
							{
                                // Restaurant 4 uses a fixed position at zero and scale 0.9 instead
                                // of copying the right hand's transform.
                                Vector3 p = new Vector3(0f, 0f, 0f);
								float s = 0.9f;
                                _handFood.ChangeHandLeft(_handFood.FoodRight.sprite, (Vector3.one * s), p, true);
							}
                            else
							{
                                _handFood.InitFoodLeftSH(idfoodL, true);
							}
                            break;
                    }
                    // The right food is removed only after ChangeHandLeft has read FoodRight's
                    // sprite and transform.
                    _handFood.RemoveFoodRight();
                    StateIdleAnimation();
                }
                else
                {
                    // Left-only case: clears the flags, sprite, type and id to leave the left hand
                    // empty.
                    ResetHandLeft();
                    SaveServed();
                    _handFood.RemoveFoodLeft(); //remove tay trai
                    _handFood.TypeLeft = TypeFoodLeft.NONE;
                    _handFood.HandLeft.SetActive(false);
                    isHandLeft = false;
                    idfoodL = 0;
                    StateIdleAnimation();
                }
                // With products left, the recursive call tries the next match using the updated
                // hands; the loop then breaks because the list has changed under it.
                if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                {
                    ServeCusSeafood(tableSeafood, _itemClick1, _itemClick2);
                    _itemClick.ObjCustomerCurrent.CusHappy();
                    break;
                }
                else
                {
                    // Tip on completion: a customer neither sad nor angry gets 3 coins when the
                    // tip is still 0 (plus a like unless isPlusHeart); a sad one gets 1 when it is
                    // 0; an angry one gets nothing here.
                    if (!_itemClick.ObjCustomerCurrent.isSad && !_itemClick.ObjCustomerCurrent.isAngry)
                    {
                        if (!_itemClick.ObjCustomerCurrent.isPlusHeart)
                        {
                            GameSetting.Current_Likes++;
                            onAddAchievement();
                            TopBar.instance.updateProgressHeart();
                            _itemClick.ObjCustomerCurrent.ShowLikeEffect();
                        }
                        if (_itemClick.ObjCustomerCurrent._coinsTIP == 0)
                            _itemClick.ObjCustomerCurrent._coinsTIP += 3;
                    }
                    else if (_itemClick.ObjCustomerCurrent.isSad && _itemClick.ObjCustomerCurrent._coinsTIP == 0)
                    {
                        _itemClick.ObjCustomerCurrent._coinsTIP += 1;
                    }

                    _itemClick.ObjCustomerCurrent.CusHappyDone();
                    break;
                }
            }
            else if (_itemClick.ObjCustomerCurrent.ProductID[i] == idfoodR)
            {
                TopBar.instance.UpdateClockCombo(_itemClick.ObjCustomerCurrent.gameObject, tableSeafood);
                isServe = true;
                GameSetting.Current_Dishes++;
                TopBar.instance.updateProgressGem();
                _itemClick.ObjCustomerCurrent.StatusObj.TimeLest.AddTimes(15);//cộng thêm 15s
                _itemClick.ObjCustomerCurrent.ServeProductDone(idfoodR);
                switch (GameSetting.IDRestaurant)
                {
                    case 1:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceBBQ(idfoodR);
                        break;
                    case 3:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceSeafood(idfoodR);
                        break;
                    case 4:
                        _itemClick.ObjCustomerCurrent.PriceFood += Common.GetPriceSteakhouse(idfoodR);
                        break;
                }
                _itemClick.ObjCustomerCurrent.ProductID.Remove(_itemClick.ObjCustomerCurrent.ProductID[i]);
                // Only the right hand is emptied here; the left food stays as it is.
                _handFood.RemoveFoodRight();

                //Status
                idfoodR = 0;
                _handFood.TypeRight = TypeFoodRight.NONE;
                _handFood.HandRight.SetActive(false);
                checkFood2R = checkFood3R = checkFood4R = false;
                isHandRight = false;
                StateIdleAnimation();
                ResetHandRight();
                SaveServed();

                if (_itemClick.ObjCustomerCurrent.ProductID.Count > 0)
                {
                    // Unlike the left-hand branch, this recursive call passes null as the second
                    // item.
                    ServeCusSeafood(tableSeafood, _itemClick, null);
                    _itemClick.ObjCustomerCurrent.CusHappy();
                    break;
                }
                else
                {
                    if (!_itemClick.ObjCustomerCurrent.isSad && !_itemClick.ObjCustomerCurrent.isAngry)
                    {
                        if (!_itemClick.ObjCustomerCurrent.isPlusHeart)
                        {
                            GameSetting.Current_Likes++;
                            onAddAchievement();
                            TopBar.instance.updateProgressHeart();
                            _itemClick.ObjCustomerCurrent.ShowLikeEffect();
                        }
                        if (_itemClick.ObjCustomerCurrent._coinsTIP == 0)
                            _itemClick.ObjCustomerCurrent._coinsTIP += 3;
                    }
                    else if (_itemClick.ObjCustomerCurrent.isSad && _itemClick.ObjCustomerCurrent._coinsTIP == 0)
                    {
                        _itemClick.ObjCustomerCurrent._coinsTIP += 1;
                    }

                    _itemClick.ObjCustomerCurrent.CusHappyDone();
                    break;
                }
            }
            else
            {
                // The loop does not break here, so the clip can play once for each non-matching
                // product met before any match.
                if(!isServe)
                {
                    _itemClick.ObjCustomerCurrent.PlaySound(false, _itemClick.ObjCustomerCurrent._audioClip[6] );
                    isServe = false;
                }
            }
        }
        // When either hand still holds food with an id above 0, the second item is served next,
        // with tableSeafood forced to true.
        if(idfoodL > 0 || idfoodR > 0)
        {
            if (_itemClick2 != null)
                ServeCusSeafood(true, _itemClick2, null);
        }
    }
}
