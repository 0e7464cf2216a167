/*
 * Runs the in-level panel for three boosts: speed, patience and fast cook. It shows each boost's
 * count from GameSupport.GameData and hides the lock overlays once a boost's tutorial key exists
 * or the saved Levels_1 value passes 4, 5 or 6. It spends a boost when its button handler runs.
 * Start sets the static Instance and fills the counts, and OnEnable resizes the panel and reruns
 * hideLockBoost. Each UsingBoost handler shows a warning while its boost is locked, opens
 * popupInfoBoost with a price when none are left, and otherwise lowers the stored count, applies
 * the effect and logs the use for analytics.
 */
using System.Collections.Generic;
using Facebook.Unity;
using GameSupport;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class BoostGameplay : MonoBehaviour
{
    /// <summary>
    /// Suffixes 1 to 3 pair with indexes 0 to 2 of the Lst arrays: speed, patience, fast cook, as
    /// the tutorial keys in the handlers show.
    /// </summary>
    [SerializeField] private GameObject ObjLock1;
    [SerializeField] private GameObject ObjLock2;
    [SerializeField] private GameObject ObjLock3;
    [SerializeField] private GameObject ObjUnlock1;
    [SerializeField] private GameObject ObjUnlock2;
    [SerializeField] private GameObject ObjUnlock3;
    [SerializeField] private GameObject ObjWarning1;
    [SerializeField] private GameObject ObjWarning2;
    [SerializeField] private GameObject ObjWarning3;
    [SerializeField] private RectTransform rect;
    /// <summary>
    /// Assigned in Start, not Awake, so scripts that read it before this object's first Start still
    /// see whatever was stored before.
    /// </summary>
    public static BoostGameplay Instance;

    [Header("Sprite Handle")] [SerializeField] private Sprite spriteCircleRed;
    [Header("Sprite Handle")] [SerializeField] private Sprite spriteCircleGreen;
    [Header("Sprite Handle")] [SerializeField] private Sprite spriteBGGreen;
    [Header("Sprite Handle")] [SerializeField] private Sprite spriteBGRed;
    [SerializeField] public Text txtNumBoost1;
    [SerializeField] public Text txtNumBoost2;
    [SerializeField] public Text txtNumBoost3;
    /// <summary>
    /// A visible checkmark means the boost is active for this level; UsingBoost1 and UsingBoost3
    /// return early while theirs is on.
    /// </summary>
    [SerializeField] private Image[] LstCheck;
    [SerializeField] private Image[] LstPlus;
    [SerializeField] public GameObject popupInfoBoost;
    [SerializeField] private Image[] LstItemBoost;

    /// <summary>
    /// A zero count shows "+" next to the buy popup's button; any other count is printed as is,
    /// e.g. boostPatience 3 shows "3".
    /// </summary>
    public void ResetNumBoost()
    {
        if (GameSupport.GameData.boostShoeSpeed == 0)
        {
            txtNumBoost1.text = "+";
        }
        else
        {
            txtNumBoost1.text = "" + GameSupport.GameData.boostShoeSpeed;
        }

        if (GameSupport.GameData.boostPatience == 0)
        {
            txtNumBoost2.text = "+";
        }
        else
        {
            txtNumBoost2.text = "" + GameSupport.GameData.boostPatience;
        }

        if (GameSupport.GameData.boostFastCook == 0)
        {
            txtNumBoost3.text = "+";
        }
        else
        {
            txtNumBoost3.text = "" + GameSupport.GameData.boostFastCook;
        }
    }

    private void OnEnable()
    {
        // Only screens wider than 1920 pixels get the 55-unit left shift and 1.3x scale; a repeat
        // enable writes the same values again.
        if (UnityEngine.Screen.width > 1920)
        {
            rect.anchoredPosition = new Vector2(-55f, 0);
            rect.transform.localScale = Vector3.one * 1.3f;
        }

        // Runs on every enable, so boosts unlocked since the panel was last shown lose their
        // overlays.
        hideLockBoost();
    }

    /// <summary>
    /// Applies only in restaurant 1, before the boost's tutorial has run: level 4 reveals the speed
    /// unlock overlay and level 6 the fast-cook one; patience at level 5 is in CheckUnlockBooost2.
    /// </summary>
    public void CheckUnlockBoost()
    {
        if (GameSetting.Num_Levels == 4 && !PlayerPrefs.HasKey("TutorialSpeed") && GameSetting.IDRestaurant == 1)
        {
            ObjUnlock1.SetActive(true);
            ObjLock1.SetActive(false);
            LstPlus[0].gameObject.SetActive(true);
        }

        if (GameSetting.Num_Levels == 6 && !PlayerPrefs.HasKey("TutorialFastcook") && GameSetting.IDRestaurant == 1)
        {
            ObjUnlock3.SetActive(true);
            ObjLock3.SetActive(false);
            LstPlus[2].gameObject.SetActive(true);
        }
    }

    public void CheckUnlockBooost2()
    {
        if (GameSetting.Num_Levels == 5 && !PlayerPrefs.HasKey("TutorialPatience") && GameSetting.IDRestaurant == 1)
        {
            ObjUnlock2.SetActive(true);
            ObjLock2.SetActive(false);
            LstPlus[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Each boost is checked on its own: e.g. Levels_1 = 5 clears speed (needs &gt; 4) but not
    /// patience (needs &gt; 5). GetInt gives 0 for a missing key, so a fresh save with no tutorial
    /// keys clears nothing. This only hides overlays and never restores them.
    /// </summary>
    public void hideLockBoost()
    {
        if (PlayerPrefs.HasKey("TutorialSpeed") || PlayerPrefs.GetInt("Levels_1") > 4)
        {
            ObjLock1.SetActive(false);
            ObjUnlock1.SetActive(false);
            LstPlus[0].gameObject.SetActive(true);
        }

        if (PlayerPrefs.HasKey("TutorialPatience") || PlayerPrefs.GetInt("Levels_1") > 5)
        {
            ObjLock2.SetActive(false);
            ObjUnlock2.SetActive(false);
            LstPlus[1].gameObject.SetActive(true);
        }

        if (PlayerPrefs.HasKey("TutorialFastcook") || PlayerPrefs.GetInt("Levels_1") > 6)
        {
            ObjLock3.SetActive(false);
            ObjUnlock3.SetActive(false);
            LstPlus[2].gameObject.SetActive(true);
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
        Instance = this;
        ResetNumBoost();
    }

    public void UsingBoost1()
    {
        AudioManage.instance.PlayButtonClick();
        // This is the exact negation of hideLockBoost's speed test, so the warning appears just
        // while the boost would still show as locked.
        if (!PlayerPrefs.HasKey("TutorialSpeed") && PlayerPrefs.GetInt("Levels_1") <= 4)
        {
            ObjWarning1.SetActive(true);
        }
        else
        {
            // Stops a second speed boost from being spent in the same level while the checkmark is
            // shown.
            if (LstCheck[0].gameObject.activeSelf) { return; }

            if (GameSupport.GameData.boostShoeSpeed >0)
            {
                // The count drops before the effect is applied, and the counter text is hidden
                // rather than updated.
                GameSupport.GameData.boostShoeSpeed -= 1;
                LstCheck[0].gameObject.SetActive(true);
                GameSetting.UsingBoostSpeed();
                LstItemBoost[0].sprite = Resources.Load<Sprite>("BoostGameplay/bst-4b");
                LstItemBoost[0].raycastTarget = false;
                txtNumBoost1.gameObject.SetActive(false);
                LstPlus[0].sprite = spriteCircleGreen;
                Dictionary<string, object> paramsValues = new Dictionary<string, object>();
                // Both the event name and the key carry strVersion; the value logged is the
                // current level number.
                paramsValues["Use_Boost_4_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_4_v" + GameSetting.strVersion, 1, paramsValues);
                MyFirebaseTracking.UseBoost(4);
                GameSetting.Count_Speed += 1;
            }
            else
            {
                popupInfoBoost.SetActive(true);
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1,
                    LocalizationManager.GetTranslation("Boost1"), GameSetting.PriceSpeedCharacter.ToString(),
                    LocalizationManager.GetTranslation("Boost7"));
            }
        }
    }

    /// <summary>
    /// Kept as a field but set back to false after each successful spend, and the early return only
    /// happens while it is false, so each call starts from false.
    /// </summary>
    private bool anyCustomerBoosted;

    public void UsingBoost2()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("TutorialPatience") && PlayerPrefs.GetInt("Levels_1") <= 5)
        {
            ObjWarning2.SetActive(true);
        }
        else
        {
            // Patience has no checkmark guard, so it can be used again and again while the count
            // lasts.
            if (GameSupport.GameData.boostPatience > 0)
            {
                for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
                {
                    CustomerObject cus = GameSetting.LstCustomerCreate[i];
                    if (cus.isOrder)
                    {
                        // Each customer still waiting on an order gets TIME_CUS plus
                        // OnGetDeltaSpeed() added to its timer.
                        cus.StatusObj.TimeLest.AddTimesBoost(GameSetting.TIME_CUS + GameSupport.GameData.OnGetDeltaSpeed());

                        anyCustomerBoosted = true;
                    }
                }

                // With no customer ordering, nothing is spent or logged.
                if (!anyCustomerBoosted)return;

                GameSupport.GameData.boostPatience -= 1;
                // The text is updated in place because the button stays usable after a patience
                // use.
                if (GameSupport.GameData.boostPatience > 0)
                {
                    txtNumBoost2.text = "" + GameSupport.GameData.boostPatience;
                }
                else
                {
                    txtNumBoost2.text = "+";
                }
                Dictionary<string, object> paramsValues = new Dictionary<string, object>();
                paramsValues["Use_Boost_5_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
                FB.LogAppEvent("Use_Boost_5_v" + GameSetting.strVersion, 1, paramsValues);
                MyFirebaseTracking.UseBoost(5);
                anyCustomerBoosted = false;
                GameSetting.Count_Pacitence += 1;
            }
            else
            {
                popupInfoBoost.SetActive(true);
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, LocalizationManager.GetTranslation("Boost10"),
                    GameSetting.PricePartience.ToString(), LocalizationManager.GetTranslation("Tus27"));
            }
        }
    }

    public void UsingBoost3()
    {
        AudioManage.instance.PlayButtonClick();
        if (!PlayerPrefs.HasKey("TutorialFastcook") && PlayerPrefs.GetInt("Levels_1") <= 6)
        {
            ObjWarning3.SetActive(true);
        }
        else
        {
            // Same once-per-level guard as the speed boost.
            if(LstCheck[2].gameObject.activeSelf) { return; }
            if (GameSupport.GameData.boostFastCook >0)
            {
                GameSupport.GameData.boostFastCook -= 1;
                LstCheck[2].gameObject.SetActive(true);
                GameSetting.UsingBoostCook();
                // Fast cook swaps the sprite on the item's first child, not on the item itself, so
                // LstItemBoost[2] needs a child with an Image.
                LstItemBoost[2].transform.GetChild(0).GetComponent<Image>().sprite =
                    Resources.Load<Sprite>("BoostGameplay/bst-6b");
                LstItemBoost[2].raycastTarget = false;
                LstPlus[2].sprite = spriteCircleGreen;
                txtNumBoost3.gameObject.SetActive(false);
                MyFirebaseTracking.UseBoost(6);
            }
            else
            {
                popupInfoBoost.SetActive(true);
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
                popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3,
                    LocalizationManager.GetTranslation("Boost11"), GameSetting.PriceBoost3.ToString(),
                    LocalizationManager.GetTranslation("Tus28"));
            }
        }
    }
}
