/*
 * Steps a map-screen tutorial through an array of panels, keeping one visible at a time. The
 * public handlers record the step in the static CurrentStep and show the matching panel, some
 * after a short delay. They also forward clicks to the level screen, the upgrade screen or the
 * cupcake button. The TutorialUpgrade key, when present, stops OnClickUpgrade from showing step 7,
 * and ClickbntPlay writes the TutorialMap key once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialMap : MonoBehaviour
{
    public static TutorialMap instance;
    public RectTransform[] ObjTutorial;
    public LevelScreen levelScreen;
    public Button btnUpgrade;
    public static int CurrentStep;
    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows the panel at number and hides every other one; number must index ObjTutorial or it
    /// throws.
    /// </summary>
    public void ActiveTutorial(int number)
    {
        AudioManage.instance.PlayButtonClick();
        ObjTutorial[number].gameObject.SetActive(true);
        for (int i = 0; i < ObjTutorial.Length; i++)
        {
            if (i != number)
                ObjTutorial[i].gameObject.SetActive(false);
        }
    }

    public void ClickbntPlay()
    {
        // Writes the TutorialMap marker once, passes the click to the level screen, then hides the
        // tutorial.
        if (!PlayerPrefs.HasKey("TutorialMap") && instance != null)
        {
            UserDataUtils.SetString("TutorialMap", "Ok");
        }
        levelScreen.ClickButton();
        gameObject.SetActive(false);
    }

    public void NextStep()
    {
        // Invoke takes the method name as a string, so renaming PleassWait breaks this without a
        // compile error; after 0.5 s it moves to step 13.
        Invoke("PleassWait", 0.5f);
    }

    void PleassWait()
    {
        SetStep(13);
    }

    public void SetStep(int step)
    {
        // CurrentStep is stored for any value, but only 0–17 show a panel, and step 14 waits 0.7 s
        // first. A step past the end of ObjTutorial throws in ActiveTutorial.
        CurrentStep = step;
        switch (step)
        {
            case 0:
                ActiveTutorial(step);
                break;
            case 1:
                ActiveTutorial(step);
                break;
            case 2:
                ActiveTutorial(step);
                break;
            case 3:
                ActiveTutorial(step);
                break;
            case 4:
                ActiveTutorial(step);
                break;
            case 5:
                ActiveTutorial(step);
                break;
            case 6:
                ActiveTutorial(step);
                break;
            case 7:
                ActiveTutorial(step);
                break;
            case 8:
                ActiveTutorial(step);
                break;
            case 9:
                ActiveTutorial(step);
                break;
            case 10:
                ActiveTutorial(step);
                break;
            case 11:
                ActiveTutorial(step);
                break;
            case 12:
                ActiveTutorial(step);
                break;
            case 13:
                ActiveTutorial(step);
                break;
            case 14:
                StartCoroutine(showTutXeKem(step));
                break;
            case 15:
                ActiveTutorial(step);
                break;


            case 16:
                ActiveTutorial(step);
                break;
            case 17:
                ActiveTutorial(step);
                break;
        }
    }
    IEnumerator CallNextstep()
    {        
        // WaitForSeconds uses scaled time, so this delay stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(0.5f);
        Debug.LogError("Next step");
        SetStep(17);
    }
    IEnumerator showTutXeKem(int step)
    {
        yield return new WaitForSeconds(.7f);
        ActiveTutorial(step);
    }

    public void OnClickUpgrade()
    {
        if (!PlayerPrefs.HasKey("TutorialUpgrade"))
        {
            SetStep(7);
        }
    }
    void OnSettingButton()
    {
        // Replaces every listener on the upgrade button with one that hides the tutorial when an
        // upgrade screen exists.
        btnUpgrade.onClick.RemoveAllListeners();
        btnUpgrade.onClick.AddListener(() => {
            if (UIUpgradeHandle.Instance)
            {
                gameObject.SetActive(false);
            }
        });
    }

    public void CloseUpgrade()
    {
        if (UIUpgradeHandle.Instance)
        {
            UIUpgradeHandle.Instance.OnClickCloseButton();
        }
        // Reopens the level screen only if it was hidden, then hides the tutorial.
        if (!levelScreen.gameObject.activeSelf)
        {
            levelScreen.gameObject.SetActive(true);
            levelScreen.Show();
        }
        
        gameObject.SetActive(false);
    }

    public void UpgradeClick()
    {
        // Shows step 15 and the upgrade screen, then step 17 after 0.5 s.
        SetStep(15);
        UIMapHandle.Instance.onShowUpgradeBBQ();
        StartCoroutine(CallNextstep());
    }



    public void OnSetGoalTutorial()
    {
        levelScreen.OnShowGoalLevel();
        SetStep(3);
    }

    public void OnShowAvatar()
    {
        ManageLevel.Instance.avatar.SetActive(true);
    }
    public void OnReceiveCupCake()
    {
        UICupcakeBtnHandle.Instance.onReceiveCupcakeBtnClick();
        gameObject.SetActive(false);
    }
}
