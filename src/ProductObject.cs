/*
 * A tappable kitchen station or product. A tap runs the double-tap discard check for burger or
 * hotdog pans, plays a click effect, then queues index and TypePos into the shared GameSetting
 * lists, like the menu bar. On a pan, two taps within 0.5 s discard one finished item from its
 * clocks and charge coinRecycleBin coins. It also drives the item Spine effects, the fried-food
 * clock, an exception popup and a "-3" coin popup.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ProductObject : MonoBehaviour
{
    [SerializeField] 
    public SkeletonGraphic ObjSkeleton;

    #region VFX_02_TTS

    public VVClickEffectPool pool { get; private set; }

    /// <summary>
    /// Does nothing when itemSpines is null or empty; otherwise every item plays its click effect.
    /// </summary>
    public void PlayClickSpineAnimation()
    {
        if (itemSpines == null || itemSpines.Length == 0)
            return;

        foreach (var itemSpine in itemSpines)
        {
            itemSpine.PlayItemClickEffect();
        }
    }

    /// <summary>
    /// Stores the count in numFried and plays only on the first ItemSpine, so the array needs at
    /// least one element.
    /// </summary>
    public void PlayEffectPotato(int num)
    {
        numFried = num;
        itemSpines[0].PlayPotatoEffect(num);
    }

    public void PlayEffectCoffee(bool isOpen)
    {
        itemSpines[0].PlayCoffeeEffect(isOpen);
    }

    #endregion
    
    public bool IsLock;

    public bool isNull;

    public TypePosChar TypePos;
    
    public CustomerObject ObjCustomerCurrent;
    
    public ClockManage _clock;
    
    public Text txtNumSnack;

    public GameObject CoinsTips;
    
    public GameObject CheckClick;
    
    //-3 coins of product
    public GameObject CoinsMinus;

    public GameObject clickEffectPrefab;
    
    public UIEffectItem ItemClickEffect;
    
    public ControlPan _controPan;

    public GameObject ObjException;

    public int numFried;
    
    public ItemSpine[] itemSpines;

    private Vector3 _localScale;

    private void OnEnable()
    {
        IsLock = false;
  
        // Captured on each enable as the rest scale, so OnPlayEffect scales relative to it and
        // returns to it.
        _localScale = transform.localScale;
    }

    public void hideRound(string nameRound)
    {
        StartCoroutine(HideRound(nameRound));
    }

    /// <summary>
    /// Waits 0.6 s, then looks the object up by name. GameObject.Find returns only active objects,
    /// so an object already hidden is left as is.
    /// </summary>
    private System.Collections.IEnumerator HideRound(string name)
    {
        yield return new WaitForSeconds(0.6f);
        GameObject obj = GameObject.Find(name);
        if (obj)
        {
            obj.SetActive(false);
        }
    }

    public void OnPlayEffect()
    {
        LeanTween.scale(gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1), 0.1f).setOnComplete(() =>
        {
            LeanTween.scale(gameObject, new Vector3(_localScale.x * 1f, _localScale.y * 1.2f, 0), 0.1f).setOnComplete(() =>
            {
                LeanTween.scale(gameObject, new Vector3(_localScale.x * 1.1f, _localScale.y * 0.95f, 1), 0.1f).setOnComplete(() =>
                {
                    LeanTween.scale(gameObject, _localScale, 0.1f);
                });
            });
        });
    }
    
    private void CheckAnimAllCus()
    {
        for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
        {
            CustomerObject _CusScript = GameSetting.LstCustomerCreate[i];
            if (_CusScript.isSelect == true)
            {
                _CusScript.CheckStateAnim();
            }
        }
    }

    /// <summary>
    /// Double-tap window in seconds.
    /// </summary>
    private float delay = 0.5f;
    private bool onClick;
    private float timeClick;
    /// <summary>
    /// The first tap arms onClick and stamps the time. A second tap within delay discards from
    /// clock 0 if it is done, else clock 1, never both, and re-arms. A late tap only restamps. Taps
    /// at 10.0 and 10.4 discard; taps at 10.0 and 10.7 restamp at 10.7, so a tap at 11.0 discards.
    /// </summary>
    public void CheckItemBurn()
    {
        if(TypePos == TypePosChar.PANBURGER || TypePos == TypePosChar.PANHOTDOG)
        {
            if (!onClick)
            {
                onClick = true;
                timeClick = Time.time;
                return;
            }

            if (Time.time - timeClick <= delay)
            {
                if (_controPan.LstClock[0].isDone)
                {
                    _controPan.LstClock[0].ImgProduct.gameObject.SetActive(false);
                    _controPan.LstClock[0].isDone = false;
                    _controPan.LstClock[0].isNull = false;
                    _controPan.LstClock[0].isOpenClock = false;
                    ObjSkeleton.AnimationState.SetAnimation(0, "open",false);
                    // The coin popup comes from the product at index 2 of GamePlay's list, not
                    // from this pan.
                    Singleton<GamePlay>.Instance.ListProductObj[2].EffectMinusCoin();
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
                    ObjSkeleton.AnimationState.SetAnimation(0, "open",false);
                    Singleton<GamePlay>.Instance.ListProductObj[2].EffectMinusCoin();
                    GameSetting.Current_Coins -= GameConstan.coinRecycleBin;
                    TopBar.instance.updateProgressCoin();
                    GameSetting.isItemRecebin = true;
                }

                onClick = false;
                timeClick = 0;
                // The first finished double tap, while a tutorial is showing and the key is
                // absent, stores the key, hides the tutorial and unpauses. This runs even if no
                // clock was done.
                if (!PlayerPrefs.HasKey("TutorialItemBurn"))
                {
                    if (TutorialHC.Instance)
                    {
                        UserDataUtils.SetString("TutorialItemBurn", "ok");
                        TutorialHC.Instance.gameObject.SetActive(false);
                        GameSetting.UnPauseGame();
                    }
                }
            }
            else if (Time.time - timeClick > delay)
            {
                timeClick = Time.time;
            }
        }
    }

    public void StartMoveCharacter(int index)
    {
        CheckItemBurn();
        
        AudioManage.instance.PlayFoodSound();

        
        
        // An assigned ItemClickEffect takes priority; without one, only SODA, PANBURGER, PAYMENT
        // and RECYCLEBIN stations squash.
        if (ItemClickEffect != null)
        {
            ItemClickEffect.OnPlayEffectUpgrade();
        } else if (TypePos == TypePosChar.SODA || TypePos == TypePosChar.PANBURGER || TypePos == TypePosChar.PAYMENT || TypePos == TypePosChar.RECYCLEBIN)
        {
            OnPlayEffect();
        }
        
        CheckClick.SetActive(true);

        // Same queue rule as the menu bar: only a tap into an empty ListId starts the move, toward
        // Target.PAYMENT.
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
        
        Singleton<GamePlay>.Instance.TypePos = TypePos;
    }

    //Show fried food
    public void InitFried()
    {
        // Shows the clock only while it is incomplete; it never hides it.
        if (!_clock.isComplete)
        {
            _clock.gameObject.SetActive(true);
        }
    }

    public void InitException()
    {
        // Spawns the exception popup 120 units above this product.
        GameObject ob = Instantiate(ObjException);
        ob.transform.SetParent(transform, false);
        ob.transform.localPosition = new Vector3(0, 120, 0);
        ob.transform.localScale = Vector3.one;
    }

    public void EffectMinusCoin()
    {
        // SetParent keeps world position here, then the local position is overwritten. The popup
        // therefore sits at a fixed spot relative to the object named "Canvas", not near this
        // product.
        GameObject eCoin1 = Instantiate(CoinsMinus);
        eCoin1.transform.SetParent(GameObject.Find("Canvas").transform);
        eCoin1.transform.localPosition = new Vector3(-11f, -176, 0);
        eCoin1.transform.localScale = Vector3.one;
        eCoin1.GetComponent<BonusController>().textCoin.text = "-3";
    }
}
