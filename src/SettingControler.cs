/*
 * Drives a settings popup whose toggles, buttons and open/close animation share one singleton
 * component. Each time it is enabled, it reads the saved sound, music and notification flags,
 * paints the matching icons and backgrounds, and sets the Facebook, rate and like buttons from
 * login state and stored keys. Toggle handlers flip the private flags, repaint, and forward the
 * new value to AudioManage or to OneSignal and UserDataUtils. The like reward is a two-step flow:
 * LogoutFB opens a page and sets fbPageOpened, then OnApplicationPause grants gems when the app
 * resumes. The gift-code response listener is added in OnEnable and removed in OnDisable, so it
 * lives only while the popup is open.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using Facebook.Unity;
using GameSupport;

public class SettingControler : MonoBehaviour
{
	public static SettingControler Instance { get; private set; }

	[SerializeField] private Transform imgBG;
	public Button btnGiftCode;
	public Image btnSound;
	public Image btnMusic;
	public Image imgBlack;
	public Image imgNotifi;
    public Image imgSettingMusic;
    public Image imgSettingSound;
    public Image imgSettingNotifi;
	private bool isSound = false;
	private bool isMusic = false;
	public Sprite[] fb;
	public Image btnFacebook;

	public TopBarMap _topBarMap;

	public Sprite SprAvata;

	public GameObject btnRestore;
	public GameObject btnSuppot, btnRateUs;
	public GameObject ObjLanguage;
	public GameObject btnLike;
    public GameObject iconGemPlus;

	public Sprite btnLikeEnable;
	public Sprite btnLikeDisAble;

	/// <summary>
	/// 1 means notifications on; OnEnable treats any other stored value as off, and SettingNotifi
	/// only ever writes 0 or 1.
	/// </summary>
	private int isOpenNotifi = 1;

	#region Variable Share
	private List<string> readPermission = new List<string> { "public_profile", "user_friends", "user_games_activity" };
	private List<string> publishPermission = new List<string> { "publish_actions" };
	#endregion
	private Dictionary<string, string> tags;

	private void Awake()
	{
		// The first instance wins; any later copy destroys its own GameObject, so Instance keeps
		// pointing at the first one.
		if (Instance == null) Instance = this;
		else Destroy(gameObject);
	}

	void OnEnable()
	{
		OnHideGiftCodeButton();

		// These values are read again every time the popup is enabled, so the icons always match
		// what is stored. Sound and music default to on when no key exists.
		isOpenNotifi = PlayerPrefsX.GetInt("OpenNotifi", 1);

		isSound = PlayerPrefsX.GetBool("SoundVol", true);
		isMusic = PlayerPrefsX.GetBool("MusicVol", true);

		if (isSound == false)
        {
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOff");
			btnSound.SetNativeSize();
			
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
        {
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOn");
			btnSound.SetNativeSize();
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}

		if (isMusic == false)
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOff");
			btnMusic.SetNativeSize();
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOn");
			btnMusic.SetNativeSize();
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}

		if (isOpenNotifi != 1)
		{
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
			imgNotifi.SetNativeSize();
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
			imgNotifi.SetNativeSize();
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}

		// fb must hold at least two sprites: index 1 when logged in, index 0 otherwise.
		if (FB.IsLoggedIn)
		{
			btnFacebook.sprite = fb[1];
		}
		else
		{
			btnFacebook.sprite = fb[0];
		}
		btnRestore.SetActive(false);
		// This only ever activates the rate button. Once "Rate" exists, the button keeps whatever
		// state it already had, and RateUs hides it after rating.
		if (!PlayerPrefs.HasKey("Rate"))
		{
			if (btnRateUs)
			{
				btnRateUs.SetActive(true);
            }
		}

		OnHideGiftCodeButton();
		// The like button is locked and the gem badge hidden once "isLikeFB" is present in
		// PlayerPrefs.
		if (PlayerPrefs.HasKey("isLikeFB"))
		{
			btnLike.GetComponent<Button>().enabled = false;
			btnLike.GetComponent<Image>().sprite = btnLikeDisAble;

            iconGemPlus.SetActive(false);
        }
		else
		{
			btnLike.GetComponent<Button>().enabled = true;
			btnLike.GetComponent<Image>().sprite = btnLikeEnable;

            iconGemPlus.SetActive(true);
        }

		// This must stay paired with the RemoveListener in OnDisable; each open/close cycle then
		// holds exactly one registration.
		CloudConnectorCore.processedResponseCallback.AddListener(UIGiftCodeHandle.OnCallBackCheckGiftCode);
		DataAnanlytics.OnCheckGiftCode(SystemInfo.deviceUniqueIdentifier, true);
	}

	void Start()
    {
		// The click listener is added once here instead of in OnEnable, so reopening the popup
		// does not stack duplicate handlers.
		btnGiftCode.onClick.AddListener(OnClickButtonGiftCode);
		tags = new Dictionary<string, string>();
    }
	private void OnDisable()
	{
		CloudConnectorCore.processedResponseCallback.RemoveListener(UIGiftCodeHandle.OnCallBackCheckGiftCode);
	}

	public void SettingSound()
	{
		// The click sound plays before the flag flips, so it follows the old setting.
		AudioManage.instance.PlayButtonClick();
		isSound = !isSound;
		if (isSound == false)
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOff");
			btnSound.SetNativeSize();
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOn");
			btnSound.SetNativeSize();
			imgSettingSound.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		// The new flag goes to AudioManage, and the sound source is muted whenever the flag is
		// false.
		AudioManage.instance.SettingSound(isSound);
		AudioManage.instance._sound.mute = !isSound;
	}

	public void SettingMusic()
	{
		AudioManage.instance.PlayButtonClick();
		isMusic = !isMusic;
		if (isMusic == false)
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOff");
			btnMusic.SetNativeSize();
			imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGPink;
		}
		else
		{
			btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOn");
			btnMusic.SetNativeSize();
            imgSettingMusic.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		AudioManage.instance.SettingMusic(isMusic);
		AudioManage.instance.Music.mute = !isMusic;
	}

	public void HideSetting()
	{
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
		// The overlay is hidden at once. The shrink runs on unscaled time so it still finishes
		// while Time.timeScale is 0, and HideComplete then deactivates the object, which fires
		// OnDisable.
		transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(HideComplete);
	}

	public void ShowSetting()
	{
		// Starting from zero scale and a fully transparent overlay makes every opening play the
		// same way. Stage one eases out to startScale with overshoot, then the popup settles to
		// realScale while the overlay fades to fadeAmount.
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.zero;

		imgBlack.gameObject.SetActive(true);
		GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

		transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
			.OnComplete(() =>
			{
				transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
				imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
			});
	}

	void HideComplete()
	{
		gameObject.SetActive(false);
	}

	public void ClosedPopup()
	{
		AudioManage.instance.PlayButtonClick();
		HideSetting();
	}

	public void LogoutFB()
	{
		if (SkeletonIRVExample.HasInternet())
		{
			AudioManage.instance.PlayButtonClick();
			// After the click sound, nothing else happens if "isLikeFB" is already stored.
			// Otherwise the page opens and fbPageOpened arms the reward in OnApplicationPause.
			if (PlayerPrefs.HasKey("isLikeFB"))
			{
				return;
			}
			Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
			fbPageOpened = true;
		}
		else
		{
			UIMapHandle.Instance.OnInitUINoInternet();
		}
	}

	public void OnSelectLanguage()
	{
		AudioManage.instance.PlayButtonClick();
		ObjLanguage.SetActive(true);
		// This skips the HideSetting animation and deactivates the popup directly, which still
		// runs OnDisable.
		this.gameObject.SetActive(false);
	}

	public void ComingSoonLanguage()
	{
		ObjLanguage.SetActive(true);

	}

	public void Restore()
	{
		AudioManage.instance.PlayButtonClick();
		if (!SkeletonIRVExample.HasInternet())
		{
			UIMapHandle.Instance.OnInitUINoInternet();
		}

	}

	public void RateUs()
	{
		AudioManage.instance.PlayButtonClick();
		if (SkeletonIRVExample.HasInternet())
		{
			// "Rate" is written through UserDataUtils and also to PlayerPrefs, because OnEnable
			// checks the PlayerPrefs key.
			UserDataUtils.SetString("Rate", "OK");
			PlayerPrefs.SetString("Rate", "OK");
			Application.OpenURL("http://onelink.to/example");

			btnRateUs.SetActive(false);
		}
		else
		{
			UIMapHandle.Instance.OnInitUINoInternet();
		}
	}

	public void SendEmail()
	{
		AudioManage.instance.PlayButtonClick();
		if (SkeletonIRVExample.HasInternet())
		{
			// With no stored "VipUser" value, the report labels the user "KM".
			if (!PlayerPrefs.HasKey("VipUser"))
			{
				GameSetting.VipUser = "KM";
			}
			else
			{
				GameSetting.VipUser = PlayerPrefs.GetString("VipUser");
			}

			string email = "support@studio-support.example";
			string subject = MyEscapeURL("Food Diary_Feedback.");
			// The platform line always reads "Android", followed by SystemInfo.operatingSystem.
			string username = "Android";

			string body = MyEscapeURL(" \n \n \n \n \n \n \n \n \n \n" + "---------------------------------------------------------------------------------\nPlease keep this user infomation:\n" +
				 "[UserID:]" + ExternalModules.ServerAPI.UserDataSyncTask.GetUserID() + " -- " + ExternalModules.ServerAPI.UserDataSyncTask.GetUserName() + " -- " + ExternalModules.ServerAPI.UserDataSyncTask.GetUserNameCloud() +
				"\n" + "[User:]" + GameSetting.VipUser +
				 "\n" + "[Current Level_1:]" + PlayerPrefs.GetInt("Levels_1") +
				 "\n" + "[Current Level_2:]" + PlayerPrefs.GetInt("Levels_2") +
				 "\n" + "[Current Level_3:]" + PlayerPrefs.GetInt("Levels_3") +
				 "\n" + "[Current Level_4:]" + PlayerPrefs.GetInt("Levels_4") +
				 "\n" + "[Version:]" + Application.version +
				 "\n" + "[Platform:]" + username + " Version " + SystemInfo.operatingSystem +
				 "\n" + "[DeviceID:] " + SystemInfo.deviceUniqueIdentifier +
				"\n----------------------------------------------------------------------------------\n\n\n\n\n");
			// The subject and body are escaped by MyEscapeURL before they are joined into the
			// mailto query.
			Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		}
		else
		{
			UIMapHandle.Instance.OnInitUINoInternet();

		}

	}

    public void SettingNotifi()
    {
        AudioManage.instance.PlayButtonClick();
        // Incrementing and wrapping cycles the value between 0 and 1: 1 becomes 2, which wraps to
        // 0, and 0 becomes 1.
        isOpenNotifi += 1;
        if (isOpenNotifi > 1)
        {
            isOpenNotifi = 0;
        }
        if (isOpenNotifi == 1)
        {
			// The OneSignal "User" tag and the saved "OpenNotifi" value are updated together with
			// the icons.
			OneSignal.SendTag("User", "ON");

			UserDataUtils.SetInt("OpenNotifi", 1);

			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
			imgNotifi.SetNativeSize();
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
		}
		else
        {
			OneSignal.SendTag("User", "OFF");

			UserDataUtils.SetInt("OpenNotifi", 0);

			imgNotifi.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
			imgNotifi.SetNativeSize();
			imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;

		}
    }

    private string MyEscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+", "%20");
	}
	#region GiftCode
	private void OnClickButtonGiftCode()
    {
		AudioManage.instance.PlayButtonClick();
		if (SkeletonIRVExample.HasInternet())
        {
			UIMapHandle.Instance.OnShowGiftCode();
		}
        else
        {
			UIMapHandle.Instance.OnInitUINoInternet();
		}
		
	}
	public void OnShowGiftCodeButton()
	{
		btnGiftCode.gameObject.SetActive(true);
	}
	public void OnHideGiftCodeButton()
	{
		btnGiftCode.gameObject.SetActive(false);
	}
	#endregion
	/// <summary>
	/// Set only by LogoutFB; it is read and cleared when the app resumes.
	/// </summary>
	bool fbPageOpened;
	void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
			// The flag is cleared before the reward is granted, so a later resume does not grant
			// the 3 gems again.
			if (fbPageOpened)
            {
				fbPageOpened = false;
				GameConstan.AddGem(3, true);
				btnLike.GetComponent<Button>().enabled = false;
				btnLike.GetComponent<Image>().sprite = btnLikeDisAble;

				iconGemPlus.SetActive(false);
				// Marks the like as done and refreshes the top bar when one exists.
				UserDataUtils.SetInt("isLikeFB", 1);
				if (TopBarMap.Instance)
                {
					TopBarMap.Instance.updateCoinGem();
				}
			}
		}
    }
    #region Share
    void CheckUserLikes()
	{
		// Requests the user's likes through the Graph API; the result arrives in APICallback.
		FB.API("/me/likes?fields=id", HttpMethod.GET, APICallback);
	}

	void APICallback(IGraphResult result)
	{
		// The result is not inspected, so any completed call locks the like button and schedules
		// AddReward 0.5 seconds later via Invoke.
		Invoke("AddReward", 0.5f);
		btnLike.GetComponent<Button>().enabled = false;
		btnLike.GetComponent<Image>().sprite = btnLikeDisAble;

        iconGemPlus.SetActive(false);
        UserDataUtils.SetInt("isLikeFB", 1);
		if (TopBarMap.Instance)
		{
			TopBarMap.Instance.updateCoinGem();
		}
	}

	void AddReward()
	{
		// Adds 3 gems with the second argument false, unlike the resume path, and then plays the
		// top bar's coin and gem effect.
		GameConstan.AddGem(3, false);
		
		TopBarMap.Instance.UpdateCoinsGemEffect();
	}
	#endregion
}
