/*
 * Handles one clickable spot in a restaurant scene and the food icon shown above it.
 * StartMoveCharacter first runs a double-tap check that depends on the restaurant. For two chosen
 * TypePos spots, a second tap within delay seconds empties the first finished cooking clock of the
 * shared ControlPan and charges coins. Every tap then plays sound and effects and appends its
 * index and TypePos to GameManage's shared queues, but starts a move only when those queues were
 * empty. InitFoodBar rebuilds the icon for a food ID, either by showing Img1 with a sprite or by
 * spawning a prefab under LstFoodBar, with GameSetting.IDRestaurant and upgrade levels deciding
 * the choice and the asset names.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemClick : MonoBehaviour
{
    /// <summary>
    /// Read only by InitFoodBar for ID 0, where it picks between two dishes in restaurants 1 and 4;
    /// any other value shows nothing for that ID.
    /// </summary>
    public TypeFood BarWaitType;
    /// <summary>
    /// A single image slot reused for every sprite-based food: InitFoodBar hides it first and shows
    /// it again only for sprite cases, resizing it to the sprite's native size each time.
    /// </summary>
    public Image Img1;

    public bool IsLock;
    public bool isFull;
    public bool isTableClick;

    /// <summary>
    /// Identifies this spot; StartMoveCharacter checks it to decide which spots take the double-tap
    /// clear, and pushes it to GameManage along with the index.
    /// </summary>
    public TypeMovePos TypePos;
    public CustomerObject ObjCustomerCurrent;
    public ClockManage _clock;
    public GameObject CoinsTips;
    /// <summary>
    /// Turned on by every tap in StartMoveCharacter; this class never turns it off.
    /// </summary>
    public GameObject CheckClick;
    /// <summary>
    /// Prefab spawned by EffectMinusCoin; it must carry a BonusController, or GetComponent returns
    /// null and setting the label throws.
    /// </summary>
    public GameObject CoinsMinus;
    public GameObject _round;
    public GameObject ObjException;
    /// <summary>
    /// Optional; StartMoveCharacter skips this effect when it is unassigned.
    /// </summary>
    public UIEffectItem ItemClickEffect;
    public int idFood;
    /// <summary>
    /// Shared cooking panel; the double-tap clear reads clock 0 and, when that one is not done,
    /// clock 1, so LstClock needs both entries on those spots.
    /// </summary>
    public ControlPan _controPan;
    
    public ItemSpine[] itemSpines;
    
    /// <summary>
    /// Time.time of the tap that opened the current double-tap window.
    /// </summary>
    private float timeClick;
    /// <summary>
    /// True once a first tap has been seen and a second is awaited; it is cleared only when a tap
    /// lands inside the window.
    /// </summary>
    private bool onClick;
    /// <summary>
    /// Double-tap window in seconds: taps at 10.0 and 10.4 are 0.4 apart, which is within 0.5, so
    /// the second tap clears a clock.
    /// </summary>
    private float delay = 0.5f;
    /// <summary>
    /// Parent for spawned food prefabs; InitFoodBar keeps its first child and destroys the later
    /// ones.
    /// </summary>
    [SerializeField]
    private Transform LstFoodBar;     
    /// <summary>
    /// Plays the click effect on every assigned item spine
    /// </summary>
    public void PlayClickSpineAnimation()
    {
        if (itemSpines == null || itemSpines.Length == 0)
        {
            return; // No spines assigned, skip spine animation
        }

        // Play animation for all spines
        foreach (ItemSpine itemSpine in itemSpines)
        {
            // Each element must be non-null; only the array itself is checked above.
            itemSpine.PlayItemClickEffect();
        }
    }
    /// <summary>
    /// Squash-and-stretch bounce made of four 0.1 s scale tweens, each started when the previous
    /// one completes, so about 0.4 s in all, ending at unit scale.
    /// </summary>
    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(1, 1.2f, 0), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(1.1f, 0.95f, 1), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, new Vector3(1, 1f, 1), 0.1f);
                });
            });
        });
    }
    /// <summary>
    /// Walks the shared customer list and re-checks the animation state only for customers marked
    /// isSelect.
    /// </summary>
    private void CheckAnimAllCus()
    {
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            CustomerObject x = GameSetting.LstCustomerCreate[i];

            if (x.isSelect)
            {
                x.CheckStateAnim();
            }
        }
    }   
    /// <summary>
    /// Handles one tap on this spot. The restaurant switch only adds the double-tap clear; the
    /// common steps after it run for every tap, queuing index for GameManage.
    /// </summary>
    public void StartMoveCharacter(int index)
    {
        switch (GameSetting.IDRestaurant)
        {
            // Restaurant 1: only POINT2 and POINT7 take part in the double-tap clear. Cases 3 and
            // 4 repeat this flow with other spots and LstItemClick indices.
            case 1:
                if (TypePos == TypeMovePos.POINT2 || TypePos == TypeMovePos.POINT7)
                {
                    // First tap: opens the window and waits; this tap still gets queued below.
                    if (!onClick)
                    {
                        onClick = true;

                        timeClick = Time.time;
                    }

                    else if (Time.time - timeClick <= delay)
                    {
                        // Second tap within delay: clears clock 0 if it is done, otherwise clock
                        // 1, so at most one clock is cleared per double tap. Clearing hides the
                        // product image, resets its flags, shows the minus-coin effect on another
                        // ItemClick from GameManage's list, subtracts coinRecycleBin and refreshes
                        // the coin bar.
                        if (_controPan.LstClock[0].isDone)
                        {
                            _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[0].isDone = false;
                            _controPan.LstClock[0].isNull = false;
                            _controPan.LstClock[0].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[21].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();
                            // Set in the shared GameSetting for other code to read; this class
                            // never resets it.
                            GameSetting.isItemRecebin = true;
                        }
                        else if (_controPan.LstClock[1].isDone)
                        {
                            _controPan.LstClock[1].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[1].isDone = false;
                            _controPan.LstClock[1].isNull = false;
                            _controPan.LstClock[1].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[21].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();
                            GameSetting.isItemRecebin = true;
                        }
                        // The window closes whether or not a clock was cleared, so a third tap
                        // starts a new one.
                        onClick = false;
                        timeClick = 0;
                    }
                    else if (Time.time - timeClick > delay)
                    {
                        // The tap came too late, so it becomes the new first tap. For example,
                        // taps at 10.0 and 10.8 are 0.8 apart, more than 0.5, so the window start
                        // moves to 10.8 while onClick stays true.
                        timeClick = Time.time;
                    }
                }
                break;
            case 3:
                 // Restaurant 3: spots POINT2 and POINT6, with the coin effect shown on
                 // LstItemClick[15].
                 if (TypePos == TypeMovePos.POINT2 || TypePos == TypeMovePos.POINT6)
                {
                    if (!onClick)
                    {
                        onClick = true;

                        timeClick = Time.time;
                    }

                    else if (Time.time - timeClick <= delay)
                    {
                        if (_controPan.LstClock[0].isDone)
                        {
                            _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[0].isDone = false;
                            _controPan.LstClock[0].isNull = false;
                            _controPan.LstClock[0].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[15].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();
                            GameSetting.isItemRecebin = true;
                        }
                        else if (_controPan.LstClock[1].isDone)
                        {
                            _controPan.LstClock[1].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[1].isDone = false;
                            _controPan.LstClock[1].isNull = false;
                            _controPan.LstClock[1].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[15].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();
                            GameSetting.isItemRecebin = true;
                        }
                        onClick = false;
                        timeClick = 0;
                    }
                    else if (Time.time - timeClick > delay)
                    {
                        timeClick = Time.time;
                    }
                }
                break;
            case 4:
                // Restaurant 4: pan spots PAN1 and PAN3; the coin effect goes to LstItemClick[19]
                // for clock 0 and to LstItemClick[15] for clock 1.
                if (TypePos == TypeMovePos.PAN1 || TypePos == TypeMovePos.PAN3)
                {
                    if (!onClick)
                    {
                        onClick = true;

                        timeClick = Time.time;
                    }

                    else if (Time.time - timeClick <= delay)
                    {
                        if (_controPan.LstClock[0].isDone)
                        {
                            _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[0].isDone = false;
                            _controPan.LstClock[0].isNull = false;
                            _controPan.LstClock[0].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[19].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();

                            GameSetting.isItemRecebin = true;
                        }
                        else if (_controPan.LstClock[1].isDone)
                        {
                            _controPan.LstClock[1].ImgProduct.gameObject.SetActive(false);
                            _controPan.LstClock[1].isDone = false;
                            _controPan.LstClock[1].isNull = false;
                            _controPan.LstClock[1].isOpenClock = false;
                            //LM lam nhanh mon
                            GameManage.Instance.LstItemClick[15].EffectMinusCoin();
                            GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                            TopBar.instance.updateProgressCoin();

                            GameSetting.isItemRecebin = true;
                        }
                        onClick = false;
                        timeClick = 0;
                    }
                    else if (Time.time - timeClick > delay)
                    {
                        timeClick = Time.time;
                    }
                }
                break;
        }
        // Common tap handling, run for every restaurant and spot whether or not the tap cleared a
        // clock.
        AudioManage.instance.PlayButtonClick();
        if (ItemClickEffect != null)
        {
            ItemClickEffect.OnPlayEffectClick();
        }
        CheckClick.SetActive(true);        
        // GameManage keeps parallel queues of indices and spot types. Only a tap that finds them
        // empty starts the move to PAYMENT here; later taps are only appended.
        if (GameManage.Instance.ListId.Count == 0)
        {
            GameManage.Instance.ListId.Add(index);
            GameManage.Instance.ListTypePos.Add(TypePos);
            GameManage.Instance.MoveCharacter(index, Target.PAYMENT);
        }
        else if (GameManage.Instance.ListId.Count != 0)
        {
            GameManage.Instance.ListId.Add(index);
            GameManage.Instance.ListTypePos.Add(TypePos);
        }    
        
        // Overwritten on every tap, so GameManage.TypePos holds the latest tapped spot even while
        // earlier entries are still queued.
        GameManage.Instance.TypePos = TypePos;
    }

    /// <summary>
    /// Spawns CoinsMinus as a child with worldPositionStays false, centred and at unit scale, then
    /// writes a fixed label into it.
    /// </summary>
    public void EffectMinusCoin()
    {
        GameObject coinEffect = Instantiate(CoinsMinus);
        coinEffect.transform.SetParent(transform, false);
        coinEffect.transform.localPosition = Vector3.zero;
        coinEffect.transform.localScale = Vector3.one;
        coinEffect.GetComponent<BonusController>().textCoin.text = "-3";
    }
    /// <summary>
    /// Destroys every child of LstFoodBar, including the first one that InitFoodBar keeps. Destroy
    /// takes effect only after the current frame, so childCount and the indices stay stable during
    /// the loop.
    /// </summary>
    public void RemoveFoodBar()
    {
        for(int i = 0; i < LstFoodBar.childCount; i++)
        {
            Destroy(LstFoodBar.GetChild(i).gameObject);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

   

    /// <summary>
    /// Rebuilds the icon for food ID: it clears old spawned foods and hides Img1, then, per
    /// restaurant, either shows Img1 with a sprite or picks a prefab that is spawned after the
    /// inner switch. An ID with no case leaves nothing visible.
    /// </summary>
    public void InitFoodBar(int ID)
    {
        // Starts at 1 so the first child survives; the deferred Destroy keeps the indices valid
        // through the loop.
        for (int i = 1; i < LstFoodBar.childCount; i++)
        {
            Destroy(LstFoodBar.GetChild(i).gameObject);
        } 
        
        // Hidden up front so a prefab-based ID never shows the previous sprite.
        Img1.gameObject.SetActive(false);
        GameObject Obj = null;
        // IDRestaurant picks both the ID table and the asset source: restaurant 1 uses the
        // ManageSprite lists, while 3 and 4 load assets by name from GameSetting bundles.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                switch (ID)
                { 
                    // ID 0 depends on BarWaitType; any other type leaves Img1 hidden.
                    case 0:
                        if (BarWaitType == TypeFood.BBQMEAT)
                        {
                            Img1.gameObject.SetActive(true);
                            Img1.sprite = ManageSprite.LstSprBBQMeat[3];
                            // SetNativeSize resizes the image to the sprite's pixel size, so the
                            // scale set after it applies on top of that size.
                            Img1.SetNativeSize();
                            Img1.transform.localPosition = new Vector3(0, 5,0);
                            Img1.transform.localScale = Vector3.one;
                        }
                        else if(BarWaitType == TypeFood.BBQSHIRMP)
                        {
                            Img1.gameObject.SetActive(true);
                            Img1.sprite = ManageSprite.LstSprBBQShirmp[3];
                            Img1.SetNativeSize();
                            Img1.transform.localPosition = new Vector3(0, 0, 0);
                            Img1.transform.localScale = Vector3.one;
                        }
                        break;
                    case 1:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = ManageSprite.LstSprBBQBeer[1];
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(0, 20, 0);
                        Img1.transform.localScale = Vector3.one*0.5f;
                        break;
                    // IDs 2 to 8 map to LstFoodPrefab[ID - 2]; for example, ID 5 uses element 3.
                    case 2:
                        Obj = ManageSprite.LstFoodPrefab[0];
                        break;
                    case 3:
                        Obj = ManageSprite.LstFoodPrefab[1];
                        break;
                    case 4:
                        Obj = ManageSprite.LstFoodPrefab[2];
                        break;
                    case 5:
                        Obj = ManageSprite.LstFoodPrefab[3];
                        break;
                    case 6:
                        Obj = ManageSprite.LstFoodPrefab[4];
                        break;
                    case 7:
                        Obj =ManageSprite.LstFoodPrefab[5];
                        break;
                    case 8:
                        Obj = ManageSprite.LstFoodPrefab[6];
                        break;
                    case 9:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = ManageSprite.BBQSprSoup;
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(3.7f, 10f, 0);
                        Img1.transform.localScale = Vector3.one * 0.5f;
                        break;
                    case 10:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = ManageSprite.BBQSprCheese;
                        Img1.SetNativeSize();
                        Img1.transform.localScale = Vector3.one;
                        Img1.transform.localPosition = new Vector3(0, 14, 0);
                        break;

                }
                // Spawned at world origin, then placed at local (0, -6, 0) under LstFoodBar at
                // unit scale.
                if (Obj != null)
                {
                    GameObject game = Instantiate(Obj, Vector3.zero, Quaternion.identity, LstFoodBar);
                    game.transform.localScale = Vector3.one;
                    game.transform.localPosition = new Vector3(0, -6, 0);
                }

                break;
            // This restaurant has no case 0, so ID 0 shows nothing here.
            case 3: // HaiSan7Sao
                switch (ID)
                {                
                    case 1:
                        Img1.gameObject.SetActive(true);
                        // Asset names carry upgrade levels: with Coca_Up at 2 the name is
                        // "sfcup_full_2".
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(0, 26, 0);
                        Img1.transform.localScale = Vector3.one * 1f;
                        break;
                    case 2:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up);
                        break;
                    case 3:
                        // Names grow with each added part: Fish_Up 2 and Fish_Vegie_Up 1 give
                        // "fish_food_2_1", and case 4 appends the sauce level as well.
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up);
                        break;
                    case 4:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up + "_" + GameSetting.Fish_Sauce_Up);
                        break;
                    case 5:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up);
                        break;
                    case 6:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up);
                        break;
                    case 7:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up + "_" + GameSetting.Lobster_Salad_Up);
                        break;
                    case 8:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                        Img1.SetNativeSize();
                        Img1.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
                        Img1.transform.localPosition = new Vector3(0, 3, 0);
                        break;
                    case 9:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese");
                        Img1.SetNativeSize();
                        Img1.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                        Img1.transform.localPosition = new Vector3(0, 8, 0);
                        break;
                }
                if (Obj != null)
                {
                    GameObject game = Instantiate(Obj, Vector3.zero, Quaternion.identity, LstFoodBar);
                    // Seafood prefabs are spawned at 0.7 scale, while the other restaurants use
                    // unit scale.
                    game.transform.localScale = Vector3.one*0.7f;
                    game.transform.localPosition = new Vector3(0, -6, 0);
                }
                break;
            case 4:
                //SteakHouse
                switch (ID)
                {
                    case 0:
                        // Same BarWaitType split as in restaurant 1, here between BITTET and
                        // CHICKEN.
                        if (BarWaitType == TypeFood.BITTET)
                        {
                            Img1.gameObject.SetActive(true);
                            Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shbittet_food_" + GameSetting.Bittet_Up);
                            Img1.SetNativeSize();
                            Img1.transform.localPosition = new Vector3(0, 5, 0);
                            Img1.transform.localScale = Vector3.one;
                        }
                        else if (BarWaitType == TypeFood.CHICKEN)
                        {
                            Img1.gameObject.SetActive(true);
                            Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shduiga_food_" + GameSetting.Duiga_Up);
                            Img1.SetNativeSize();
                            Img1.transform.localPosition = new Vector3(0, 0, 0);
                            Img1.transform.localScale = Vector3.one;
                        }
                        break;
                    case 1:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(0, 25, 0);
                        Img1.transform.localScale = Vector3.one*0.6f;
                        break;
                    case 2:
                        // IDs 2 to 8 load Bittet1 to Bittet7 and IDs 9 to 15 load Duiga1 to
                        // Duiga7, each followed by its upgrade level; for example, ID 10 with
                        // Duiga_Up 3 gives "Duiga2_3".
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet1_" + GameSetting.Bittet_Up);
                        break;
                    case 3:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet2_" + GameSetting.Bittet_Up);
                        break;
                    case 4:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet3_" + GameSetting.Bittet_Up);
                        break;
                    case 5:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet4_" + GameSetting.Bittet_Up);
                        break;
                    case 6:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet5_" + GameSetting.Bittet_Up);
                        break;
                    case 7:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet6_" + GameSetting.Bittet_Up);
                        break;
                    case 8:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet7_" + GameSetting.Bittet_Up);
                        break;
                    case 9:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga1_" + GameSetting.Duiga_Up);
                        break;
                    case 10:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga2_" + GameSetting.Duiga_Up);
                        break;
                    case 11:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga3_" + GameSetting.Duiga_Up);
                        break;
                    case 12:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga4_" + GameSetting.Duiga_Up);
                        break;
                    case 13:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga5_" + GameSetting.Duiga_Up);
                        break;
                    case 14:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga6_" + GameSetting.Duiga_Up);
                        break;
                    case 15:
                        Obj = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga7_" + GameSetting.Duiga_Up);
                        break;
                    case 16:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup");
                        Img1.SetNativeSize();
                        Img1.transform.localPosition = new Vector3(3.7f, 10f, 0);
                        Img1.transform.localScale = Vector3.one;
                        break;
                    case 17:
                        Img1.gameObject.SetActive(true);
                        Img1.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem");
                        Img1.SetNativeSize();
                        Img1.transform.localScale = Vector3.one;
                        Img1.transform.localPosition = new Vector3(0, 14, 0);
                        break;
                }
                if (Obj != null)
                {
                    // Steakhouse prefabs use unit scale and the same (0, -6, 0) offset.
                    GameObject game = Instantiate(Obj, Vector3.zero, Quaternion.identity, LstFoodBar);
                    game.transform.localScale = Vector3.one;
                    game.transform.localPosition = new Vector3(0, -6, 0);
                }
                break;
            // Any other restaurant only clears the bar and hides Img1.
            default:
                break;
        }
    }
}
