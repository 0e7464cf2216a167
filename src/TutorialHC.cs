using UnityEngine;

/// <summary>
/// In-level tutorial. Activating its object makes it the running tutorial (Instance); while it
/// runs, patience, combos and the level clock wait. SetStep shows the panel of one step. The
/// tutorial ends when its customer has paid or when its panel is tapped: the completion key of
/// the level is written then, so the tutorial is not shown again.
/// </summary>
public class TutorialHC : MonoBehaviour
{
    public static TutorialHC Instance;

    public GameObject[] Tutorial;
    public int CurrentStep = -1;

    private void Awake()
    {
        Instance = this;
    }

    private void OnEnable()
    {
        Instance = this;
    }

    private void OnDisable()
    {
        HidePanels();
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private void HidePanels()
    {
        if (Tutorial == null)
        {
            return;
        }
        for (int i = 0; i < Tutorial.Length; i++)
        {
            if (Tutorial[i])
            {
                Tutorial[i].SetActive(false);
            }
        }
    }

    public void SetStep(int step)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        Instance = this;
        HidePanels();
        CurrentStep = step;
        if (Tutorial != null && step >= 0 && step < Tutorial.Length && Tutorial[step])
        {
            Tutorial[step].SetActive(true);
        }
    }

    public void NextStepCombo()
    {
        SetStep(CurrentStep + 1);
    }

    /// <summary>
    /// BBQ level 5: a customer comes in to show how patience runs out.
    /// </summary>
    public void InitFoodTusPatienceBBQ()
    {
        SetStep(40);
        Singleton<GameManage>.Instance.CreateCustomer();
    }

    /// <summary>
    /// BBQ level 10: a customer comes in to show the cupcake, which calms an impatient customer.
    /// </summary>
    public void initFoodTusCupcakeBBQ()
    {
        SetStep(44);
        Singleton<GameManage>.Instance.CreateCustomer();
    }

    /// <summary>
    /// The panel's button: the player has read it.
    /// </summary>
    public void OnClickTutorial()
    {
        FinishTutorial();
    }

    /// <summary>
    /// Called when a customer pays while this tutorial runs.
    /// </summary>
    public void OnCustomerPaid()
    {
        FinishTutorial();
    }

    public void FinishTutorial()
    {
        string key = GetKeyTutorial();
        if (!string.IsNullOrEmpty(key))
        {
            UserDataUtils.SetString(key, "Ok");
            MyFirebaseTracking.CompleteTutorial(key);
        }
        // The boost tutorials keep a second key for the boost buttons.
        if (key == "TutorialSpeed")
        {
            UserDataUtils.SetString("TusSpeedBoost", "Ok");
        }
        else if (key == "TutorialFastcook")
        {
            UserDataUtils.SetString("TusCookfastBoost", "Ok");
        }
        gameObject.SetActive(false);
        Instance = null;
    }

    private string GetKeyTutorial()
    {
        // The steps 47, 48 and 49 explain the no-fire, no-recycle and no-angry goals.
        switch (CurrentStep)
        {
            case 47:
                return "IsFinish1";
            case 48:
                return "IsFinish2";
            case 49:
                return "IsFinish3";
        }
        int level = GameSetting.Num_Levels;
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                switch (level)
                {
                    case 4:
                        return "TutorialSpeed";
                    case 5:
                        return "TutorialPatience";
                    case 6:
                        return PlayerPrefs.HasKey("TutorialFastcook") ? "Tutorial_1_6" : "TutorialFastcook";
                    case 10:
                        return "UNLOCK_CUPCAKE_GAMEPLAY";
                    case 14:
                        return "Tutorial_like";
                }
                break;
            case 2:
                switch (level)
                {
                    case 12:
                        return "TutorialKetchup";
                    case 18:
                        return "TutorialLectuce";
                    case 25:
                        return "TutorialTomato";
                }
                break;
        }
        return "Tutorial_" + GameSetting.IDRestaurant + "_" + level;
    }
}
