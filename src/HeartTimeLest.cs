/*
 * Drives one customer's patience bar. Update drains timeTemp by the frame time and writes
 * timeTemp/times into the bar fill. When the fill crosses 0.5 or 0.25 it swaps the sprite, sets
 * the mood flags here and on the linked CustomerObject, and starts CheckStateAnim to play the
 * matching animation. ResetTime, SetTimeCupcake and OnEnable set the budget; AddTimes and
 * AddTimesBoost give time back, capped at the budget. The local isSad/isAngry pair marks the
 * current band, so each band change fires once rather than every frame.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HeartTimeLest : MonoBehaviour
{
    /// <summary>
    /// Fraction of the wait left (timeTemp / times), starting at 1. AddTimes, GetTimeWait and
    /// runCupcakeAnimation read the value Update last stored here.
    /// </summary>
    private float _fillAmount = 1;
    
    [SerializeField] public Image TimeBar;
    
    [SerializeField] public Image _heart;
    
    /// <summary>
    /// Full wait budget in seconds; the divisor for the fill and the cap for added time.
    /// </summary>
    public float times; //time wait
    /// <summary>
    /// Remaining seconds, decremented every unpaused frame in Update.
    /// </summary>
    public float timeTemp;
    
    public Sprite Yellow;
    public Sprite Red;
    public Sprite Green;
    
    [SerializeField] 
    public Image BgBubble;
    public Sprite SprBubble1;
    public Sprite SprBubble2;

    public CustomerObject _CusScript;

    public bool isSad;
    public bool isAngry;
    public bool isAddTime;
    public bool isAddTimeBoost;
    
    private Coroutine _timeWait;
    [SerializeField] private RectTransform RftTimeBar;
    [SerializeField] private RectTransform ObjTime;
    public float deltaWaitTime;
    /// <summary>
    /// 1 or 2, set by SetTypeBubble; picks the axis and end point of the cream slide in
    /// runCupcakeAnimation.
    /// </summary>
    private int currentBubbleType = 1;

    /// <summary>
    /// Base wait from GameSetting.TIME_CUS (plus the game-data delta in ResetTime); OnEnable copies
    /// it into times and timeTemp.
    /// </summary>
    private float timeWait;
    
    public bool isCupcakeAnimationRunning = false;
    public Image creamImg;

    private const int timeBarType1Lengh = 42;
    private const int timeBarType2Lengh = 75;

    /// <summary>
    /// Starts the customer already in the angry band. With timeTemp = times/4 the fill is exactly
    /// 0.25 (TIME_CUS 40 gives timeTemp 10). Because isAngry is already true, Update's angry branch
    /// does not fire again once the fill dips below 0.25.
    /// </summary>
    public void SetTimeCupcake()
    {
        timeWait = GameSetting.TIME_CUS;
        times = timeWait;
        timeTemp = times/4;
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;
        TimeBar.sprite = Red;
        _CusScript.isOrder = true;
        _CusScript.isSad = false;
        _CusScript.isAngry = true;
        isSad = false;
        isAngry = true;
    }
    
    /// <summary>
    /// Type 1 sets the bar's x scale to 0.65 on the smaller bubble; type 2 restores full scale.
    /// SetNativeSize resizes the bubble to the new sprite. Any other ID changes nothing.
    /// </summary>
    public void SetTypeBubble(int ID)
    {
        switch (ID)
        {
            case 1:
                currentBubbleType = 1;
                BgBubble.sprite = SprBubble1;
                BgBubble.SetNativeSize();
                RftTimeBar.localScale = new Vector3(0.65f, 1f, 1f);
                break;
            case 2:
                currentBubbleType = 2;
                RftTimeBar.localScale = Vector3.one;
                BgBubble.sprite = SprBubble2;
                BgBubble.SetNativeSize();
                break;
        }
    }

    public int GetTypeBubble()
    {
        return currentBubbleType;
    }

    /// <summary>
    /// Adds seconds capped at the budget. For example, times 40, timeTemp 5, AddTimes(50) gives 55,
    /// clamped to 40. The band checks below use _fillAmount from the last Update, not the new
    /// timeTemp, so a band reached through the added time shows on the next frame. isAddTime makes
    /// CheckStateAnim wait one second before switching animation.
    /// </summary>
    public void AddTimes(int _time)
    {
        isAddTime = true;
        timeTemp += _time;
        if (timeTemp > times)
        {
            timeTemp = times;
        }

        if (_fillAmount >= 0.5f)
        {
            if (isSad || isAngry)
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _timeWait = StartCoroutine(CheckStateAnim(1));
            }
        }
        else if (_fillAmount < 0.5f && !isSad && _fillAmount >= 0.25f)
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _timeWait = StartCoroutine(CheckStateAnim(2));
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);
        }
        else if (_fillAmount < 0.25f && !isAngry)
        {
            _timeWait=StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }
    }

    /// <summary>
    /// Unlike AddTimes, recomputes the fill at once and forces the green sprite whatever the band.
    /// It leaves isSad/isAngry set, so the next Update at fill ≥ 0.5 still runs the green branch
    /// and resets the animation.
    /// </summary>
    public void AddTimesBoost(float _time)
    {
        isAddTimeBoost = true;
        timeTemp += _time;
        if (timeTemp > times)
        {
            timeTemp = times;
        }

        TimeBar.sprite = Green;
        
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;
        
        // isPlusHeart is set when the bar enters the sad band. Here it clears the customer's
        // moods, re-shows the heart only on level types 3, 10, 12, 13 and 15, then clears the flag
        // so this runs once per sad entry.
        if (_CusScript.isPlusHeart)
        {
            _CusScript.isSad = false;
            _CusScript.isHungry = false;
            _CusScript.isAngry = false;

            switch (GameSetting.Type_Level)
            {
                case 3:
                case 10:
                case 12:
                case 13:
                case 15:
                    _heart.gameObject.SetActive(true);
                    break;
                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }

            _CusScript.isPlusHeart = false;
        }
            
        // isAddTimeBoost stays true for GameSetting.TimeWait seconds, then StopBosst30s clears it.
        Invoke(nameof(StopBosst30s),GameSetting.TimeWait);
    }

    private void StopBosst30s()
    {
        isAddTimeBoost = false;
    }

    /// <summary>
    /// Budget is TIME_CUS plus the game-data delta; for example 30 + 5 gives times = timeTemp = 35.
    /// Only the image is set to full here; _fillAmount updates on the next Update.
    /// </summary>
    public void ResetTime()
    {
        timeWait = GameSetting.TIME_CUS;

        timeWait += GameSupport.GameData.OnGetDeltaTimeWait();
        
        timeTemp = times =  timeWait;
        TimeBar.fillAmount = 1;
    }

    private void OnEnable()
    {
        // A customer whose MoveTarget is neither SWEEPFORWARD nor NON gets bubble type 2 and a
        // full green bar from timeWait. The else branch refills only when times is still zero, so
        // a re-enabled bar keeps its remaining time.
        if (_CusScript.MoveTarget != Target.SWEEPFORWARD && _CusScript.MoveTarget != Target.NON)
        {
            SetTypeBubble(2);
            _CusScript.isSad = false;
            _CusScript.isAngry = false;
            TimeBar.sprite = Green;
            timeTemp = times = timeWait;
            TimeBar.fillAmount = 1;
            // During a tutorial, the bar is rebound to the currently selected customer: from
            // GamePlay in restaurant 2, otherwise from GameManage, and only when one is selected.
            if (TutorialHC.Instance != null)
            {
                if (GameSetting.IDRestaurant == 2)
                {
                    if (Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect != null)
                    {
                        _CusScript = Singleton<GamePlay>.Instance.ObjCustomerCurrentSelect;
                    }
                }
                else
                {
                    if (Singleton<GameManage>.Instance.ObjCustomerCurrentSelect != null)
                    {
                        _CusScript = Singleton<GameManage>.Instance.ObjCustomerCurrentSelect;
                    }
                }
            }
        }
        else
        {
            if (times == 0)
            {
                timeTemp = times = timeWait;
            }
        }

        // The heart stays hidden once the customer has entered the sad band (isPlusHeart) and on
        // every level type outside the listed ones.
        if (!_CusScript.isPlusHeart)
        {
            switch (GameSetting.Type_Level)
            {
                case (3):
                case (10):
                case (12):
                case (13):
                case (15):
                    _heart.gameObject.SetActive(true);
                    break;
                default:
                    _heart.gameObject.SetActive(false);
                    break;
            }
        }
        else
        {
            _heart.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// _timeWait holds only the most recently started CheckStateAnim, so only that one is stopped.
    /// </summary>
    private void OnDisable()
    {
        if (_timeWait != null)
        {
            StopCoroutine(_timeWait);
        }
    }

    /// <summary>
    /// id 1 is calm, 2 sad and 3 angry. A customer heading to the bar (GOTOBAR) gets the standing
    /// clip, anyone else the sitting variant. The one-second wait applies only after AddTimes;
    /// isAddTime is cleared at the end.
    /// </summary>
    public IEnumerator CheckStateAnim(int id)
    {
        if (isAddTime)
        {
            yield return new WaitForSeconds(1f);
        }
        else
        {
            yield return new WaitForSeconds(0f);
        }
        switch (id)
        {
            case 1:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("idle", true);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-idle", true);
                }
                break;
            case 2:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("sad", true);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-sad", true);
                }
                break;
            case 3:
                if (_CusScript.MoveTarget == Target.GOTOBAR)
                {
                    _CusScript.AnimationPlay("angry", true);
                }
                else
                {
                    _CusScript.AnimationPlay("sitting-angry", true);
                }
                break;
        }

        isAddTime = false;
    }

    private void Update()
    {
        // The clock freezes during a tutorial, while paused, and while isCupcakeAnimationRunning
        // is true.
        if (TutorialHC.Instance != null || GameSetting.isOnPause)
        {
            return;
        }

        if (isCupcakeAnimationRunning)
        {
            return;
        }

        timeTemp -= Time.deltaTime;
        _fillAmount = timeTemp / times;
        TimeBar.fillAmount = _fillAmount;

        // Bands: ≥ 0.5 green/calm, 0.25 to 0.5 yellow/sad, < 0.25 red/angry. For example, times 40
        // and timeTemp 19.9 gives 0.4975, so the sad branch fires once. Later frames skip it
        // because isSad is set.
        if (_fillAmount >= 0.5f)
        {
            if (isSad || isAngry)
            {
                TimeBar.sprite = Green;
                isSad = false;
                isAngry = false;
                _timeWait=StartCoroutine(CheckStateAnim(1));
            }
        }
        else if (_fillAmount < 0.5f && !isSad && _fillAmount >= 0.25f)
        {
            TimeBar.sprite = Yellow;
            isSad = true;
            isAngry = false;
            _CusScript.isSad = true;
            _CusScript.isAngry = false;
            _timeWait=StartCoroutine(CheckStateAnim(2));
            _CusScript.isPlusHeart = true;
            _heart.gameObject.SetActive(false);
        }
        else if (_fillAmount < 0.25f && !isAngry)
        {
            // After isAngry is set this branch no longer matches, so later frames fall to the last
            // branch. That branch cancels the order through ExitTimeLest once the fill reaches
            // zero.
            _timeWait=StartCoroutine(CheckStateAnim(3));
            TimeBar.sprite = Red;
            _CusScript.isSad = false;
            _CusScript.isAngry = true;
            isSad = false;
            isAngry = true;
        }
        else if (_fillAmount <= 0)
        {
            //khách hủy order
            _CusScript.ExitTimeLest(true);
        }
    }

    /// <summary>
    /// Equals timeTemp as of the last Update; for example, fill 0.5 × times 40 gives 20 seconds.
    /// </summary>
    public float GetTimeWait()
    {
        return _fillAmount * times;
    }

    /// <summary>
    /// Puts the cream at the bar's current tip and pops it 1.6 → 0.9 → 1.2 (0.2 s each). It then
    /// slides 0.4 s to the bar's end, hides, and clears the customer's moods. Type 1 is horizontal:
    /// x = -42 + fill × 84, so fill 0.25 gives -21.
    /// </summary>
    public void runCupcakeAnimation()
    {
        creamImg.gameObject.SetActive(true);
        switch (currentBubbleType)
        {
            case 1:
                creamImg.transform.localPosition = new Vector3(-42 + _fillAmount * 84, -4, 0);
                creamImg.transform.DOScale(new Vector3(1.6f, 1.6f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    creamImg.transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        creamImg.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                        {
                            creamImg.transform.DOLocalMoveX(42, 0.4f).OnComplete(() =>
                            {
                                creamImg.gameObject.SetActive(false);
                                _CusScript.isSad = false;
                                _CusScript.isAngry = false;
                            });
                        });
                    });
                });
                break;
            case 2:
                // Type 2 is vertical: y = -15 + fill × 82, so fill 0.5 gives 26; the slide ends at
                // y 67.
                creamImg.transform.localPosition = new Vector3(-108, -15 + _fillAmount * 82, 0);
                creamImg.transform.DOScale(new Vector3(1.6f, 1.6f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    creamImg.transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                    {
                        creamImg.transform.DOScale(new Vector3(1.2f, 1.2f, 1), 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                        {
                            creamImg.transform.DOLocalMoveY(67, 0.4f).OnComplete(() =>
                            {
                                creamImg.gameObject.SetActive(false);
                                _CusScript.isSad = false;
                                _CusScript.isAngry = false;
                            });
                        });
                    });
                });
                break;
        }
    }
}
