/*
 * A reward wheel popup. When enabled it stops the background music and shows either a free-spin
 * label or the coin price, depending on whether a "FreeSpin" key exists. It also fills in the
 * prize labels and scales in over a darkening backdrop. DoSpin charges coins for a paid spin,
 * picks a slot with a weighted random roll, and rotates the wheel to that slot's preset angle;
 * ShowStep2 then reveals the prize. Clam grants the prize for the same shared index and re-enables
 * spinning. Close shrinks and deactivates the panel, and OnDisable resumes the music.
 */
using DG.Tweening;
using GameSupport;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class SpinWheel : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start and set back to null in OnDisable.
    /// </summary>
    public static SpinWheel Instance { get; set; }

    private AudioSource _audioSource;
    [SerializeField] private Image imgBlack;
    private Tween tween;

    [SerializeField] private Transform Wheel;
    /// <summary>
    /// Last random roll, in the range 1 to 100.
    /// </summary>
    [SerializeField] private int randRatio;
    /// <summary>
    /// Chosen slot, 0 to 7; it links the roll in DoSpin, the reveal in ShowStep2 and the grant in
    /// Clam.
    /// </summary>
    [SerializeField] private int index;
    [SerializeField] int IDtomorow;

    [SerializeField] public Text txtSpin1;
    [SerializeField] public Text txtSpin2;
    [SerializeField] public Text txtSpin3;
    [SerializeField] public Text txtSpin4;
    [SerializeField] public Text txtSpin5;
    [SerializeField] public Text txtSpin6;
    [SerializeField] public Text txtSpin7;
    [SerializeField] public Text txtSpin8;
    [SerializeField] public Text txtFree;
    [SerializeField] public Text txtCoins;
    [SerializeField] public Text txtContent;

    [SerializeField] private GameObject PopupRewardIAP;
    [SerializeField] private GameObject groupReward;
    [SerializeField] private GameObject btnOK;

    /// <summary>
    /// Both reward arrays are indexed by slot, so each needs at least eight entries.
    /// </summary>
    [SerializeField] private GameObject[] LstObjReward;
    [SerializeField] public Text[] lstTxtReward;
    [SerializeField] private GameObject objSpinCoins;
    [SerializeField] private GameObject ObjTomorow;

    [SerializeField] private Button btnSpin;
    [SerializeField] private Button btnClose;

    private void Start()
    {
        Instance = this;
    }
    
    void OnEnable()
    {
        AudioManage.instance.Music.Stop();
        _audioSource = GetComponent<AudioSource>();
        // Clears the previous roll each time the panel opens.
        randRatio = index = 0;

        // With no FreeSpin key saved, the next spin is free and the coin price stays hidden.
        if (!PlayerPrefs.HasKey("FreeSpin"))
        {
            txtFree.gameObject.SetActive(true);
            objSpinCoins.SetActive(false);
        }
        else
        {
            txtFree.gameObject.SetActive(false);
            objSpinCoins.SetActive(true);
            txtCoins.text = Common.SpinWheelCoins.ToString();
        }

        txtSpin1.text = Common.SpinRewardPack1.ToString();
        txtSpin2.text = Common.SpinRewardPack2.ToString();
        txtSpin3.text = Common.SpinRewardPack3.ToString();
        txtSpin4.text = Common.SpinRewardPack4.ToString();
        txtSpin5.text = Common.SpinRewardPack5.ToString();
        txtSpin6.text = Common.SpinRewardPack6.ToString();
        txtSpin7.text = Common.SpinRewardPack7.ToString();
        // The eighth slot's label is always "1" rather than a configured amount.
        txtSpin8.text = "1";

        transform.localPosition = Vector3.zero;
        // The panel starts at zero scale with a transparent backdrop. After a 0.5 second delay it
        // pops to startScale, then settles at 0.9 of realScale while the backdrop fades in.
        // SetUpdate(true) runs these tweens on unscaled time, so they still play when
        // Time.timeScale is 0.
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, 0.5f).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale * 0.9f, GameSupportUI.timeStart15).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        }).SetDelay(0.5f);
    }

    private void OnDisable()
    {
        AudioManage.instance.Music.Play();
        Instance = null;
    }

    /// <summary>
    /// This is the angle values of each RewardElements arroung the WHEEL
    /// All the values are minus values each indext besides
    /// </summary>
    float[] spinAray = new float[8];
    void Awake()
    {
        // Target rotations for slots 0 to 7. For example, -2822 is eight full turns back (-2880)
        // plus 58 degrees, so the wheel comes to rest at 58 degrees after several visible turns.
        spinAray = new float[] { -2822f, -3005f, -2912f, -3135f, -3045f, -2960f, -2862f, -3090f };
    }

    /// <summary>
    /// This is the funtion when user click Spin Wheel Button
    /// </summary>
    public void DoSpin()
    {
        AudioManage.instance.PlayButtonClick();

        // Resets the panel's own rotation; the wheel's rotation is set by the tween below.
        transform.localEulerAngles = Vector3.zero;
        // Hides any prize left visible from an earlier spin.
        for (int i = 0; i < LstObjReward.Length; i++)
        {
            LstObjReward[i].SetActive(false);
        }

        // Once the free spin is used, each spin costs SpinWheelCoins. If the player is short, the
        // coin shop opens when online, otherwise the notice with id 2 appears, and the method
        // returns without spinning.
        if (PlayerPrefs.HasKey("FreeSpin"))
        {
            if (GameConstan.GetCoin() < Common.SpinWheelCoins)
            {
                if (SkeletonIRVExample.HasInternet())
                    UIMapHandle.Instance.OnShowShop(TAB_IAP.COIN);
                else
                    ShowTomorow(2);
                return;
            }
            else
            {
                GameConstan.AddCoin(-Common.SpinWheelCoins, true);
            }
        }

        // The close button stays hidden until Clam restores it.
        btnClose.gameObject.SetActive(false);
        // The weighted roll takes bands from the top of 1 to 100, with slot 7 first. For example,
        // with SpinPack8 = 5 and SpinPack7 = 10, rolls 96 to 100 give index 7 and rolls 86 to 95
        // give index 6. Rolls below every band give index 0. The loop repeats only when a booster
        // slot is rejected.
        while (true)
        {
            randRatio = UnityEngine.Random.Range(1, 101);
            if (randRatio > 100 - Common.SpinPack8)
            {
                index = 7;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7))
            {
                index = 6;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7 + Common.SpinPack6))
            {
                index = 5;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7 + Common.SpinPack6 + Common.SpinPack5))
            {
                // Slot 4 is re-rolled while Num_Levels is below LevBossterPrice and IDRestaurant
                // is 1.
                if (GameSetting.Num_Levels < GameSetting.LevBossterPrice)
                {
                    if (GameSetting.IDRestaurant == 1)
                        continue;
                }
                index = 4;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7 + Common.SpinPack6 + Common.SpinPack5 + Common.SpinPack4))
            {
                // Slot 3 is re-rolled under the same rule, using LevBossterNofire.
                if (GameSetting.Num_Levels < GameSetting.LevBossterNofire)
                {
                    if (GameSetting.IDRestaurant == 1)
                        continue;
                }
                index = 3;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7 + Common.SpinPack6 + Common.SpinPack5 + Common.SpinPack4 + Common.SpinPack3))
            {
                index = 2;
                break;
            }
            else if (randRatio > 100 - (Common.SpinPack8 + Common.SpinPack7 + Common.SpinPack6 + Common.SpinPack5 + Common.SpinPack4 + Common.SpinPack3 + Common.SpinPack2))
            {
                index = 1;
                break;
            }
            else
            {
                index = 0;
                break;
            }
        }
        _audioSource.Play();
        // Spins for 4 seconds with InOutSine on unscaled time. FastBeyond360 keeps every full turn
        // instead of taking the shortest path. On completion the spin sound stops and the prize is
        // revealed.
        tween = Wheel.DORotate(new Vector3(0, 0, spinAray[index]), 4, RotateMode.FastBeyond360).SetUpdate(true).SetEase(Ease.InOutSine).OnComplete(() =>
        {
            _audioSource.Stop();
            ShowStep2();
        });

        tween.SetLoops(1);
        // Spinning stays disabled until Clam re-enables it.
        btnSpin.interactable = false;
    }

    /// <summary>
    /// Clears clickBuyShop, shows the popup, and uses a 2.5 second scale tween as a delay before
    /// revealing the prize for the current index.
    /// </summary>
    public void ShowRewardBuyIAP()
    {
        GameSetting.clickBuyShop = false;
        PopupRewardIAP.SetActive(true);
        PopupRewardIAP.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(() =>
        {
            ShowStep2();
        });
    }

    /// <summary>
    /// Activates the prize object for index. Slots 0 to 6 show "+" and their amount, while slot 7
    /// shows its amount followed by "m".
    /// </summary>
    void ShowStep2()
    {
        PopupRewardIAP.SetActive(true);

        switch (index)
        {
            case 0:
                LstObjReward[0].SetActive(true);
                lstTxtReward[0].text = "+" + Common.SpinRewardPack1.ToString();
                break;
            case 1:
                LstObjReward[1].SetActive(true);
                lstTxtReward[1].text = "+" + Common.SpinRewardPack2.ToString();
                break;
            case 2:
                LstObjReward[2].SetActive(true);
                lstTxtReward[2].text = "+" + Common.SpinRewardPack3.ToString();
                break;
            case 3:
                LstObjReward[3].SetActive(true);
                lstTxtReward[3].text = "+" + Common.SpinRewardPack4.ToString();
                break;
            case 4:
                LstObjReward[4].SetActive(true);
                lstTxtReward[4].text = "+" + Common.SpinRewardPack5.ToString();
                break;
            case 5:
                LstObjReward[5].SetActive(true);
                lstTxtReward[5].text = "+" + Common.SpinRewardPack6.ToString();
                break;
            case 6:
                LstObjReward[6].SetActive(true);
                lstTxtReward[6].text = "+" + Common.SpinRewardPack7.ToString();
                break;
            case 7:
                LstObjReward[7].SetActive(true);
                lstTxtReward[7].text = Common.SpinRewardPack8.ToString() + "m";
                break;
        }
        OnPlayEffect();
    }

    /// <summary>
    /// Plays sound 19, lifts the reward group to local y 69, then pulses it to 1.5 and back. The OK
    /// button appears only when the whole chain finishes.
    /// </summary>
    void OnPlayEffect()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[19]);
        groupReward.SetActive(true);
        groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            groupReward.transform.DOScale(new Vector3(1.5f, 1.5f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    btnOK.SetActive(true);
                });
            });
        });
    }

    public void ClosePopup()
    {
        AudioManage.instance.PlayButtonClick();
        ObjTomorow.SetActive(false);
    }
    /// <summary>
    /// The backdrop hides at once, then a two-step shrink runs. Deactivating the panel at the end
    /// triggers OnDisable, which restarts the music.
    /// </summary>
    public void Close()
    {
        imgBlack.gameObject.SetActive(false);
        AudioManage.instance.PlayButtonClick();
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeClose3).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.zeroScale, GameSupportUI.timeClose15).SetUpdate(true).OnComplete(() =>
            {
                gameObject.SetActive(false);
            });
        });
    }

    /// <summary>
    /// Stores the id and shows the notice with the "Spin1" text for id 1 or "Spin2" for any other
    /// id, scaling it in from zero.
    /// </summary>
    void ShowTomorow(int id)
    {
        IDtomorow = id;
        ObjTomorow.SetActive(true);
        if (id == 1)
            txtContent.text = LocalizationManager.GetTranslation("Spin1");
        else txtContent.text = LocalizationManager.GetTranslation("Spin2");

        ObjTomorow.transform.localPosition = Vector3.zero;
        ObjTomorow.transform.localScale = Vector3.zero;
        ObjTomorow.transform.DOScale(Vector3.one * 1.1f, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            ObjTomorow.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart3).SetUpdate(true);
        });
    }

    /// <summary>
    /// Grants the prize for index: slots 0 and 1 add gems, slot 2 adds coins, and slots 3 to 6 add
    /// booster counts. Slot 7 saves the current time under "ImmortalHeart" and refreshes the top
    /// bar's timer.
    /// </summary>
    public void Clam()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        switch (index)
        {
            case 0:
                GameConstan.AddGem(Common.SpinRewardPack1, true);
                break;
            case 1:
                GameConstan.AddGem(Common.SpinRewardPack2, true);
                break;
            case 2:
                GameConstan.AddCoin(Common.SpinRewardPack3, true);
                break;
            case 3:
                GameData.boostNoFire += Common.SpinRewardPack4;
                break;
            case 4:
                GameData.boostPrice += Common.SpinRewardPack5;
                break;
            case 5:
                GameData.boostFastCook += Common.SpinRewardPack6;
                break;
            case 6:
                GameData.boostShoeSpeed += Common.SpinRewardPack7;
                break;
            case 7:
                UserDataUtils.SetString("ImmortalHeart", System.DateTime.Now.ToString());
                TopBarMap.Instance.TimeImmortalHeart();
                break;
        }
        groupReward.SetActive(false);
        LstObjReward[index].SetActive(false);
        // The first claim uses up the free spin. It saves the time under "FreeSpin" and switches
        // the label to the coin price, so later spins are charged.
        if (!PlayerPrefs.HasKey("FreeSpin"))
        {
            UserDataUtils.SetString("FreeSpin", System.DateTime.Now.ToString());
            txtFree.gameObject.SetActive(false);
            objSpinCoins.SetActive(true);
            txtCoins.text = Common.SpinWheelCoins.ToString();
        }
        PopupRewardIAP.SetActive(false);
        // Restores the controls that DoSpin disabled.
        btnSpin.interactable = true;
        btnClose.gameObject.SetActive(true);
    }

}
