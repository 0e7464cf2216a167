/*
 * Picks one dish for the current restaurant, shows its ingredient sprites on one of three panels,
 * and puts the finished dish in an icon. Start reads GameSetting.IDRestaurant and a chain of
 * per-restaurant "keyNopen" flags, and the highest flag present sets how many dishes can be drawn.
 * When GameSetting.Num_Levels equals a fixed value and MapController.instance exists, the next
 * dish is forced and the next flag is written. The chosen index goes to one of four OnSetData
 * methods, which build a sprite array and pass it to OnSetDataPanel0, 1 or 2. Each panel method
 * activates only its own panel, fills its boxes in order and calls OnSetImg with the same array.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRandomFoodHandle : MonoBehaviour
{
    /// <summary>
    /// Only one of these panels is active after Start. Which one depends on the sprite array the
    /// chosen dish builds: the shown calls pass four entries to panel0, five to panel1 and six to
    /// panel2.
    /// </summary>
    public GameObject panel0, panel1, panel2;
    /// <summary>
    /// Box i of the active panel gets entry i of the dish array, so each box array must be no
    /// longer than the arrays sent to its panel method, or the copy loop throws.
    /// </summary>
    public Image[] imgBox0, imgBox1, imgBox2;
    /// <summary>
    /// The OnSetData methods index these arrays with constants. The largest indexes used are burger
    /// 8 and complete burger 5, BBQ 8 and 6, seafood 8 and 6, and steak house 9 and 10. Any shorter
    /// array makes the matching case throw IndexOutOfRangeException.
    /// </summary>
    public Sprite[] spriteFoodBurger;
    public Sprite[] spriteFoodCompleteBurger;
    public Sprite[] spriteFoodBBQ;
    public Sprite[] spriteFoodCompleteBBQ;
    public Sprite[] spriteFoodSeafood;
    public Sprite[] spriteFoodCompleteSeafood;
    public Sprite[] spriteFoodSteakHouse;
    public Sprite[] spriteFoodCompleteSteakHouse;
    /// <summary>
    /// Receives the last sprite of whatever array reaches a panel method, and every shown call site
    /// puts a complete-dish sprite there.
    /// </summary>
    public Image imgIcon;

    /// <summary>
    /// Holds the dish index chosen in Start. It is only read inside Start.
    /// </summary>
    int rand;

    /// <summary>
    /// Each forced unlock writes the next flag. On later runs the branch above it is taken instead,
    /// so that dish is forced once and then joins the random pool.
    /// </summary>
    private void Start()
    {
        // Flags are tested from highest to lowest, so only the newest unlock decides the range.
        // The restaurant id is appended to every key, so "key4open2" here is separate from
        // "key4open1" in the branch for id 1.
        if (GameSetting.IDRestaurant == 2) // BBQ
        {
            // Random.Range with int arguments excludes the upper bound, so here any index from 0
            // to 5 can come out.
            if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key3open" + GameSetting.IDRestaurant))
            {
                // Example: with key3open set but not key4open, a run where Num_Levels is 25 and a
                // MapController instance exists shows dish 5 and sets key4open. Otherwise
                // Random.Range(0, 5) gives 0 to 4. The instance is tested with Unity's
                // object-to-bool conversion, which is false for null or destroyed objects.
                if (GameSetting.Num_Levels == 25 && MapController.instance)
                {
                    rand = 5;
                    // The flag is tested with PlayerPrefs.HasKey but written through
                    // UserDataUtils.SetInt, so progress only advances if both use the same stored
                    // keys.
                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 5);
                }
            }
            else if (PlayerPrefs.HasKey("key2open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 18 && MapController.instance)
                {
                    rand = 4;
                    UserDataUtils.SetInt("key3open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 4);
                }
            }
            else if (PlayerPrefs.HasKey("key1open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 12 && MapController.instance)
                {
                    rand = 3;
                    UserDataUtils.SetInt("key2open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 3);
                }
            }
            else
            {
                if (GameSetting.Num_Levels == 3 && MapController.instance)
                {
                    rand = 2;
                    UserDataUtils.SetInt("key1open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    // Random.Range(0, 1) can only return 0, so before the first unlock this
                    // restaurant shows dish 0.
                    rand = Random.Range(0, 1);
                }
            }
            // Values reaching this call lie from 0 to 5, and each has a case in OnSetDataBurger.
            OnSetDataBurger(rand);
        }
        else if (GameSetting.IDRestaurant == 1) // Burger
        {
            if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                // Gives 0 to 6, covering every case of OnSetDataBBQ, which this branch calls.
                rand = Random.Range(0, 7);
            }
            else if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                // The thresholds for this restaurant are 3, 5, 11 and 13, and they force dishes 1,
                // 2, 4 and 6. This chain starts at key4open rather than key1open.
                if (GameSetting.Num_Levels == 13&& MapController.instance)
                {
                    rand = 6;
                    UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 5);
                }
            }
            else if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 11 && MapController.instance)
                {
                    rand = 4;
                    UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    // Example: key5open set without key6open gives dish 4 when Num_Levels is 11,
                    // otherwise Random.Range(0, 3) gives 0 to 2.
                    rand = Random.Range(0, 3);
                }
            }
            else if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 5 && MapController.instance)
                {
                    rand = 2;
                    UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 2);
                }
            }
            else
            {
                // This is the first unlock check for this restaurant. With no flag and no
                // threshold match, the dish stays at 0.
                if (GameSetting.Num_Levels == 3 && MapController.instance)
                {
                    rand = 1;
                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = 0;
                }
            }
            OnSetDataBBQ(rand);
        }
        else if (GameSetting.IDRestaurant == 3) // Seafood
        {
            // Flags key4open to key8open apply to this restaurant, with thresholds 4, 6, 10, 20
            // and 23 forcing dishes 1 to 5 in turn. Once key8open is set, all six seafood cases
            // can be drawn.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 23 && MapController.instance)
                {
                    rand = 5;
                    UserDataUtils.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 5);
                }
            }
            else if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 20 && MapController.instance)
                {
                    rand = 4;
                    UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 4);
                }
            }
            else if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 10 && MapController.instance)
                {
                    rand = 3;
                    UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 3);
                }
            }
            else if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 6 && MapController.instance)
                {
                    rand = 2;
                    UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 2);
                }
            }
            else
            {
                if (GameSetting.Num_Levels == 4 && MapController.instance)
                {
                    rand = 1;
                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = 0;
                }
            }
            OnSetDataSeafood(rand);
        }
        else // Steakhouse
        {
            // Any IDRestaurant other than 1, 2 or 3 lands here. The thresholds are 3, 5, 7, 15 and
            // 17 and they force dishes 1 to 5. The flag names match the seafood branch, but the
            // appended id keeps the stored keys separate.
            if (PlayerPrefs.HasKey("key8open" + GameSetting.IDRestaurant))
            {
                rand = Random.Range(0, 6);
            }
            else if (PlayerPrefs.HasKey("key7open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 17 && MapController.instance)
                {
                    rand = 5;
                    UserDataUtils.SetInt("key8open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 5);
                }
            }
            else if (PlayerPrefs.HasKey("key6open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 15 && MapController.instance)
                {
                    rand = 4;
                    UserDataUtils.SetInt("key7open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 4);
                }
            }
            else if (PlayerPrefs.HasKey("key5open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 7 && MapController.instance)
                {
                    rand = 3;
                    UserDataUtils.SetInt("key6open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 3);
                }
            }
            else if (PlayerPrefs.HasKey("key4open" + GameSetting.IDRestaurant))
            {
                if (GameSetting.Num_Levels == 5 && MapController.instance)
                {
                    rand = 2;
                    UserDataUtils.SetInt("key5open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = Random.Range(0, 2);
                }
            }
            else
            {
                if (GameSetting.Num_Levels == 3 && MapController.instance)
                {
                    rand = 1;
                    UserDataUtils.SetInt("key4open" + GameSetting.IDRestaurant, 1);
                }
                else
                {
                    rand = 0;
                }
            }
            OnSetDataSteakHouse(rand);
        }
    }

    /// <summary>
    /// Pairs of ids share a panel: 0 and 1 use panel0, 2 and 3 use panel1, 4 and 5 use panel2. Even
    /// ids build on ingredients 0, 1 and 4, and odd ids on 2, 3 and 5. An id outside 0 to 5 matches
    /// no case and leaves the panels and icon unchanged.
    /// </summary>
    private void OnSetDataSteakHouse(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[] { spriteFoodSteakHouse[0],spriteFoodSteakHouse[1], spriteFoodSteakHouse[4],spriteFoodCompleteSteakHouse[0]});
                break;
            case 1:
                OnSetDataPanel0(new Sprite[] { spriteFoodSteakHouse[2], spriteFoodSteakHouse[3], spriteFoodSteakHouse[5] , spriteFoodCompleteSteakHouse[8] });
                break;
            case 2:
                OnSetDataPanel1(new Sprite[] { spriteFoodSteakHouse[0], spriteFoodSteakHouse[1], spriteFoodSteakHouse[4], spriteFoodSteakHouse[6], spriteFoodCompleteSteakHouse[1] });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[] { spriteFoodSteakHouse[2], spriteFoodSteakHouse[3], spriteFoodSteakHouse[7], spriteFoodSteakHouse[5], spriteFoodCompleteSteakHouse[9] });
                break;
            case 4:
                OnSetDataPanel2(new Sprite[] { spriteFoodSteakHouse[0], spriteFoodSteakHouse[1], spriteFoodSteakHouse[4], spriteFoodSteakHouse[6], spriteFoodSteakHouse[8], spriteFoodCompleteSteakHouse[3] });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[] { spriteFoodSteakHouse[2], spriteFoodSteakHouse[3], spriteFoodSteakHouse[5], spriteFoodSteakHouse[7], spriteFoodSteakHouse[9], spriteFoodCompleteSteakHouse[10] });
                break;
        }
    }

    /// <summary>
    /// Dishes 0 to 3 use four sprites on panel0, and dishes 4 and 5 use five on panel1. Other ids
    /// change nothing.
    /// </summary>
    private void OnSetDataSeafood(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[] { spriteFoodSeafood[0], spriteFoodSeafood[1], spriteFoodSeafood[2], spriteFoodCompleteSeafood[0] });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[] { spriteFoodSeafood[3], spriteFoodSeafood[4], spriteFoodSeafood[2], spriteFoodCompleteSeafood[1] });
                break;
            case 2:
                OnSetDataPanel0(new Sprite[] { spriteFoodSeafood[0], spriteFoodSeafood[1], spriteFoodSeafood[5], spriteFoodCompleteSeafood[3] });
                break;
            case 3:
                OnSetDataPanel0(new Sprite[] { spriteFoodSeafood[3], spriteFoodSeafood[4], spriteFoodSeafood[7], spriteFoodCompleteSeafood[5] });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[] { spriteFoodSeafood[0], spriteFoodSeafood[1], spriteFoodSeafood[6], spriteFoodSeafood[5], spriteFoodCompleteSeafood[4] });
                break;
            case 5:
                OnSetDataPanel1(new Sprite[] { spriteFoodSeafood[3], spriteFoodSeafood[4], spriteFoodSeafood[8], spriteFoodSeafood[7], spriteFoodCompleteSeafood[6] });
                break;
        }
    }

    /// <summary>
    /// Here the panel follows each case rather than index order: 0, 1 and 5 use panel0, 2, 3 and 6
    /// use panel1, and 4 uses panel2. Ids outside 0 to 6 change nothing.
    /// </summary>
    private void OnSetDataBBQ(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[] { spriteFoodBBQ[0], spriteFoodBBQ[1], spriteFoodBBQ[2] , spriteFoodCompleteBBQ[0] });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[] { spriteFoodBBQ[5], spriteFoodBBQ[6], spriteFoodBBQ[7] , spriteFoodCompleteBBQ[4] });
                break;
            case 2:
                // This array has five entries and goes to panel 1, which has five boxes, so the
                // last entry fills the dish box and also becomes the icon.
                OnSetDataPanel1(new Sprite[] { spriteFoodBBQ[0], spriteFoodBBQ[1], spriteFoodBBQ[2], spriteFoodBBQ[3], spriteFoodCompleteBBQ[1] });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[] { spriteFoodBBQ[0], spriteFoodBBQ[1], spriteFoodBBQ[2], spriteFoodBBQ[4], spriteFoodCompleteBBQ[2] });
                break;
            case 4:
                OnSetDataPanel2(new Sprite[] { spriteFoodBBQ[0], spriteFoodBBQ[1], spriteFoodBBQ[2], spriteFoodBBQ[3], spriteFoodBBQ[4], spriteFoodCompleteBBQ[3] });
                break;
            case 5:
                OnSetDataPanel0(new Sprite[] { spriteFoodBBQ[5], spriteFoodBBQ[6], spriteFoodBBQ[8], spriteFoodCompleteBBQ[5] });
                break;
            case 6:
                OnSetDataPanel1(new Sprite[] { spriteFoodBBQ[5], spriteFoodBBQ[6], spriteFoodBBQ[7], spriteFoodBBQ[8], spriteFoodCompleteBBQ[6] });
                break;
        }
    }

    /// <summary>
    /// Ids 0 to 2 go to panel0, 3 and 4 to panel1, and 5 and 6 to panel2. Other ids change nothing.
    /// </summary>
    private void OnSetDataBurger(int idFood)
    {
        switch (idFood)
        {
            case 0:
                OnSetDataPanel0(new Sprite[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[2], spriteFoodCompleteBurger[0] });
                break;
            case 1:
                OnSetDataPanel0(new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5], spriteFoodCompleteBurger[1] });
                break;
            case 2:
                OnSetDataPanel0(new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[5], spriteFoodCompleteBurger[1] });
                break;
            case 3:
                OnSetDataPanel1(new Sprite[] { spriteFoodBurger[3], spriteFoodBurger[4], spriteFoodBurger[8], spriteFoodBurger[5], spriteFoodCompleteBurger[5] });
                break;
            case 4:
                OnSetDataPanel1(new Sprite[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[7], spriteFoodBurger[2], spriteFoodCompleteBurger[2] });
                break;
            case 5:
                OnSetDataPanel2(new Sprite[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[2], spriteFoodBurger[6], spriteFoodBurger[7], spriteFoodCompleteBurger[4] });
                break;
            case 6:
                OnSetDataPanel2(new Sprite[] { spriteFoodBurger[0], spriteFoodBurger[1], spriteFoodBurger[2], spriteFoodBurger[6], spriteFoodBurger[7], spriteFoodCompleteBurger[4] });
                break;
        }
    }

    /// <summary>
    /// Switching the panels before filling keeps exactly one visible. The loop is bounded by
    /// imgBox0.Length, so spare array entries fill no box but still reach OnSetImg.
    /// </summary>
    private void OnSetDataPanel0(Sprite[] spriteFood)
    {
        panel0.SetActive(true);
        panel1.SetActive(false);
        panel2.SetActive(false);
        for (int i = 0; i < imgBox0.Length; i++)
        {
            // If spriteFood is shorter than imgBox0, this throws after the panel has already
            // switched and before the icon is set.
            imgBox0[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    private void OnSetDataPanel1(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(true);
        panel2.SetActive(false);
        for (int i = 0; i < imgBox1.Length; i++)
        {
            // Same bound as panel0: spriteFood needs at least imgBox1.Length entries.
            imgBox1[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    private void OnSetDataPanel2(Sprite[] spriteFood)
    {
        panel0.SetActive(false);
        panel1.SetActive(false);
        panel2.SetActive(true);
        for (int i = 0; i < imgBox2.Length; i++)
        {
            // spriteFood needs at least imgBox2.Length entries, which is six for the shown calls.
            imgBox2[i].sprite = spriteFood[i];
        }
        OnSetImg(spriteFood);
    }

    private void OnSetImg(Sprite[] spriteFood)
    {
        // Example: steak house dish 1 passes four sprites, so index 3 gives
        // spriteFoodCompleteSteakHouse[8]. An empty array would throw.
        imgIcon.sprite = spriteFood[spriteFood.Length - 1];
    }
}
