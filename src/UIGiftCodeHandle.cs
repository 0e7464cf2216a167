/*
 * Runs a singleton gift-code popup that scales in when enabled and checks that the entered code
 * has at least eight characters. On a valid claim it reports the code through DataAnanlytics and
 * shows a loading overlay, which stays up until the static response callback hides it. That
 * callback picks a row from the returned rows into the shared static modelGiftCode and credits its
 * coins and gems. It then starts the chain ShowReward, ShowStep2 and CloseReward, which animates
 * the reward, clears the model and resets the panel. A second static callback reads the same rows
 * only to show or hide the settings gift-code button.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIGiftCodeHandle : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; any later copy destroys its own GameObject, so the
    /// static callbacks act on the first panel.
    /// </summary>
    public static UIGiftCodeHandle Instance { get; private set; }
    public Image imgBlack;
    public Button btnClaim;
    public Button btnClaimReward;
    public Button btnClose;
    public Image imgX;
    public Image imgBGLoading;
    public InputField inputField;
    [SerializeField] private Text txtNumCoinIAP;
    [SerializeField] private Text txtNumGemIAP;
    [SerializeField] GameObject boxGroup;
    [SerializeField] GameObject groupCoin;
    [SerializeField] GameObject groupGem;
    [SerializeField] GameObject groupReward;
    [SerializeField] GameObject btnOK;
    [SerializeField] SkeletonGraphic box;
    /// <summary>
    /// Shared by both static callbacks and ShowStep2, and cleared by ShowStep2 and
    /// OnCallBackCheckGiftCode; when OnCallBack gets an empty row list, it keeps whatever value was
    /// left here.
    /// </summary>
    public static ModelGiftCode modelGiftCode;
    /// <summary>
    /// Only responses whose first object type name equals this string are parsed.
    /// </summary>
    public const string giftCodeSheet = "GiftCode";

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnEnable()
    {
        // Each opening clears the previous entry and hides the error marker.
        inputField.text = string.Empty;
        imgX.gameObject.SetActive(false);

        transform.localPosition = Vector3.zero;
        // Starting at zero scale lets the OutBack tween pop the panel to startScale; it then
        // settles to realScale while the backdrop fades in from alpha 0 to fadeAmount.
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs DOTween tweens on unscaled time, so the popup animates even when
        // Time.timeScale is zero.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });

        // Added here and removed in OnDisable, so query responses reach OnCallBack only while the
        // panel is active.
        CloudConnectorCore.processedResponseCallback.AddListener(OnCallBack);
    }

    private void Start()
    {
        btnClaim.onClick.AddListener(OnClickClaimButton);
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnClaimReward.onClick.AddListener(CloseReward);
        // The edited string passed in is ignored, because OnEndEdited reads the text component
        // itself.
        inputField.onEndEdit.AddListener((a) =>
        {
            OnEndEdited();
        });
    }

    private void OnDisable()
    {
        CloudConnectorCore.processedResponseCallback.RemoveListener(OnCallBack);
    }

    private void OnClickClaimButton()
    {
        AudioManage.instance.PlayButtonClick();
        // The connection check runs before validation, so going offline shows the no-internet
        // screen rather than the error marker.
        if (!SkeletonIRVExample.HasInternet())
        {
            UIMapHandle.Instance.OnInitUINoInternet();
            return;
        }

        // Length is read from the displayed textComponent and not from inputField.text; a
        // six-character entry such as "ABC123" shows imgX and stops before the loading overlay
        // appears.
        if (inputField.textComponent.text.Length < 8)
        {
            imgX.gameObject.SetActive(true);
            return;
        }
        DataAnanlytics.OnGetGiftCode(inputField.textComponent.text, true);
        // The overlay stays up until a response callback calls OnHideLoading.
        imgBGLoading.gameObject.SetActive(true);
    }

    private void OnEndEdited()
    {
        if (inputField.textComponent.text.Length < 8)
        {
            imgX.gameObject.SetActive(true);
        }
        else
        {
            imgX.gameObject.SetActive(false);
        }
    }

    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        // The backdrop hides at once, but the panel is deactivated only after the shrink tween
        // ends, and that deactivation runs OnDisable and removes the listener.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
        });
    }

    public void ShowReward()
    {
        boxGroup.SetActive(true);
        box.gameObject.SetActive(true);
        // The 2.5 second scale tween also works as a delay that gives the box animation time to
        // play before ShowStep2 runs.
        boxGroup.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(() =>
         {
             ShowStep2();
         });
    }

    void ShowStep2()
    {
        AudioManage.instance.PlayCongrat();
        // A group appears only for a positive amount; a code worth 50 coins and 0 gems shows "+50"
        // in the coin row only.
        if (modelGiftCode.amountCoin > 0)
        {
            groupCoin.SetActive(true);
            txtNumCoinIAP.text = "+" + modelGiftCode.amountCoin;
        }
        if (modelGiftCode.amountGem > 0)
        {
            groupGem.SetActive(true);
            txtNumGemIAP.text = "+" + modelGiftCode.amountGem;
        }
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        // Each step starts in the previous step's OnComplete: a 0.2 second move up to y 69, a 0.2
        // second scale to 1.3, and a 0.2 second scale back to 1. The OK button appears after about
        // 0.6 seconds.
        groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(true).OnComplete(() =>
        {
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(true).OnComplete(() =>
            {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(() =>
                {
                    btnOK.SetActive(true);
                });
            });
        });
        // Runs as soon as the tween chain starts; the texts were already set, so the tweens no
        // longer need the model.
        modelGiftCode = null;
    }

    public void CloseReward()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.SetActive(false);
        // Restarts the box skeleton so the next reward plays from its first pose.
        box.Initialize(true);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        // A zero-duration move is used only to run the reset in its OnComplete, which puts
        // groupReward back at (20, -50) so the next upward move starts from the same place.
        groupReward.transform.DOLocalMoveY(-65, 0f).SetUpdate(true).OnComplete(() =>
        {
            gameObject.SetActive(false);
            groupReward.transform.localPosition = new Vector2(20f, -50f);
            boxGroup.SetActive(false);
            groupCoin.SetActive(false);
            groupGem.SetActive(false);
            box.gameObject.SetActive(false);
            btnOK.SetActive(false);
        });

        SettingControler.Instance.OnHideGiftCodeButton();
        if (TopBarMap.Instance)
        {
            TopBarMap.Instance.updateCoinGem();
        }
    }

    public void OnHideLoading()
    {
        imgBGLoading.gameObject.SetActive(false);
    }
    public void OnShowLoading()
    {
        imgBGLoading.gameObject.SetActive(true);

    }
    /// <summary>
    /// Shows the error marker and removes the overlay so another code can be entered.
    /// </summary>
    public void OnShowNotify()
    {
        imgX.gameObject.SetActive(true);
        OnHideLoading();
    }

    public static void OnCallBack(CloudConnectorCore.QueryType query, List<string> objTypeNames, List<string> jsonData)
    {
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (query == CloudConnectorCore.QueryType.getObjects)
        {
            if (string.Compare(objTypeNames[0], giftCodeSheet) == 0)
            {
                ModelGiftCode[] lstGiftCode = GSFUJsonHelper.JsonArray<ModelGiftCode>(jsonData[0]);
                if(lstGiftCode.Length > 0)
                {
                    // The first row is the default, and the loop replaces it with the first row
                    // whose state is 0 and whose deviceID matches this device. With rows [state 1,
                    // state 0 for this device], the second row is picked; if no row matches, the
                    // first row is kept and fails the test below.
                    modelGiftCode = lstGiftCode[0];
                    for (int i = 0; i < lstGiftCode.Length; i++)
                    {
                        if (lstGiftCode[i].state == 0)
                        {
                            if (deviceId.Equals(lstGiftCode[i].deviceID))
                            {
                                modelGiftCode = lstGiftCode[i];
                                break;
                            }
                        }
                    }
                }
                if (modelGiftCode != null)
                {
                    // A claim goes through only when the chosen row has state 0 and belongs to
                    // this device; any other row only shows the error marker.
                    if (modelGiftCode.state != 0 || !modelGiftCode.deviceID.Equals(SystemInfo.deviceUniqueIdentifier))
                    {
                        if (Instance)
                        {
                            Instance.OnShowNotify();

                        }
                    }
                    else if (modelGiftCode.deviceID.Equals(SystemInfo.deviceUniqueIdentifier))
                    {
                        // Currency is credited before the reward animation, which reads the same
                        // model to show the amounts.
                        if (modelGiftCode.amountCoin > 0)
                        {
                            GameConstan.AddCoin(modelGiftCode.amountCoin, false);
                        }
                        if (modelGiftCode.amountGem > 0)
                        {
                            GameConstan.AddGem(modelGiftCode.amountGem, false);
                        }
                        DataAnanlytics.OnUpdateGiftCode(modelGiftCode.code, true);
                        Instance.ShowReward();
                        Instance.OnHideLoading();
                        if (SettingControler.Instance)
                        {
                            SettingControler.Instance.OnHideGiftCodeButton();

                        }
                    }                   
                }
                else
                {
                    // This branch is reached only when no rows came back and no earlier value was
                    // left in modelGiftCode.
                    Instance.OnHideLoading();
                    Instance.OnShowNotify();
                    if (SettingControler.Instance)
                    {
                        SettingControler.Instance.OnHideGiftCodeButton();
                    }
                }
            }
            else
            {
                // A response for any other object type only removes the overlay and hides the
                // settings button.
                Instance.OnHideLoading();
                if (SettingControler.Instance)
                {
                    SettingControler.Instance.OnHideGiftCodeButton();
                }
            }
        }
    }

    /// <summary>
    /// Picks a row the same way as OnCallBack but without defaulting to the first row, so only an
    /// unused row for this device, or a value left over from before, counts as found.
    /// </summary>
    public static void OnCallBackCheckGiftCode(CloudConnectorCore.QueryType query, List<string> objTypeNames, List<string> jsonData)
    {
        string deviceId = SystemInfo.deviceUniqueIdentifier;
        if (query == CloudConnectorCore.QueryType.getObjects)
        {
            if (string.Compare(objTypeNames[0], giftCodeSheet) == 0)
            {
                ModelGiftCode[] lstGiftCode = GSFUJsonHelper.JsonArray<ModelGiftCode>(jsonData[0]);
                if (lstGiftCode.Length > 0)
                {
                    for (int i = 0; i < lstGiftCode.Length; i++)
                    {
                        if (lstGiftCode[i].state == 0)
                        {
                            if (deviceId.Equals(lstGiftCode[i].deviceID))
                            {
                                modelGiftCode = lstGiftCode[i];
                                break;
                            }
                        }
                    }
                }
                // Both branches clear modelGiftCode, so this check leaves nothing for the claim
                // flow or for ShowStep2 to read.
                if (modelGiftCode == null)
                {
                    SettingControler.Instance.OnHideGiftCodeButton();
                    modelGiftCode = null;
                }
                else
                {
                    SettingControler.Instance.OnShowGiftCodeButton();
                    modelGiftCode = null;
                }
            }
        }
    }
}
