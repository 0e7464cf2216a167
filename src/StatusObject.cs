/*
 * Draws the order bubble above a customer and turns a tap on that bubble into a place in a queue.
 * CheckMaxFood1 handles a one-dish order and CheckMaxFood2 a two-dish order. Both pick a builder
 * from GameSetting.IDRestaurant: 1 uses CheckInitFoodBBQ, 3 uses CheckInitPrefabFood, 4 uses
 * CheckInitPrefabFoodSteakhouse, and any other value uses SetScaleItem. Each builder gets a slot,
 * an offset and a scale. Slot 1 is LstImgProduct2[0], _disk1, LstFood1 and btnDish1, and slot 2 is
 * the same set with index 1 or suffix 2. A dish is shown either as a sprite in the slot's Image or
 * as a prefab instantiated under the slot's food parent, and the plate Image is switched on or off
 * to suit it. SelectStatus reads the linked CustomerObject and adds it to a shared id list,
 * sending it to payment only when that list was empty.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using Spine.Unity;


/// <summary>
/// No Unity message methods are defined here, so nothing runs until a method is called. The object
/// references below must be assigned in the Inspector, because the methods index and dereference
/// them without checks.
/// </summary>
public class StatusObject : MonoBehaviour {

    /// <summary>
    /// Spine graphics played by ActiveDoneOrder and indexed by the id it receives. That id must be
    /// inside the array set in the Inspector, or an IndexOutOfRangeException is thrown.
    /// </summary>
    [SerializeField]
    SkeletonGraphic[] lstAnim;

    public Canvas ObjCanvas;
    /// <summary>
    /// The customer this bubble belongs to. SelectStatus reads its idClick, _typePos, _typeMovePos,
    /// IsMoving and MoveTarget.
    /// </summary>
    public CustomerObject ObjCustomer;
    public VVClickEffectPool pool { get; private set; }
    protected int CountProduct;
    /// <summary>
    /// The two sprite Images of the bubble. Index 0 is slot 1 (hand 1, the left or only dish) and
    /// index 1 is slot 2 (hand 2, the right dish). Every builder swaps their sprite, native size,
    /// scale and position for each dish.
    /// </summary>
    public Image[] LstImgProduct2;
    /// <summary>
    /// Plate under slot 1. Its Image component is enabled to show a plate and disabled for cups and
    /// similar items. Its localPosition places the slot inside the bubble: x 8 for a single dish
    /// and x -45 when two dishes are shown.
    /// </summary>
    public Transform _disk1;
    /// <summary>
    /// Plate for slot 2. It is placed at x 64 in two-dish orders and deactivated in single-dish
    /// ones.
    /// </summary>
    public Transform _disk2;
    /// <summary>
    /// Parents for the instantiated 3D food prefabs of slot 1 and slot 2. The builders empty them
    /// with DestroyFood before adding a new dish.
    /// </summary>
    public Transform LstFood1, LstFood2;
    /// <summary>
    /// Timer restarted by ResetBubble.
    /// </summary>
    public HeartTimeLest TimeLest;
    public GameObject clickEffectPrefab;
    /// <summary>
    /// Order content. CheckMaxFood1 and CheckMaxFood2 activate it and ResetBubble hides it.
    /// </summary>
    public GameObject BubbleOrder;
    public GameObject OrderNum;
    /// <summary>
    /// Played on each tap that gets past the IsMoving check in SelectStatus.
    /// </summary>
    public StatePopupAnimation BubbleEffect;
    public Text txtOrderNum;
    protected int TypeBubble;
    /// <summary>
    /// Two Animators that ResetItem disables before a new order is drawn. Indices 0 and 1 must both
    /// exist.
    /// </summary>
    public Animator[] anim;
    public bool isExtraOrder;
    /// <summary>
    /// Per-slot button objects. OnSetPosition moves them onto the product Images, and the
    /// OnDeActive and OnSetActive helpers show or hide them.
    /// </summary>
    [SerializeField] public GameObject btnDish1,btnDish2;

    /// <summary>
    /// Prefab chosen by CheckInitPrefabFood. Every builder sets it to null first, so a prefab
    /// picked in an earlier call is never instantiated again for a dish that uses a sprite.
    /// </summary>
    private GameObject ObjFood;

    /// <summary>
    /// Shows and restarts the Spine graphic at id. Initialize(true) rebuilds the skeleton so a
    /// replay starts from its setup pose. SetAnimation on track 0 with loop false plays "animation"
    /// once and replaces whatever was on that track.
    /// </summary>
    public void ActiveDoneOrder(int id)
	{
		lstAnim[id].gameObject.SetActive(true);
		lstAnim[id].Initialize(true);
		lstAnim[id].AnimationState.SetAnimation(0, "animation", false);
	}

    /// <summary>
    /// Returns the bubble to its resting state: a fixed local position of (0, 275, 0), order
    /// content hidden, first child re-centred, and the timer restarted through TimeLest.ResetTime.
    /// </summary>
    public void ResetBubble()
    {
        transform.localPosition = new Vector3(0, 275, 0);
        BubbleOrder.SetActive(false);
        // GetChild(0) needs at least one child under this transform, or Unity throws.
        transform.GetChild(0).localPosition = Vector3.zero;
        TimeLest.ResetTime();
    }

    /// <summary>
    /// CheckMaxFood1 and CheckMaxFood2 call this first, so every new order starts with both
    /// Animators off and both product Images at scale 1. The seafood cup (CheckInitPrefabFood case
    /// 1) sets a position but no scale, so it depends on this reset. Without it, any scale left
    /// from an earlier order would carry over to the cup.
    /// </summary>
    public void ResetItem()
    {
        anim[0].enabled = false;
        anim[1].enabled = false;
        LstImgProduct2[0].transform.localScale = Vector3.one;
        LstImgProduct2[1].transform.localScale = Vector3.one;
    }

    private TypePosChar TypePos;
    int index;
    TypeMovePos _typeMovePos;
    
    /// <summary>
    /// Keeps child 0 of targer and replaces the rest with one new instance of Obj at the parent's
    /// origin and unit scale.
    /// </summary>
    private void InitObjFood(GameObject Obj, Transform targer, int _scale)
    {
        if (targer.childCount > 1)
        {
            // The loop starts at 1 so the first child survives. Destroy is deferred to the end of
            // the frame, so childCount does not change while the loop runs and each index is
            // visited once. For example, with 3 children, children 1 and 2 are destroyed.
            for (int i = 1; i < targer.childCount; i++)
            {
                Destroy(targer.GetChild(i).gameObject);
            }
        }

        GameObject food = Instantiate(Obj, targer);
        food.transform.localPosition = Vector3.zero;
        food.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Removes every child of target. Because Destroy is deferred, the old children are still
    /// present for the rest of this frame, still count in childCount, and sit before any food
    /// instantiated right after this call.
    /// </summary>
    void DestroyFood(Transform target)
    {
        for (int i = 0; i < target.childCount; i++)
        {
            Destroy(target.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Seafood builder for one slot; IDHand 1 means slot 1 and 2 means slot 2. It clears the food
    /// parent, then sets the slot to "plate shown, sprite hidden". By ID it then either draws a
    /// sprite (1 cup, 8 soup, 9 cheese) or loads a prefab (2 to 7) from
    /// GameSetting.myBundleSeafood, named from the current upgrade levels. Finally it instantiates
    /// that prefab under target. The pos and scale arguments only affect the prefab path; sprites
    /// use fixed offsets.
    /// </summary>
    void CheckInitPrefabFood(int ID, Transform target, Vector3 pos, float scale, int IDHand)
    {
        DestroyFood(target);
        ObjFood = null;
        // Any IDHand other than 1 or 2 changes neither slot's Image, but prefab cases 2 to 7 still
        // instantiate into target.
        if (IDHand == 1)
        {
            _disk1.GetComponent<Image>().enabled = true;
            LstImgProduct2[0].gameObject.SetActive(false);
        }
        else if (IDHand == 2)
        {
            _disk2.GetComponent<Image>().enabled = true;
            LstImgProduct2[1].gameObject.SetActive(false);
        }

        switch (ID)
        {
            // The cup replaces the plate, so the disk Image is turned off. The sprite name ends
            // with the drink's upgrade level; for example, a level of 2 gives "sfcup_full_2".
            case 1:
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                    LstImgProduct2[0].SetNativeSize();
                    // Only the position is set here. The scale comes from ResetItem or from what
                    // the Image already had.
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 30);
                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 30);
                }
                break;
            case 2:
                // Fish dishes stack their levels. Case 2 uses Fish_Up only, case 3 appends
                // Fish_Vegie_Up, and case 4 also appends Fish_Sauce_Up. For example, levels 1, 2
                // and 1 give "fish_food_1", "fish_food_1_2" and "fish_food_1_2_1".
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up);
                break;
            case 3:
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" +
                    GameSetting.Fish_Vegie_Up);
                break;
            case 4:
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up + "_" + GameSetting.Fish_Sauce_Up);
                break;
            case 5:
                // Lobster dishes 5 to 7 follow the same pattern with Lobster_Up, Lobster_Lemon_Up
                // and Lobster_Salad_Up.
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up);
                break;
            case 6:
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up +
                    "_" + GameSetting.Lobster_Lemon_Up);
                break;
            case 7:
                ObjFood = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up +
                    "_" + GameSetting.Lobster_Lemon_Up + "_" + GameSetting.Lobster_Salad_Up);
                break;
            case 8:
                // Soup keeps the plate visible under its sprite, unlike the cup. Its scale is set
                // to 1 explicitly and it sits at (3.5, 8).
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(3.5f, 8f, 0);
                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one;
                    LstImgProduct2[1].transform.localPosition = new Vector3(3.5f, 8f, 0);
                }
                break;
            case 9:
                // Cheese uses a fixed sprite name with no upgrade suffix, also on a visible plate,
                // lifted 18.5 units.
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0f, 18.5f, 0);
                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0f, 18.5f, 0);
                }
                break;
        }
        // ObjFood stays null for sprite cases and for IDs outside 1 to 9, so nothing is
        // instantiated then. The prefab gets localPosition pos and a uniform scale; for example, a
        // scale of 0.9 gives (0.9, 0.9, 0.9).
        if (ObjFood != null)
        {
            GameObject food = Instantiate(ObjFood, target);
            food.transform.localScale = Vector3.one * scale;
            food.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// BBQ builder. It follows the same clear-reset-switch flow as the seafood builder, but takes
    /// its assets from ManageSprite static fields, so no upgrade level is involved. Sprite dishes
    /// are 1 (beer, scale 0.5), 9 (soup, 0.5) and 10 (cheese, 1.3), and all of them hide the plate.
    /// IDs 2 to 8 map to LstFoodPrefab[ID - 2]; for example, ID 5 reads index 3, so that list needs
    /// at least 7 entries.
    /// </summary>
    void CheckInitFoodBBQ(int ID, Transform target, Vector3 pos, float scale, int IDHand)
    {
        // The prefab choice goes into this local rather than into ObjFood, although ObjFood is
        // still set to null below.
        GameObject _Food = null;
        DestroyFood(target);
        ObjFood = null;
        if (IDHand == 1)
        {
            LstImgProduct2[0].gameObject.SetActive(false);
            _disk1.GetComponent<Image>().enabled = true;
        }
        else if (IDHand == 2)
        {
            LstImgProduct2[1].gameObject.SetActive(false);
            _disk2.GetComponent<Image>().enabled = true;
        }
        switch (ID)
        {
            case 1:
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    // Reads entry 1 of LstSprBBQBeer, so that array needs at least two sprites.
                    // SetNativeSize followed by scale 0.5 shows the sprite at half its pixel size.
                    LstImgProduct2[0].sprite = ManageSprite.LstSprBBQBeer[1];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 0.5f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(1.2f, 17);
                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = ManageSprite.LstSprBBQBeer[1];
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 0.5f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(1.2f, 17);
                }
                break;
            case 2:
                _Food = ManageSprite.LstFoodPrefab[0];
                break;
            case 3:
                _Food = ManageSprite.LstFoodPrefab[1];
                break;
            case 4:
                _Food = ManageSprite.LstFoodPrefab[2];
                break;
            case 5:
                _Food = ManageSprite.LstFoodPrefab[3];
                break;
            case 6:
                _Food = ManageSprite.LstFoodPrefab[4];
                break;
            case 7:
                _Food = ManageSprite.LstFoodPrefab[5];
                break;
            case 8:
                _Food = ManageSprite.LstFoodPrefab[6];
                break;
            case 9:
                // The soup sprite is placed at x 1 for hand 1 and at x 0 for hand 2, both 15 units
                // up.
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = ManageSprite.BBQSprSoup;
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 0.5f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(1, 15f, 0);
                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = ManageSprite.BBQSprSoup;
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 0.5f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 15f, 0);
                }
                break;
            case 10:
                // The cheese is scaled to 1.3 times native size at (0, 21) in both hands.
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = ManageSprite.BBQSprCheese;
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 21f, 0);
                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = ManageSprite.BBQSprCheese;
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 21f, 0);
                }
                break;
        }
        // Runs only for IDs 2 to 8. Any other ID leaves the slot showing a sprite or, for unknown
        // IDs, just the plate.
        if (_Food != null)
        {
            GameObject _Foods = Instantiate(_Food, target);
            _Foods.transform.localScale = Vector3.one * scale;
            _Foods.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Like the BBQ and seafood builders, this one first turns the disk image back on for the hand.
    /// Only case 1 turns it off, so cases 2 to 17 always show the disk.
    /// </summary>
    void CheckInitPrefabFoodSteakhouse(int ID, Transform target, Vector3 pos, float scale, int IDHand)
    {
        GameObject _Food = null;
        DestroyFood(target);
        ObjFood = null;
        // Same reset as the other two builders. The sprite branches below turn their Image back
        // on.
        if (IDHand == 1)
        {
            LstImgProduct2[0].gameObject.SetActive(false);
            _disk1.GetComponent<Image>().enabled = true;
        }
        else if (IDHand == 2)
        {
            LstImgProduct2[1].gameObject.SetActive(false);
            _disk2.GetComponent<Image>().enabled = true;
        }
        switch (ID)
        {
            case 1:
                if (IDHand == 1)
                {
                    _disk1.GetComponent<Image>().enabled = false;
                    LstImgProduct2[0].gameObject.SetActive(true);
                    // The drink sprite name takes Votka_Up as its suffix. The sprite is shown at
                    // 0.7 of native size and lifted 25 units.
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 0.7f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(1.2f, 25);
                }
                else if (IDHand == 2)
                {
                    _disk2.GetComponent<Image>().enabled = false;
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 0.7f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(1.2f, 25);
                }
                break;
            case 2:
                // Cases 2 to 8 load "Bittet1_" to "Bittet7_" and cases 9 to 15 load "Duiga1_" to
                // "Duiga7_", each followed by the matching upgrade level. For example, ID 10 with
                // Duiga_Up 3 loads "Duiga2_3".
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet1_" + GameSetting.Bittet_Up);
                break;
            case 3:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet2_" + GameSetting.Bittet_Up);
                break;
            case 4:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet3_" + GameSetting.Bittet_Up);
                break;
            case 5:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet4_" + GameSetting.Bittet_Up);
                break;
            case 6:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet5_" + GameSetting.Bittet_Up);
                break;
            case 7:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet6_" + GameSetting.Bittet_Up);
                break;
            case 8:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet7_" + GameSetting.Bittet_Up);
                break;
            case 9:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga1_" + GameSetting.Duiga_Up);
                break;
            case 10:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga2_" + GameSetting.Duiga_Up);
                break;
            case 11:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga3_" + GameSetting.Duiga_Up);
                break;
            case 12:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga4_" + GameSetting.Duiga_Up);
                break;
            case 13:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga5_" + GameSetting.Duiga_Up);
                break;
            case 14:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga6_" + GameSetting.Duiga_Up);
                break;
            case 15:
                _Food = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga7_" + GameSetting.Duiga_Up);
                break;
            case 16:
                // Soup is scaled to 1.2 at x 1 for hand 1 and x 0 for hand 2. Item 17 uses scale
                // 1.3 at the same spot for both hands.
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.2f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(1f, 15);
                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.2f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0f, 15);
                }
                break;
            case 17:
                if (IDHand == 1)
                {
                    LstImgProduct2[0].gameObject.SetActive(true);
                    LstImgProduct2[0].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem");
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 21f, 0);
                }
                else if (IDHand == 2)
                {
                    LstImgProduct2[1].gameObject.SetActive(true);
                    LstImgProduct2[1].sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem");
                    LstImgProduct2[1].SetNativeSize();
                    LstImgProduct2[1].transform.localScale = Vector3.one * 1.3f;
                    LstImgProduct2[1].transform.localPosition = new Vector3(0, 21f, 0);
                }
                break;
        }
        // Instantiation happens for IDs 2 to 15. An ID with no case leaves a cleared slot with
        // only its plate.
        if (_Food != null)
        {
            GameObject _Foods = Instantiate(_Food, target);
            _Foods.transform.localScale = Vector3.one * scale;
            _Foods.transform.localPosition = pos;
        }
    }

    /// <summary>
    /// Draws a one-dish order in slot 1. It clears animations and scales, shows the bubble and
    /// plate 1, and deactivates plate 2. It then chooses the builder by restaurant. For restaurants
    /// 1, 3 and 4, each case calls OnDeActiveSeafood1 first (hide sprite, show btnDish1) and then
    /// the builder, which turns the sprite back on for sprite dishes. The cases differ only in the
    /// offset and scale they pass.
    /// </summary>
    public void CheckMaxFood1(int idfood)
    {
        // Logs the restaurant id to the Unity console at error level on every call.
        Debug.LogError("CheckMaxFood1 + IDrest " + GameSetting.IDRestaurant);
        ResetItem();
        BubbleOrder.SetActive(true);
        _disk1.gameObject.SetActive(true);
        _disk2.gameObject.SetActive(false);
        // NEU LA MON BBQ
        if (GameSetting.IDRestaurant == 1)
        {
            // BBQ and seafood place plate 1 at (8, 5); the steakhouse branch uses (8, 10).
            _disk1.transform.localPosition = new Vector3(8, 5f, 0);
            switch (idfood)
            {
                // An id with no case draws nothing new. The builder is not called, so LstFood1
                // keeps whatever it held and plate 1 stays visible.
                default:
                    break;
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitFoodBBQ(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    // These offsets and scales place the prefab under LstFood1. For BBQ sprite
                    // dishes 1, 9 and 10 they have no effect, because the builder uses its own
                    // sprite offsets.
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(-8, 0), 1f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(0, 4), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(-6, 0), 1, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, new Vector3(0, 1), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            _disk1.transform.localPosition = new Vector3(8, 5f, 0);
            switch (idfood)
            {
                default:
                    break;
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-8, 0), 1f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(0, 4), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(-6, 0), 1, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, new Vector3(0, 1), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 4)
        {
            _disk1.transform.localPosition = new Vector3(8, 10f, 0);
            switch (idfood)
            {
                default:
                    break;
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 11:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 12:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 13:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 14:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 15:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 1.1f, 1);
                    break;
                case 16:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 17:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idfood, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
        }
        // NEU KHONG PHAI LA MON 3D CUA BBQ VA STEAKHOUSE
        else
        {
            // Sprite-only restaurants use 0-based IDs, so idfood 1 becomes ID 0. TypeOrder 1 lays
            // out slot 1 alone, and isLeft is not read in that mode.
            SetScaleItem(idfood - 1, false, 1);
        }
    }
    /// <summary>
    /// Two-dish version: slot 1 gets idFood1, slot 2 gets idFood2, and both plates are shown. For
    /// the prefab restaurants, plate 1 goes to x -45 and plate 2 to x 64, at y 5, or y 10 for
    /// restaurant 4. Each slot then runs its own switch with the same offsets and scales as
    /// CheckMaxFood1.
    /// </summary>
    public void CheckMaxFood2(int idFood1, int idFood2)
    {
        ResetItem();
        BubbleOrder.SetActive(true);
        _disk1.gameObject.SetActive(true);
        _disk2.gameObject.SetActive(true);
        // NEU LA MON BBQ
        if (GameSetting.IDRestaurant == 1)
        {
            _disk1.transform.localPosition = new Vector3(-45, 5f, 0);
            _disk2.transform.localPosition = new Vector3(64, 5f, 0);
            // This switch has no default. An unmatched id skips the builder and leaves LstFood1 as
            // it was.
            switch (idFood1)
            {
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitFoodBBQ(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(-8, 0), 1f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(0, 4), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(-6, 0), 1, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, new Vector3(0, 1), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitFoodBBQ(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
            // Slot 2 mirrors slot 1 with OnDeActiveSeafood2, LstFood2 and IDHand 2, so the builder
            // changes _disk2 and LstImgProduct2[1].
            switch (idFood2)
            {
                default:
                    break;
                case 1:
                    OnDeActiveSeafood2();
                    // huy prefabFood
                    CheckInitFoodBBQ(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 2:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(-8, 0), 1f, 2);
                    break;
                case 3:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(-5, 0), 0.9f, 2);
                    break;
                case 4:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(-5, 0), 0.9f, 2);
                    break;
                case 5:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(0, 4), 0.9f, 2);
                    break;
                case 6:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(-6, 0), 1, 2);
                    break;
                case 7:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, new Vector3(0, 1), 1.3f, 2);
                    break;
                case 8:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 9:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 10:
                    OnDeActiveSeafood2();
                    CheckInitFoodBBQ(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 3)
        {
            // Seafood uses the same plate positions as BBQ. Only the builder differs.
            _disk1.transform.localPosition = new Vector3(-45, 5f, 0);
            _disk2.transform.localPosition = new Vector3(64, 5f, 0);
            switch (idFood1)
            {
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-8, 0), 1f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-5, 0), 0.9f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(0, 4), 0.9f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(-6, 0), 1, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, new Vector3(0, 1), 1.3f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFood(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
            switch (idFood2)
            {
                default:
                    break;
                case 1:
                    OnDeActiveSeafood2();
                    // huy prefabFood
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 2:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-8, 0), 1f, 2);
                    break;
                case 3:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-5, 0), 0.9f, 2);
                    break;
                case 4:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-5, 0), 0.9f, 2);
                    break;
                case 5:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(0, 4), 0.9f, 2);
                    break;
                case 6:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(-6, 0), 1, 2);
                    break;
                case 7:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, new Vector3(0, 1), 1.3f, 2);
                    break;
                case 8:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 9:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 10:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFood(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
            }
        }
        else if (GameSetting.IDRestaurant == 4)
        {
            // Steakhouse plates are lifted to y 10, matching the single-dish layout for this
            // restaurant.
            _disk1.transform.localPosition = new Vector3(-45, 10f, 0);
            _disk2.transform.localPosition = new Vector3(64, 10f, 0);
            switch (idFood1)
            {
                case 1:
                    OnDeActiveSeafood1();
                    // huy prefabFood
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 2:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 3:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 4:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 5:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 6:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 7:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 8:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 9:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 10:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 11:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 12:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.5f, 1);
                    break;
                case 13:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 14:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.2f, 1);
                    break;
                case 15:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 1.1f, 1);
                    break;
                case 16:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
                case 17:
                    OnDeActiveSeafood1();
                    CheckInitPrefabFoodSteakhouse(idFood1, LstFood1, Vector3.zero, 0.9f, 1);
                    break;
            }
            switch (idFood2)
            {
                default:
                    break;
                case 1:
                    OnDeActiveSeafood2();
                    // huy prefabFood
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 2:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 3:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 4:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 5:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 6:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 7:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 8:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 9:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 10:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 11:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 12:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.5f, 2);
                    break;
                case 13:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 14:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.2f, 2);
                    break;
                case 15:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 1.1f, 2);
                    break;
                case 16:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
                case 17:
                    OnDeActiveSeafood2();
                    CheckInitPrefabFoodSteakhouse(idFood2, LstFood2, Vector3.zero, 0.9f, 2);
                    break;
            }
        }
        else
        {
            // idFood2 is laid out first in the right slot and idFood1 second in the left slot.
            // Each matched SetScaleItem case ends with OnSetPosition, which copies both sprite
            // positions to both buttons. So when both ids match a case, the second call leaves
            // both buttons on their final sprites.
            SetScaleItem(idFood2 - 1, false, 2);
            SetScaleItem(idFood1 - 1, true, 2);
        }
    }

    /// <summary>
    /// Sprite layout for restaurants without 3D dishes. ID is 0-based and picks a sprite from
    /// ManageSprite. TypeOrder 1 draws slot 1 with plate x 8. TypeOrder 2 draws slot 2 at x 64 when
    /// isLeft is false, and slot 1 at x -45 when it is true. IDs 7, above 10 or negative match no
    /// case and change nothing, apart from the plate 2 deactivation at the start of TypeOrder 1.
    /// </summary>
    void SetScaleItem(int ID, bool isLeft, int TypeOrder)
    {
        if (TypeOrder == 1)
        {
            // The single-dish layout deactivates plate 2 again, as CheckMaxFood1 already did.
            _disk2.gameObject.SetActive(false);
            switch (ID)
            {
                default:
                    break;
                case 0:
                    // SetNativeSize resets the Image to the sprite's pixel size before scaling;
                    // for example, a 200-pixel-wide sprite at scale 0.4 ends up 80 units wide.
                    // LstSprBurger is read at indices 4 to 7, so it needs at least 8 entries, and
                    // LstSprHotdog at 5 and 6, so it needs at least 7.
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[4];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 1:
                    // Coffee (ID 1) is drawn without a plate and reads LstSprCoffee[1]. In this
                    // single layout the snack (ID 10) keeps its plate.
                    UnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprCoffee[1];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(3, 18f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 2:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[6];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 3:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[5];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 4:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[7];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.38f, 0.38f, 0.38f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 26.3f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 5:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprHotdog[5];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 6:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.LstSprHotdog[6];
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 8:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.SprPotato;
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(-2.5f, 20);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 9:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.SprMuffin;
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
                case 10:
                    OnActiveDish1();
                    LstImgProduct2[0].sprite = ManageSprite.SprSnack;
                    LstImgProduct2[0].SetNativeSize();
                    LstImgProduct2[0].transform.localScale = Vector3.one;
                    LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                    _disk1.transform.localPosition = new Vector3(8f, 0);
                    OnSetPosition();
                    break;
            }
        }
        else if (TypeOrder == 2)
        {
            // In the two-dish layout both coffee (1) and snack (10) hide the plate. Some scales
            // differ from the single layout; for example, ID 3 uses 0.37 here instead of 0.4, and
            // ID 4 uses 0.4 instead of 0.38.
            if (!isLeft)
            {
                switch (ID)
                {
                    default:
                        break;
                    case 0:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprBurger[4];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f);
                        // The slot 2 plate sits at (64, 0), at y 0 rather than the 5 or 10 used by
                        // the prefab restaurants.
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 1:
                        UnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprCoffee[1];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(3, 18f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 2:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprBurger[6];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 3:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprBurger[5];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.37f, 0.37f, 0.37f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 4:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprBurger[7];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 26.3f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 5:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprHotdog[5];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 15f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 6:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.LstSprHotdog[6];
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 15f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 8:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.SprPotato;
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(-2.5f, 20);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 9:
                        OnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.SprMuffin;
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one *0.5f;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                    case 10:
                        UnActiveDish2();
                        LstImgProduct2[1].sprite = ManageSprite.SprSnack;
                        LstImgProduct2[1].SetNativeSize();
                        LstImgProduct2[1].transform.localScale = Vector3.one;
                        LstImgProduct2[1].transform.localPosition = new Vector3(0, 22f);
                        _disk2.transform.localPosition = new Vector3(64f, 0);
                        OnSetPosition();
                        break;
                }
            }
            else
            {
                // The left slot uses LstImgProduct2[0] with plate 1 at (-45, 0). Otherwise it
                // follows the same table as the right slot.
                switch (ID)
                {
                    default:
                        break;
                    case 0:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[4];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 1:
                        UnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprCoffee[1];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(3, 18f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 2:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[6];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 3:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[5];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.37f, 0.37f, 0.37f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 4:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprBurger[7];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 26.3f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 5:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprHotdog[5];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 6:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.LstSprHotdog[6];
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 15f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 8:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.SprPotato;
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(-2.5f, 20);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 9:
                        OnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.SprMuffin;
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                    case 10:
                        UnActiveDish1();
                        LstImgProduct2[0].sprite = ManageSprite.SprSnack;
                        LstImgProduct2[0].SetNativeSize();
                        LstImgProduct2[0].transform.localScale = Vector3.one;
                        LstImgProduct2[0].transform.localPosition = new Vector3(0, 22f);
                        _disk1.transform.localPosition = new Vector3(-45f, 0);
                        OnSetPosition();
                        break;
                }
            }
        }
    }


    /// <summary>
    /// Tap handler for the bubble. It plays the click sound and caches the customer's idClick,
    /// _typePos and _typeMovePos, then stops if the customer is moving. Otherwise it plays the
    /// bubble effect. When the customer's MoveTarget is GOTOBAR or TAKEACHAIR, it appends the
    /// customer to a shared queue. Restaurant 2 uses the GameSetting lists, GamePlay and TypePos.
    /// Restaurants 1, 3 and 4 use the GameManage lists with _typeMovePos. Any other restaurant id
    /// gets only the sound and the effect.
    /// </summary>
    public void SelectStatus()
    {
        AudioManage.instance.PlayButtonClick();
        index = ObjCustomer.idClick;
        TypePos = ObjCustomer._typePos;
        _typeMovePos = ObjCustomer._typeMovePos;
        // The click sound and the cached fields are set even when the method returns here.
        if (ObjCustomer.IsMoving) return;
        BubbleEffect.BubbleEffect();
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                if (ObjCustomer.IsMoving)
                    return;
                // Any other MoveTarget skips the queue step entirely.
                if (ObjCustomer.MoveTarget == Target.GOTOBAR ||
                    ObjCustomer.MoveTarget == Target.TAKEACHAIR)
                {
                    // If the list is empty, this customer is also sent to PAYMENT at once;
                    // otherwise it is only appended. The id list and the position list are always
                    // appended together, so entry i of one matches entry i of the other.
                    if (GameSetting.ListId.Count == 0)
                    {
                        GameSetting.ListId.Add(index);
                        GameSetting.ListTypePos.Add(TypePos);
                        Singleton<GamePlay>.Instance.MoveCharacter(index, Target.PAYMENT);
                    }
                    else if (GameSetting.ListId.Count != 0)
                    {
                        GameSetting.ListId.Add(index);
                        GameSetting.ListTypePos.Add(TypePos);
                    }
                    // Overwritten with the value of the customer tapped last, whether or not it
                    // went first.
                    Singleton<GamePlay>.Instance.TypePos = TypePos;
                }
                break;
            case 1:
            case 3:
            case 4:
                if (ObjCustomer.IsMoving)
                    return;
                if (ObjCustomer.MoveTarget == Target.GOTOBAR ||
                    ObjCustomer.MoveTarget == Target.TAKEACHAIR)
                {
                    // Same empty check and paired appends as restaurant 2, but on GameManage's own
                    // lists and with _typeMovePos instead of _typePos.
                    if (Singleton<GameManage>.Instance.ListId.Count == 0)
                    {
                        Singleton<GameManage>.Instance.ListId.Add(index);
                        Singleton<GameManage>.Instance.ListTypePos.Add(_typeMovePos);
                        Singleton<GameManage>.Instance.MoveCharacter(index, Target.PAYMENT);
                    }
                    else if (Singleton<GameManage>.Instance.ListId.Count != 0)
                    {
                        Singleton<GameManage>.Instance.ListId.Add(index);
                        Singleton<GameManage>.Instance.ListTypePos.Add(_typeMovePos);
                    }
                    Singleton<GameManage>.Instance.TypePos = _typeMovePos; }
                break;
        }
    }

    /// <summary>
    /// This and the three methods below toggle only the plate's Image component. The plate
    /// GameObject keeps its active state.
    /// </summary>
    private void OnActiveDish1()
    {
        _disk1.GetComponent<Image>().enabled = true;
    }

    private void OnActiveDish2()
    {
        _disk2.GetComponent<Image>().enabled = true;
    }

    private void UnActiveDish1()
    {
        _disk1.GetComponent<Image>().enabled = false;
    }

    private void UnActiveDish2()
    {
        _disk2.GetComponent<Image>().enabled = false;
    }

    /// <summary>
    /// Copies each sprite's local position onto its button, so both buttons follow the sprites even
    /// when only one slot changed.
    /// </summary>
    private void OnSetPosition()
    {
        btnDish1.transform.localPosition = LstImgProduct2[0].transform.localPosition;
        btnDish2.transform.localPosition = LstImgProduct2[1].transform.localPosition;
    }

    /// <summary>
    /// Hides slot 1's sprite and its button together.
    /// </summary>
    private void OnDeActiveDish1()
    {
        LstImgProduct2[0].gameObject.SetActive(false);
        btnDish1.gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the sprite but shows the button. The 3D paths call it before the builder, so the
    /// button object is shown while a prefab, not the sprite, represents the dish.
    /// </summary>
    private void OnDeActiveSeafood1()
    {
        LstImgProduct2[0].gameObject.SetActive(false);
        btnDish1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Slot 2 counterpart: hides LstImgProduct2[1] and shows btnDish2.
    /// </summary>
    private void OnDeActiveSeafood2()
    {
        LstImgProduct2[1].gameObject.SetActive(false);
        btnDish2.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides slot 2's sprite and its button together.
    /// </summary>
    private void OnDeactiveDish2()
    {
        LstImgProduct2[1].gameObject.SetActive(false);
        btnDish2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows slot 1's sprite and its button together.
    /// </summary>
    private void OnSetActiveDish1()
    {
        LstImgProduct2[0].gameObject.SetActive(true);
        btnDish1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows slot 2's sprite and its button together.
    /// </summary>
    private void OnSetAciveDish2()
    {
        LstImgProduct2[1].gameObject.SetActive(true);
        btnDish2.gameObject.SetActive(true);
    }
}
