/*
 * Spends a stored cupcake on the customer who has the least time left. On click it finds every
 * object tagged Timebar and picks the one with the smallest remaining time. It then flies a
 * cupcake image from the button to that bar and refills the bar. The button stays disabled until
 * the refill tween completes; that tween boosts and resets the customer's timer. The cupcake count
 * is read at start, shown in the text, and saved back after each use.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using GameSupport;

public class UIGameplayCupcakeBtnHandle : MonoBehaviour
{
    #region Singleton class: UIGameplayCupcakeBtnHandle

    public static UIGameplayCupcakeBtnHandle Instance { get; set; }
    #endregion


    public Button useCupcakeBtn = default;
    public Text cupcakeNumberTxt;
    public GameObject cupcakeImgPrefab;
    public GameObject canvas;
    GameObject[] customerList;
    GameObject[] timeBarList;
    /// <summary>
    /// Counts only in the range 1 to 25 can be spent.
    /// </summary>
    int currentCupcakeNumber;
    public Image creamImg;
    GameObject shortestTimeBar;
    GameObject cupcakeImg;
    HeartTimeLest scriptHasMinTimeTemp;
    bool isThereAnyDontServeCustomer;
    bool isSteakHouse;
    CustomerObject cusObj;
    void Awake()
    {
        shortestTimeBar = new GameObject();
        cupcakeImg = new GameObject();
    }
    void Start()
    {
        Instance = this;

        if (canvas == null)
        {
            canvas = GameObject.Find("Canvas");
        }
        currentCupcakeNumber = PlayerPrefsX.GetInt("cupcake_number", 0);
        cupcakeNumberTxt.text = "" + currentCupcakeNumber;
        string currentSceneName = SceneManager.GetActiveScene().name;

        // Only these two scene names set isSteakHouse, which changes how the DONTSERVE flag is
        // cleared.
        if (currentSceneName == "SteakHouse" || currentSceneName == "SeaFood")
        {
            isSteakHouse = true;
        }
    }
    public void OnUseCupcakeBtnClick()
    {
        AudioManage.instance.PlayButtonClick();
        // A count of 0, or above 25, spends nothing and only logs.
        if (currentCupcakeNumber > 0 && currentCupcakeNumber <= 25)
        {
            timeBarList = GameObject.FindGameObjectsWithTag("Timebar");
            if (timeBarList.Length != 0)
            {
                // The first bar is the starting minimum, so a single bar is chosen without
                // scanning.
                shortestTimeBar = timeBarList[0];
                scriptHasMinTimeTemp = shortestTimeBar.GetComponent<HeartTimeLest>();

                // The DONTSERVE customer check only runs when there is more than one bar.
                if (timeBarList.Length > 1)
                {
                    deactiveCreamImgIfCustomerLeave();
                    foreach (GameObject element in timeBarList)
                    {
                        HeartTimeLest scriptTemp = element.GetComponent<HeartTimeLest>();
                        // The strict comparison keeps the earliest bar on ties. With timeTemp
                        // values 3, 1, 1, the second bar is chosen.
                        if (scriptTemp.timeTemp < scriptHasMinTimeTemp.timeTemp)
                        {
                            scriptHasMinTimeTemp = scriptTemp;
                            shortestTimeBar = element;
                        }
                    }
                }

                // If the chosen bar's cupcake animation is already running, the click does nothing
                // and no cupcake is spent.
                if (!scriptHasMinTimeTemp.isCupcakeAnimationRunning)
                {
                    useCupcakeBtn.enabled = false;
                    // The animation starts 0.5 seconds later when a DONTSERVE customer has been
                    // seen.
                    if (isThereAnyDontServeCustomer)
                    {
                        StartCoroutine(UseCupcakeAnimate(shortestTimeBar, 0.5f));
                    }
                    else
                    {
                        StartCoroutine(UseCupcakeAnimate(shortestTimeBar));
                    }

                    scriptHasMinTimeTemp.isSad = false;
                    scriptHasMinTimeTemp.isAngry = false;

                    StartCoroutine(scriptHasMinTimeTemp.CheckStateAnim(1));
                    currentCupcakeNumber--;
                    cupcakeNumberTxt.text = "" + currentCupcakeNumber;
                    UserDataUtils.SetInt("cupcake_number", currentCupcakeNumber);
                }
            }
        }
        else
        {
            Debug.Log("Running out of cupcake, blackout Button, show dialog?");
        }
    }

    /// <summary>
    /// Sets isThereAnyDontServeCustomer when any Customer-tagged object is heading to DONTSERVE. It
    /// never sets the flag back to false; that only happens in UseCupcakeAnimate's steak-house
    /// branch.
    /// </summary>
    public void deactiveCreamImgIfCustomerLeave()
    {
        customerList = GameObject.FindGameObjectsWithTag("Customer");
        foreach (GameObject element in customerList)
        {
            cusObj = element.GetComponent<CustomerObject>();
            if (cusObj != null)
            {
                if (cusObj.MoveTarget == Target.DONTSERVE)
                {
                    isThereAnyDontServeCustomer = true;
                }
            }
        }
    }
    /// <summary>
    /// Works on the scriptHasMinTimeTemp field rather than on a parameter. The button stays
    /// disabled until the refill completes, so that field is not replaced by another click in the
    /// meantime.
    /// </summary>
    IEnumerator UseCupcakeAnimate(GameObject timeBar, float delayTime = 0f)
    {
        yield return new WaitForSeconds(delayTime);
        scriptHasMinTimeTemp.isCupcakeAnimationRunning = true;
        cupcakeImg = Instantiate(cupcakeImgPrefab, canvas.transform);
        // The cupcake spawns half a unit below and to the left of the button, at 1.5 scale, and
        // shrinks to 1 over 0.8 seconds.
        cupcakeImg.transform.position = new Vector3(useCupcakeBtn.transform.position.x - 0.5f, useCupcakeBtn.transform.position.y - 0.5f);
        cupcakeImg.transform.localScale = new Vector3(1.5f, 1.5f);
        if (isSteakHouse && isThereAnyDontServeCustomer)
        {
            cupcakeImg.SetActive(true);
            isThereAnyDontServeCustomer = false;
        }
        else
        {
            cupcakeImg.SetActive(true);
        }
        cupcakeImg.transform.DOScale(1, 0.8f);
        Image timeFullImg = timeBar.transform.Find("TimeFull").gameObject.GetComponent<Image>();
        if (timeFullImg != null)
        {
            float currentFillAmount = timeFullImg.fillAmount;

            int typeBubble = scriptHasMinTimeTemp.GetTypeBubble();

            Vector3 cupcakeDestination = timeBar.transform.position;
            // Bubble types 1 and 2 make one jump of height 4 over 0.5 seconds to the bar's x and
            // y, with z at 0. When it lands the cupcake is hidden and the bar's cupcake animation
            // starts. Any other type skips the jump.
            switch (typeBubble)
            {
                case 1:
                    cupcakeDestination = new Vector3(timeBar.transform.position.x, timeBar.transform.position.y);
                    cupcakeImg.transform.DOJump(cupcakeDestination, 4, 1, 0.5f).OnComplete(delegate
                    {
                        cupcakeImg.SetActive(false);
                        scriptHasMinTimeTemp.runCupcakeAnimation();
                    });
                    break;
                case 2:
                    cupcakeDestination = new Vector3(timeBar.transform.position.x, timeBar.transform.position.y);
                    cupcakeImg.transform.DOJump(cupcakeDestination, 4, 1, 0.5f).OnComplete(delegate
                    {
                        cupcakeImg.SetActive(false);
                        scriptHasMinTimeTemp.runCupcakeAnimation();
                    });
                    break;
                default:
                    break;
            }

            // The refill waits 0.8 seconds, matching the shrink, and fills over 0.4 seconds. Only
            // then is the running flag cleared, 100 added to the timer, the timer reset and the
            // button enabled again.
            timeFullImg.DOFillAmount(1, 0.4f).SetDelay(0.8f).OnComplete(delegate
            {
                scriptHasMinTimeTemp.isCupcakeAnimationRunning = false;
                scriptHasMinTimeTemp.AddTimesBoost(100f);
                scriptHasMinTimeTemp.ResetTime();
                useCupcakeBtn.enabled = true;
            });
        }
    }
}
