/*
 * Drives an email-subscription popup. OnEnable pops the panel in from zero scale and fades in a
 * dim backdrop. Start wires the input, buttons and claim handler and prefills the email from
 * Facebook data. Ending an edit validates the email and enables or disables subscribing. A valid
 * subscribe with the accept toggle on and an internet connection saves player info, marks the
 * player as a subscriber and runs a timed reward reveal. Claiming grants 5 gems, sets a stored
 * flag and destroys the popup. Tweens use SetUpdate(true), so they run on unscaled time and still
 * play while timeScale is zero.
 */
using System.Text.RegularExpressions;
using DG.Tweening;
using GameSupport;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIComingSoonHandle : MonoBehaviour
{
    public Image imgBlack;

    [SerializeField]
    private Text txtNumCoinIAP;

    [SerializeField]
    private Text txtNumGemIAP;

    [SerializeField]
    private GameObject boxGroup;

    [SerializeField]
    private GameObject groupCoin;

    [SerializeField]
    private GameObject groupGem;

    [SerializeField]
    private GameObject groupReward;

    [SerializeField]
    private GameObject btnOK;

    [SerializeField]
    private SkeletonGraphic box;

    public InputField inputField;

    public Toggle toggleAccept;

    public Text txtEmail;

    public Text txtValid;

    public Image imgCheck;

    public Image imgAccept;

    public Text txtRestaurant;

    public Text txtContent;

    public Image imgRestaurant;

    public Button btnSubcribe;

    public Button btnClose;

    public Button btnClaim;

    /// <summary>
    /// Filled in field by field inside OnClickSubscribe just before it is saved.
    /// </summary>
    private DataAnanlytics.PlayerInfo playerData;

    void OnEnable()
    {
        imgCheck.gameObject.SetActive(false);
        // Position and scale are reset on every enable, so the pop-in plays from nothing each time
        // the popup reopens.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // The backdrop starts fully transparent and only fades to fadeAmount after the first scale
        // stage completes.
        GameSupportUI.OnSetAlphaImage(imgBlack, 0f);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void Start()
    {
        inputField.onValueChanged.AddListener(delegate
        {
            OnInputFieldChanged();
        });
        inputField.onEndEdit.AddListener(delegate
        {
            onEndEdited();
        });
        btnSubcribe.onClick.AddListener(OnClickSubscribe);
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnClaim.onClick.AddListener(CloseReward);
        // Prefills the displayed email only when a Facebook email is known; otherwise the label
        // keeps its existing text.
        string userFacebookEmail = GameSupport.GameData.userFacebookEmail;
        if (!string.IsNullOrEmpty(userFacebookEmail))
        {
            txtEmail.text = userFacebookEmail;
        }
    }

    /// <summary>
    /// After the close tween, this opens an external page and destroys the popup instead of hiding
    /// it.
    /// </summary>
    private void OnClickSubscribeButton()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            Application.OpenURL("https://newsletter.example/support");
            Destroy(gameObject);
        });
    }

    /// <summary>
    /// Closing only deactivates the object, so enabling it again replays the OnEnable intro.
    /// </summary>
    private void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            gameObject.SetActive(false);
        });
    }

    private void OnInputFieldChanged()
    {
        Regex regex = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
        regex.IsMatch(txtEmail.text);
    }

    private void onEndEdited()
    {
        Regex regex = new Regex("^\\s*([A-Za-z0-9_-]+(\\.\\w+)*@(\\w+\\.)+\\w{2,5})\\s*$");
        // Checks the displayed txtEmail text, not inputField.text.
        if (regex.IsMatch(txtEmail.text))
        {
            imgCheck.gameObject.SetActive(false);
            btnSubcribe.enabled = true;
        }
        else
        {
            imgCheck.gameObject.SetActive(true);
            btnSubcribe.enabled = false;
        }
    }

    private void OnClickSubscribe()
    {
        AudioManage.instance.PlayButtonClick();
        // Both conditions are required. If either fails, nothing is saved and only the warning
        // icon is shown.
        if (toggleAccept.isOn && inputField.textComponent.text.Length > 0)
        {
            // Without a connection, the no-internet UI opens and the method returns before saving,
            // so the button stays usable for a retry.
            if (!SkeletonIRVExample.HasInternet())
            {
                UIMapHandle.Instance.OnInitUINoInternet();
                return;
            }
            playerData.level = GameData.OnGetLevel();
            playerData.email = txtEmail.text;
            playerData.coins = GameConstan.GetCoin();
            playerData.gems = GameConstan.GetGem();
            playerData.device = SystemInfo.deviceName;
            playerData.typeUser = GameSetting.VipUser;
            DataAnanlytics.OnSaveUserData(playerData, force: true);
            GameData.isSubscriber = true;
            // The reward runs only after a successful save, and the button is then disabled so the
            // same popup cannot submit twice.
            ShowReward();
            btnSubcribe.enabled = false;
        }
        else
        {
            imgCheck.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Amounts are always added; the top bar is refreshed only while UIMapHandle.Instance exists.
    /// </summary>
    private void AddCoinsGem(int _coins, int _gems)
    {
        if (UIMapHandle.Instance != null)
        {
            GameConstan.AddCoin(_coins);
            GameConstan.AddGem(_gems);
            TopBarMap.Instance.UpdateCoinsGemEffect();
            return;
        }

        GameConstan.AddCoin(_coins);
        GameConstan.AddGem(_gems);
    }

    public void ShowReward()
    {
        boxGroup.SetActive(true);
        // Scaling to one over 2.5 seconds delays step 2; if boxGroup is already at scale one, this
        // is just a wait.
        boxGroup.transform.DOScale(Vector3.one, 2.5f).SetUpdate(true).OnComplete(delegate
        {
            ShowStep2();
        });
    }

    private void ShowStep2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        groupGem.SetActive(true);
        // Moves the reward up to y 69, pops it to 1.3 and back, each step taking 0.2 seconds, and
        // shows the OK button only after 0.6 seconds in total.
        groupReward.transform.DOLocalMoveY(69f, 0.2f).SetUpdate(true).OnComplete(delegate
        {
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1f), 0.2f).SetUpdate(true).OnComplete(delegate
            {
                groupReward.transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(delegate
                {
                    btnOK.SetActive(true);
                });
            });
        });
    }

    public void CloseReward()
    {
        AudioManage.instance.PlayButtonClick();
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[16]);
        btnOK.SetActive(false);
        // Reinitialises the Spine box graphic so its animation state is rebuilt before the popup
        // goes away.
        box.Initialize(overwrite: true);
        groupCoin.SetActive(false);
        groupGem.SetActive(false);
        // A zero-duration move puts the reward back at y -65. Its completion callback then grants
        // the 5 gems, stores the flag as 1 and destroys the popup, so a later showing needs a new
        // instance.
        groupReward.transform.DOLocalMoveY(-65f, 0f).SetUpdate(true).OnComplete(delegate
        {
            AddCoinsGem(0, 5);
            UserDataUtils.SetInt("CongratulationRes4", 1);
            Destroy(gameObject);
        });
    }
}
