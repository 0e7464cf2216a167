/*
 * Drives what a character's two hands show while carrying food. Each hand has a root object, a
 * dish, an Image for foods drawn as one sprite, and a container transform that holds an
 * instantiated food prefab. The Init methods for the seafood, steak house and BBQ menus map a
 * numeric ID either to a sprite on the Image or to a prefab cloned into the container, after
 * clearing what the hand held. The Remove methods empty a hand and reset its type to NONE. The
 * ChangeHand methods pass the right hand's type over to the left hand.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Methods use the public references below without null checks, so each one must be assigned for
/// both hands before any method runs.
/// </summary>
public class ControlHandFood : MonoBehaviour
{
    /// <summary>
    /// Effects played when a hand receives food through the Init or ChangeHandLeft/Right methods;
    /// the BBQ Init methods skip them when playAnimation is false.
    /// </summary>
    public HandEffect _handEffectLeft;
    public HandEffect _handEffectRight;
    /// <summary>
    /// Root objects of each hand; the Init and ChangeHand methods activate them, and both
    /// ChangeHand methods deactivate the right one.
    /// </summary>
    public GameObject HandLeft;
    public GameObject HandRight;
    /// <summary>
    /// Dish objects drawn under food, shown or hidden on each call from OpenDish or Flip, and
    /// forced off for steak house ID 1 and BBQ IDs 1 and 9.
    /// </summary>
    public GameObject DishLeft, DishRight;
    /// <summary>
    /// Containers for cloned food prefabs; each Init method destroys all their children before
    /// adding at most one new clone.
    /// </summary>
    public Transform LstFoodLeft;
    public Transform LstFoodRight;
    /// <summary>
    /// Images for foods drawn as a single sprite; the Init methods hide them first, and only the
    /// sprite cases turn them back on.
    /// </summary>
    public Image FoodLeft;
    public Image FoodRight;
    public bool isLeft, isRight;
    /// <summary>
    /// Food type per hand; ChangeHand methods cast the right value to the left enum by its
    /// underlying number, and Remove methods reset it to NONE.
    /// </summary>
    public TypeFoodLeft TypeLeft;
    public TypeFoodRight TypeRight;

    #region Seafood Kitchen

    /// <summary>
    /// Moves the right hand's sprite food to the left hand. The cast keeps the underlying number,
    /// so the left type matches only where both enums use the same numbering. The left Image takes
    /// the right's sprite, native size, scale and local position; then the right hand is hidden and
    /// its type cleared. Only Image data is copied: prefab clones under LstFoodRight stay where
    /// they are, and FoodLeft's own active state is not changed.
    /// </summary>
    public void ChangeHand()
    {
        TypeLeft = (TypeFoodLeft)TypeRight;
        HandLeft.SetActive(true);
        FoodLeft.sprite = FoodRight.sprite;
        // SetNativeSize runs before the scale is copied, so the copied scale applies to the
        // sprite's pixel size, as it does on the right Image after its own Init.
        FoodLeft.SetNativeSize();
        FoodLeft.transform.localScale = FoodRight.transform.localScale;
        FoodLeft.transform.localPosition = FoodRight.transform.localPosition;
        HandRight.SetActive(false);
        TypeRight = TypeFoodRight.NONE;
    }

    /// <summary>
    /// Same hand-over of type and hand visibility as ChangeHand, but nothing visual is copied, so
    /// the left hand keeps whatever Image and container content it already had.
    /// </summary>
    public void ChangeHandSeafood()
    {
        TypeLeft = (TypeFoodLeft)TypeRight;
        HandLeft.SetActive(true);
        HandRight.SetActive(false);
        TypeRight = TypeFoodRight.NONE;
    }

    /// <summary>
    /// Puts a given sprite in the left hand at the given scale and local position, with Flip
    /// deciding whether the dish is visible. LstFoodLeft is not cleared and TypeLeft is not set, so
    /// callers handle both.
    /// </summary>
    public void ChangeHandLeft(Sprite Sprimg, Vector3 scale, Vector3 pos, bool Flip = false)
    {
        DishLeft.SetActive(Flip);
        _handEffectLeft.OnPlayEffect();
        HandLeft.SetActive(true);
        FoodLeft.gameObject.SetActive(true);
        FoodLeft.sprite = Sprimg;
        FoodLeft.SetNativeSize();
        FoodLeft.transform.localScale = scale;
        FoodLeft.transform.localPosition = pos;
    }

    /// <summary>
    /// Right-hand twin of ChangeHandLeft with the same rules: the container is not cleared and
    /// TypeRight is not set.
    /// </summary>
    public void ChangeHandRight(Sprite Sprimg, Vector3 scale, Vector3 pos, bool Flip = false)
    {
        DishRight.SetActive(Flip);
        _handEffectRight.OnPlayEffect();
        HandRight.SetActive(true);
        FoodRight.gameObject.SetActive(true);
        FoodRight.sprite = Sprimg;
        FoodRight.SetNativeSize();
        FoodRight.transform.localScale = scale;
        FoodRight.transform.localPosition = pos;
    }

    /// <summary>
    /// Scratch layout for the prefab clone in the steak house and BBQ Init methods, as local
    /// position and uniform scale. Both hands share them, so each such call resets them first;
    /// Vector2 values assigned to pos get z = 0.
    /// </summary>
    private Vector3 pos;
    private float _scaleFood;

    /// <summary>
    /// Fills the left hand with seafood item ID. IDs 1, 8 and 9 are sprites on FoodLeft; IDs 2 to 7
    /// are prefabs from the seafood bundle whose names gain one suffix per extra topping. Any other
    /// ID leaves the hand visible but empty, with the dish shown per OpenDish.
    /// </summary>
    public void InitFoodLeft(int ID, bool OpenDish = true)
    {
        _handEffectLeft.OnPlayEffect();
        HandLeft.SetActive(true);
        DishLeft.SetActive(OpenDish);
        // Unity defers Destroy to the end of the frame, so children stay in place and childCount
        // stays fixed during the loop, letting index i reach every child.
        for (int i = 0; i < LstFoodLeft.childCount; i++)
        {
            Destroy(LstFoodLeft.GetChild(i).gameObject);
        }
        // Hidden up front so a prefab case never also shows an old sprite; the sprite cases switch
        // it back on.
        FoodLeft.gameObject.SetActive(false);

        GameObject go = null;
        switch (ID)
        {
            case 1:
                FoodLeft.gameObject.SetActive(true);
                // The sprite name ends with GameSetting.Coca_Up, so the cup drawn follows that
                // setting's current value.
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                FoodLeft.SetNativeSize();
                // Position is set before scale here, but the two are independent; the cup sits 17
                // units above the Image's parent origin at scale 1.
                FoodLeft.transform.localPosition = new Vector3(0, 17);
                FoodLeft.transform.localScale = Vector3.one;
                break;
            case 2:
                // The prefab is looked up by bundle and name; it is only cloned further down,
                // after the switch.
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up);
                break;
            case 3:
                // Each added value adds a suffix: with Fish_Up 2 and Fish_Vegie_Up 1 the key
                // becomes "fish_food_2_1".
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up);
                break;
            case 4:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up + "_" + GameSetting.Fish_Sauce_Up);
                break;
            case 5:
                // The lobster keys follow the fish pattern, e.g. Lobster_Up 3 with
                // Lobster_Lemon_Up 1 and Lobster_Salad_Up 2 gives "lobster_food_3_1_2" in case 7.
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up);
                break;
            case 6:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up);
                break;
            case 7:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up + "_" + GameSetting.Lobster_Salad_Up);
                break;
            case 8:
                FoodLeft.gameObject.SetActive(true);
                // The soup sprite name carries GameSetting.Soup_Up; it is drawn at 0.8 scale,
                // slightly offset from the origin.
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one * 0.8f;
                FoodLeft.transform.localPosition = new Vector3(4.9f, -4.9f);
                break;
            case 9:
                FoodLeft.gameObject.SetActive(true);
                // A fixed name with no suffix, so this item looks the same whatever the settings
                // hold.
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(.7f, .7f, .7f);
                FoodLeft.transform.localPosition = new Vector3(0, -1);
                break;
        }
        // go stays null for sprite cases, for unknown IDs, or when the lookup returns null, and
        // then nothing is cloned.
        if (go != null)
        {
            // The clone is parented to LstFoodLeft, and its local position is then zeroed so it
            // sits at the container's origin; its scale stays as the prefab has it.
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodLeft);
            go1.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Right-hand twin of InitFoodLeft with the same ID table, bundle keys and layouts.
    /// </summary>
    public void InitFoodRight(int ID, bool OpenDish = true)
    {
        _handEffectRight.OnPlayEffect();
        HandRight.SetActive(true);
        DishRight.SetActive(OpenDish);
        // Works for the same reason as the left loop: destroyed children remain until the frame
        // ends, so no index is skipped.
        for (int i = 0; i < LstFoodRight.childCount; i++)
        {
            Destroy(LstFoodRight.GetChild(i).gameObject);
        }

        FoodRight.gameObject.SetActive(false);
        GameObject go = null;
        switch (ID)
        {
            case 1:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcup_full_" + GameSetting.Coca_Up);
                FoodRight.SetNativeSize();
                FoodRight.transform.localPosition = new Vector3(0, 17);
                FoodRight.transform.localScale = Vector3.one;
                break;
            case 2:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up);
                break;
            case 3:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up);
                break;
            case 4:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "fish_food_" + GameSetting.Fish_Up + "_" + GameSetting.Fish_Vegie_Up + "_" + GameSetting.Fish_Sauce_Up);
                break;
            case 5:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up);
                break;
            case 6:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up);
                break;
            case 7:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSeafood, "lobster_food_" + GameSetting.Lobster_Up + "_" + GameSetting.Lobster_Lemon_Up + "_" + GameSetting.Lobster_Salad_Up);
                break;
            case 8:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfsoup_" + GameSetting.Soup_Up);
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one * 0.8f;
                FoodRight.transform.localPosition = new Vector3(4.9f, -4.9f);
                break;
            case 9:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSeafood, "sfcheese");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(.7f, .7f, .7f);
                FoodRight.transform.localPosition = new Vector3(0, -1);
                break;
        }
        // Same null guard as the left side: only prefab cases with a found prefab produce a clone.
        if (go != null)
        {
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodRight);
            go1.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Empties the left hand. When GameSetting.IDRestaurant is 2 it hides the Image and destroys
    /// HandLeft's second child, if there is one. Otherwise it destroys the container's children if
    /// it has any, or hides the Image if it has none. TypeLeft is cleared in every branch, and
    /// HandLeft itself stays active.
    /// </summary>
    public void RemoveFoodLeft()
    {
        if (GameSetting.IDRestaurant == 2)
        {
            FoodLeft.gameObject.SetActive(false);
            // The childCount > 1 check guards GetChild(1), which would throw for a hand with one
            // or no children; the first child is never removed here.
            if(HandLeft.transform.childCount > 1)
            {
                Destroy(HandLeft.transform.GetChild(1).gameObject);
            }
        }
        else if (LstFoodLeft.childCount > 0)
        {
            // In this branch FoodLeft keeps its visibility; the Init methods already hid it
            // whenever they added a prefab.
            for (int i = 0; i < LstFoodLeft.childCount; i++)
            {
                Destroy(LstFoodLeft.GetChild(i).gameObject);
            }
        }
        else
        {
            // Reached only with an empty container, so the hand held a sprite item or nothing.
            FoodLeft.gameObject.SetActive(false);
        }
        TypeLeft = TypeFoodLeft.NONE;
    }

    /// <summary>
    /// Right-hand twin of RemoveFoodLeft with the same three branches and the same reset of the
    /// type.
    /// </summary>
    public void RemoveFoodRight()
    {
        if (GameSetting.IDRestaurant == 2)
        {
            FoodRight.gameObject.SetActive(false);
            if (HandRight.transform.childCount > 1)
            {
                Destroy(HandRight.transform.GetChild(1).gameObject);
            }
        }
        else if (LstFoodRight.childCount > 0)
        {
            for (int i = 0; i < LstFoodRight.childCount; i++)
            {
                Destroy(LstFoodRight.GetChild(i).gameObject);
            }
        }
        else
        {
            FoodRight.gameObject.SetActive(false);
        }        
        TypeRight = TypeFoodRight.NONE;
    }
    #endregion Seafood

    #region Steak house
    /// <summary>
    /// Steak house version. IDs 1, 16 and 17 are sprites. IDs 2 to 8 and 9 to 15 are two families
    /// of seven prefabs, suffixed with GameSetting.Bittet_Up or Duiga_Up and placed with a per-ID
    /// offset and scale. Unlike the seafood methods, OpenDish has no default value here.
    /// </summary>
    public void InitFoodLeftSH(int ID, bool OpenDish)
    {
        // Reset because the fields may still hold values from an earlier call on either hand; a
        // case that sets neither puts the clone at the origin with scale 1.
        pos = Vector2.zero;
        _scaleFood = 1;
        HandLeft.SetActive(true);
        _handEffectLeft.OnPlayEffect();
        DishLeft.SetActive(OpenDish);

        for (int i = 0; i < LstFoodLeft.childCount; i++)
        {
            Destroy(LstFoodLeft.GetChild(i).gameObject);
        }
        FoodLeft.gameObject.SetActive(false);

        GameObject go = null;
        switch (ID)
        {
            case 1:
                // Overrides OpenDish set just above, so this drink is always shown without a dish.
                DishLeft.SetActive(false);
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(.6f, .6f, .6f);
                FoodLeft.transform.localPosition = new Vector3(0, 20);
                break;
            case 2:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet1_" + GameSetting.Bittet_Up);
                // Cases 2 to 5 enlarge the clone to 1.2; e.g. ID 4 ends with local position (3.1,
                // 3.9, 0) and local scale (1.2, 1.2, 1.2).
                _scaleFood = 1.2f;
                pos = new Vector2(0, 3);
                break;
            case 3:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet2_" + GameSetting.Bittet_Up);
                // No pos is set for ID 3, so the clone keeps the zero position from the reset at
                // the top.
                _scaleFood = 1.2f;
                break;
            case 4:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet3_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                pos = new Vector2(3.1f, 3.9f);
                break;
            case 5:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet4_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                pos = new Vector2(3.9f, 2.5f);
                break;
            case 6:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet5_" + GameSetting.Bittet_Up);
                // From ID 6 on, _scaleFood stays at 1, so only the offset differs per item.
                pos = new Vector2(1.1f, 2.5f);
                break;
            case 7:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet6_" + GameSetting.Bittet_Up);
                pos = new Vector2(3.6f, 3);
                break;
            case 8:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet7_" + GameSetting.Bittet_Up);
                pos = new Vector2(3.6f, 2.4f);
                break;
            case 9:
                // The second family: ID 9 maps to "Duiga1_" and ID 15 to "Duiga7_", each followed
                // by GameSetting.Duiga_Up.
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga1_" + GameSetting.Duiga_Up);
                pos = new Vector2(0.3f, 0.3f);
                break;
            case 10:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga2_" + GameSetting.Duiga_Up);
                pos = new Vector2(2.4f, 7.2f);
                break;
            case 11:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga3_" + GameSetting.Duiga_Up);
                pos = new Vector2(4.4f, 7f);
                break;
            case 12:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga4_" + GameSetting.Duiga_Up);
                pos = new Vector2(3.4f, 1.7f);
                break;
            case 13:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga5_" + GameSetting.Duiga_Up);
                pos = new Vector2(4f, 6f);
                break;
            case 14:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga6_" + GameSetting.Duiga_Up);
                pos = new Vector2(5f, 9.3f);
                break;
            case 15:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga7_" + GameSetting.Duiga_Up);
                pos = new Vector2(3.1f, 4.7f);
                break;
            case 16:
                FoodLeft.gameObject.SetActive(true);
                // Fixed sprite names with no suffix, drawn on FoodLeft with the dish left as
                // OpenDish set it.
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = new Vector3(.7f, .7f, .7f);
                FoodLeft.transform.localPosition = new Vector3(0, -6);
                break;
            case 17:
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem");
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one;
                FoodLeft.transform.localPosition = Vector3.zero;
                break;
        }
        if (go != null)
        {
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodLeft);
            // Position and scale are set after parenting, so both are local to LstFoodLeft; e.g.
            // ID 9 gives (0.3, 0.3, 0) at scale 1.
            go1.transform.localPosition = pos;
            go1.transform.localScale = Vector3.one * _scaleFood;
        }
    }

    /// <summary>
    /// Right-hand twin of InitFoodLeftSH; Vector3.zero here and Vector2.zero on the left give the
    /// same position.
    /// </summary>
    public void InitFoodRightSH(int ID, bool OpenDish)
    {
        pos = Vector3.zero;
        _scaleFood = 1;
        HandRight.SetActive(true);
        _handEffectRight.OnPlayEffect();
        DishRight.SetActive(OpenDish);
        for (int i = 0; i < LstFoodRight.childCount; i++)
        {
            Destroy(LstFoodRight.GetChild(i).gameObject);
        }

        FoodRight.gameObject.SetActive(false);
        GameObject go = null;
        switch (ID)
        {
            case 1:
                // As on the left, this overrides OpenDish so the drink shows without a dish.
                DishRight.SetActive(false);
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shcup_full_" + GameSetting.Votka_Up);
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(.6f, .6f, .6f);
                FoodRight.transform.localPosition = new Vector3(0, 20);
                break;
            case 2:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet1_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                pos = new Vector2(0, 3);
                break;
            case 3:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet2_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                break;
            case 4:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet3_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                pos = new Vector2(3.1f, 3.9f);
                break;
            case 5:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet4_" + GameSetting.Bittet_Up);
                _scaleFood = 1.2f;
                pos = new Vector2(3.9f, 2.5f);
                break;
            case 6:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet5_" + GameSetting.Bittet_Up);
                pos = new Vector2(1.1f, 2.5f);
                break;
            case 7:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet6_" + GameSetting.Bittet_Up);
                pos = new Vector2(3.6f, 3);
                break;
            case 8:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Bittet7_" + GameSetting.Bittet_Up);
                pos = new Vector2(3.6f, 2.4f);
                break;
            case 9:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga1_" + GameSetting.Duiga_Up);
                pos = new Vector2(0.3f, 0.3f);
                break;
            case 10:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga2_" + GameSetting.Duiga_Up);
                pos = new Vector2(2.4f, 7.2f);
                break;
            case 11:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga3_" + GameSetting.Duiga_Up);
                pos = new Vector2(4.4f, 7f);
                break;
            case 12:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga4_" + GameSetting.Duiga_Up);
                pos = new Vector2(3.4f, 1.7f);
                break;
            case 13:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga5_" + GameSetting.Duiga_Up);
                pos = new Vector2(4f, 6f);
                break;
            case 14:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga6_" + GameSetting.Duiga_Up);
                pos = new Vector2(5f, 9.3f);
                break;
            case 15:
                go = GameSetting.Obj_FoodDone(GameSetting.myBundleSteakhouse, "Duiga7_" + GameSetting.Duiga_Up);
                pos = new Vector2(3.1f, 4.7f);
                break;
            case 16:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shsoup");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = new Vector3(.7f, .7f, .7f);
                FoodRight.transform.localPosition = new Vector3(0, -6);
                break;
            case 17:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = GameSetting.Sprite_FoodDone(GameSetting.myBundleSteakhouse, "shkem");
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one;
                FoodRight.transform.localPosition = Vector3.zero;
                break;
        }
        if (go != null)
        {
            // Same local placement as the left side, using the shared pos and _scaleFood set by
            // the matching case.
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodRight);
            go1.transform.localPosition = pos;
            go1.transform.localScale = Vector3.one * _scaleFood;
        }
    }
    #endregion SH

    #region BBQ
    /// <summary>
    /// BBQ version. Prefabs come from ManageSprite.LstFoodPrefab for IDs 2 to 8, and sprites from
    /// ManageSprite for IDs 1, 9 and 10. The offsets and scales for IDs 2 to 8 match steak house
    /// IDs 2 to 8. playAnimation false fills the hand without playing its effect.
    /// </summary>
    public void InitFoodLeftBBQ(int ID, bool OpenDish = true, bool playAnimation = true)
    {
        pos = Vector2.zero;
        _scaleFood = 1;
        HandLeft.SetActive(true);
        if (playAnimation) _handEffectLeft.OnPlayEffect();
        DishLeft.SetActive(OpenDish);

        for (int i = 0; i < LstFoodLeft.childCount; i++)
        {
            Destroy(LstFoodLeft.GetChild(i).gameObject);
        }
        FoodLeft.gameObject.SetActive(false);

        GameObject go = null;
        switch (ID)
        {
            case 1:
                DishLeft.SetActive(false);
                FoodLeft.gameObject.SetActive(true);
                // Uses the second entry of LstSprBBQBeer, so that list needs at least two sprites.
                FoodLeft.sprite = ManageSprite.LstSprBBQBeer[1];
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one * 0.4f;
                FoodLeft.transform.localPosition = new Vector3(6, 12);
                break;
            case 2:
                // The list index is ID minus 2, so ID 2 maps to entry 0 and ID 8 to entry 6, and
                // the list needs seven prefabs for these cases.
                go = ManageSprite.LstFoodPrefab[0];
                _scaleFood = 1.2f;
                pos = new Vector2(0, 3);
                break;
            case 3:
                go = ManageSprite.LstFoodPrefab[1];
                _scaleFood = 1.2f;
                break;
            case 4:
                go = ManageSprite.LstFoodPrefab[2];
                _scaleFood = 1.2f;
                pos = new Vector2(3.1f, 3.9f);
                break;
            case 5:
                go = ManageSprite.LstFoodPrefab[3];
                _scaleFood = 1.2f;
                pos = new Vector2(3.9f, 2.5f);
                break;
            case 6:
                go = ManageSprite.LstFoodPrefab[4];
                pos = new Vector2(1.1f, 2.5f);
                break;
            case 7:
                go = ManageSprite.LstFoodPrefab[5];
                pos = new Vector2(3.6f, 3);
                break;
            case 8:
                go = ManageSprite.LstFoodPrefab[6];
                pos = new Vector2(3.6f, 2.4f);
                break;

            case 9:
                // Like the beer in case 1, the soup forces the dish off whatever OpenDish was.
                DishLeft.SetActive(false);
                FoodLeft.gameObject.SetActive(true);
                FoodLeft.sprite = ManageSprite.BBQSprSoup;
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one * 0.4f;
                FoodLeft.transform.localPosition = new Vector3(3, -3);
                break;

            case 10:
                FoodLeft.gameObject.SetActive(true);
                // The cheese sprite keeps the dish as OpenDish set it, at scale 1 and two units
                // below the origin.
                FoodLeft.sprite = ManageSprite.BBQSprCheese;
                FoodLeft.SetNativeSize();
                FoodLeft.transform.localScale = Vector3.one;
                FoodLeft.transform.localPosition = new Vector3(0, -2);
                break;
        }
        if (go != null)
        {
            // The prefab comes straight from a list, with no bundle lookup, so go is null only
            // when that entry is null.
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodLeft);
            go1.transform.localPosition = pos;
            go1.transform.localScale = Vector3.one * _scaleFood;
        }
    }

    /// <summary>
    /// Right-hand twin of InitFoodLeftBBQ with the same list indices, sprites and layouts.
    /// </summary>
    public void InitFoodRightBBQ(int ID, bool OpenDish = true, bool playAnimation = true)
    {
        pos = Vector3.zero;
        _scaleFood = 1;
        HandRight.SetActive(true);
        // The right-hand effect is skipped on the same condition as on the left.
        if (playAnimation) _handEffectRight.OnPlayEffect();
        DishRight.SetActive(OpenDish);
        for (int i = 0; i < LstFoodRight.childCount; i++)
        {
            Destroy(LstFoodRight.GetChild(i).gameObject);
        }

        FoodRight.gameObject.SetActive(false);
        GameObject go = null;
        switch (ID)
        {
            case 1:
                DishRight.SetActive(false);
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = ManageSprite.LstSprBBQBeer[1];
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one * 0.4f;
                FoodRight.transform.localPosition = new Vector3(6, 12);
                break;
            case 2:
                go = ManageSprite.LstFoodPrefab[0];
                _scaleFood = 1.2f;
                pos = new Vector2(0, 3);
                break;
            case 3:
                go = ManageSprite.LstFoodPrefab[1];
                _scaleFood = 1.2f;
                break;
            case 4:
                go = ManageSprite.LstFoodPrefab[2];
                _scaleFood = 1.2f;
                pos = new Vector2(3.1f, 3.9f);
                break;
            case 5:
                go = ManageSprite.LstFoodPrefab[3];
                _scaleFood = 1.2f;
                pos = new Vector2(3.9f, 2.5f);
                break;
            case 6:
                go = ManageSprite.LstFoodPrefab[4];
                pos = new Vector2(1.1f, 2.5f);
                break;
            case 7:
                go = ManageSprite.LstFoodPrefab[5];
                pos = new Vector2(3.6f, 3);
                break;
            case 8:
                go = ManageSprite.LstFoodPrefab[6];
                pos = new Vector2(3.6f, 2.4f);
                break;

            case 9:
                DishRight.SetActive(false);
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = ManageSprite.BBQSprSoup;
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one * 0.4f;
                FoodRight.transform.localPosition = new Vector3(3, -3);
                break;

            case 10:
                FoodRight.gameObject.SetActive(true);
                FoodRight.sprite = ManageSprite.BBQSprCheese;
                FoodRight.SetNativeSize();
                FoodRight.transform.localScale = Vector3.one;
                FoodRight.transform.localPosition = new Vector3(0, -2);
                break;
        }
        if (go != null)
        {
            // The clone is parented to LstFoodRight, and the shared pos and _scaleFood set by the
            // case give its local layout.
            GameObject go1 = Instantiate(go, Vector3.zero, Quaternion.identity, LstFoodRight);
            go1.transform.localPosition = pos;
            go1.transform.localScale = Vector3.one * _scaleFood;
        }
    }
    #endregion BBQ
}
