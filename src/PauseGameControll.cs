/*
 * Runs the in-game pause panel. ShowPause pops it in with DOTween scale tweens and fades in a dark
 * backdrop. Its buttons resume, restart, open the leave-to-map confirmation in PopupPause, or
 * toggle sound, music and notifications. OnEnable pauses the game and sets the toggle icons from
 * saved preferences each time the panel is activated. The isInstant flag is cleared in ShowPause
 * and set only when the opening tween ends, so the action buttons do nothing until the panel has
 * settled. LoadInfoGameplay copies one level's row from a SQLite GamePlay table into GameSetting
 * statics, and ResetGame calls it before reloading the restaurant scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json.Bson;
using Mono.Data.Sqlite;
using System.Data;
public class PauseGameControll : MonoBehaviour
{
    /// <summary>
    /// ShowPause sets this and HidePause clears it, so it is non-null only while the panel is
    /// opening or shown; PopupPause.btnYes relies on it.
    /// </summary>
    public static PauseGameControll Instance { get; set; }
    public Image btnSound, btnMusic, btnNoti, imgBlack, imgSettingMusic, imgSettingSound, imgSettingNotifi;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    string path = "";
    public PopupPause _warning;
    #region Function Pause
    private void HideComplete()
    {
        gameObject.SetActive(false);
    }

    public void HidePause()
    {
        // Cleared first, so anything reaching the panel through Instance treats it as closed even
        // while the close tween runs; isInstant keeps its current value.
        Instance = null;
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // SetUpdate(true) runs the tween on unscaled time, so it still plays if the pause has set
        // Time.timeScale to zero; the object is deactivated only when the tween completes.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).
                   OnComplete(() =>
                   {
                       HideComplete();
                   });
    }

    public void ShowPause()
    {
        Instance = this;
        // Reset here so the action buttons ignore clicks until the settle tween below completes.
        isInstant = false;
        AudioManage.instance.PlaySoundSlide();
		// The panel starts slightly below centre at zero scale and grows into view.
		transform.localPosition = new Vector2(0, -55);
		transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // The backdrop starts fully transparent and fades in only after the overshoot scale
        // finishes.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Both branches run the same chain: an OutBack overshoot to startScale, then a settle to
        // realScale that sets isInstant, with the backdrop fade and ShowObject started alongside
        // the settle.
        if (GameSetting.isSceneIPAD)
        {
            transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).
                        OnComplete(() =>
                        {
							transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true).OnComplete(() => {
								isInstant = true;
                            });
                            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                            ShowObject();
                        });
        }
        else
        {
            transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).
                       OnComplete(() =>
                       {
                           transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true).OnComplete(() => {
                                isInstant = true;
                           });
                           imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
                           ShowObject();
                       });
		}
    }

	private void ShowObject() {
		// Requests an interstitial with the placement tag "PauseGame" each time the panel reaches
		// its first scale step.
		Singleton<ExternalModules.UpLTV.UpLtvController>.Instance.showInterstitial(null, "PauseGame");
    }

    #endregion Funcion Pause
    #region Confing File Gameplay
    /// <summary>
    /// The table name is built from GameSetting.IDRestaurant, so each restaurant has its own
    /// GamePlay table; only the level goes in as a parameter, passed as a string.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB.Connect();
        string sql = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@level";
        _cmd = new SqliteCommand(sql, ConnectDB._conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();

        // Columns are read by position, so the table's column order must match these indices; if
        // several rows match, the last one wins, and if none match, GameSetting keeps its previous
        // values.
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);//số lượng tối đa khách 

            GameSetting.TIME_CUS = _reader.GetFloat(5); //tgian cho mỗi khách

            GameSetting.STAR1 = _reader.GetInt32(2);

            GameSetting.STAR2 = _reader.GetInt32(3);

            GameSetting.STAR3 = _reader.GetInt32(4);

            GameSetting.NUM_FOOD = _reader.GetInt32(6);

            GameSetting.Type_Level = _reader.GetInt32(7);

            GameSetting.Time_Combo = _reader.GetInt32(8); //tgian phục vụ hết combo

            GameSetting.Bonus3Star = _reader.GetInt32(9);

            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);

            GameSetting.NumLevel_Res = _reader.GetInt32(11);
        }
        // Closes the reader before the shared connection; the next call reopens it through
        // ConnectDB.Connect.
        _reader.Close();
        ConnectDB._conn.Close();

    }
    #endregion Config function

    #region Init function
    int isOpenNotifi;
    bool isInstant;
    /// <summary>
    /// Runs each time the panel is activated, so audio is stopped and the game paused before any
    /// animation; missing preferences default to sound, music and notifications on.
    /// </summary>
    private void OnEnable()
    {
        GameSetting.StopAllAudio();
        GameSetting.OnPauseGame();
        isOpenNotifi = PlayerPrefsX.GetInt("OpenNotifi", 1);
        isSound = PlayerPrefsX.GetBool("SoundVol", true);
        isMusic = PlayerPrefsX.GetBool("MusicVol", true);
        if (!isSound)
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
        if (!isMusic)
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
        // Any stored value other than 1 is shown as off.
        if (isOpenNotifi != 1)
        {
            btnNoti.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
            btnNoti.SetNativeSize();
            imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;
        }
        else
        {
            btnNoti.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
            btnNoti.SetNativeSize();
            imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
        }
    }

    [SerializeField]
    private GameObject _panel;
    public Text level;

    /// <summary>
    /// Shows the shared loading screen and hands it the target scene id.
    /// </summary>
    public void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(nextScene);
    }

    public void ContinusGame()
    {
        // Ignored until the opening tween has settled.
        if (!isInstant)
            return;
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlayButtonClick();
        GameSetting.isPauseGame = false;
        GameSetting.UnPauseGame();
        HidePause();
        // If the game was lost while paused, the lost screen is shown once the pause panel closes.
        if (GameSetting.isGameLose == true)
        {
            UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
            GameLost.intance.ShowGamelose();
        }
    }

    public void ResetGame()
    {
        if (!isInstant)
            return;

        GameSetting.PlayAllAudio();
        AudioManage.instance.PlayButtonClick();
        GameSetting.UnPauseGame();
        HidePause();
        // Reloads the current level's settings before restarting, so GameSetting holds fresh
        // values when the scene loads.
        LoadInfoGameplay(GameSetting.Num_Levels);
        // Maps the restaurant id to its scene; an id outside 1 to 4 starts no loading, which
        // leaves the panel hidden and the game unpaused.
        switch (GameSetting.IDRestaurant)
        {
            case 2:
                Loading(0, GameConstan.id_burger);
                break;
            case 1:
                Loading(0, GameConstan.id_BBQ);
                break;
            case 3:
                Loading(0, GameConstan.id_seadfood);
                break;
            case 4:
                Loading(0, GameConstan.id_steakhouse);
                break;
        }
    }

    bool isSound, isMusic;

    public void SettingSound()
    {
        AudioManage.instance.PlayButtonClick();
        // Flips the flag read in OnEnable and updates the icon and background. It then passes the
        // new state to AudioManage and mutes its sound source to match.
        isSound = !isSound;
        if (!isSound)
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
        AudioManage.instance.SettingSound(isSound);
        AudioManage.instance._sound.mute = !isSound;
        GameSetting.StopAllAudio();
    }

    public void SettingMusic()
    {
        AudioManage.instance.PlayButtonClick();
        isMusic = !isMusic;
        if (!isMusic)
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
        GameSetting.StopAllAudio();
    }

    public void SettingNoti()
    {
        AudioManage.instance.PlayButtonClick();
        // Cycles between 0 and 1: 0 becomes 1, and 1 becomes 2, which wraps to 0.
        isOpenNotifi++;
        if (isOpenNotifi > 1)
        {
            isOpenNotifi = 0;
        }

        if (isOpenNotifi == 1)
        {
            // The new state is sent to OneSignal as the "User" tag and saved under "OpenNotifi",
            // the key OnEnable reads.
            OneSignal.SendTag("User", "ON");
            UserDataUtils.SetInt("OpenNotifi", 1);
            btnNoti.sprite = Resources.Load<Sprite>("IconSetting/ic-notification");
            btnNoti.SetNativeSize();
            imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGGreen;
        }
        else
        {
            OneSignal.SendTag("User", "OFF");
            UserDataUtils.SetInt("OpenNotifi", 0);
            btnNoti.sprite = Resources.Load<Sprite>("IconSetting/ic-notification-disable");
            btnNoti.SetNativeSize();
            imgSettingNotifi.sprite = ResoureMapHandle.Instance.spriteBGPink;
        }
    }

    public Text txtWarning;

    public static int open_gamePause;

    /// <summary>
    /// Leaves the level: clears the three boost flags, takes one heart unless the immortal-heart
    /// check passes, and loads the map scene.
    /// </summary>
    public void BackWorldMap()
    {
        if (!isInstant)
            return;
        GameSetting.UnPauseGame();
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        if (!GameSetting.CheckImmortalHeart())
        {
            GameConstan.AddHeart(-1);
        }
        // Starts the heart timer with the current local time only if no timer is stored yet.
        if (!PlayerPrefs.HasKey("TimeHeartBar"))
        {
            UserDataUtils.SetString("TimeHeartBar", System.DateTime.Now.ToString());
        }
        // Sets GameSetting.Num_Levels from the saved progress for this restaurant, or to 1 when
        // none is saved.
        if (!PlayerPrefs.HasKey("Levels_" + GameSetting.IDRestaurant))
        {
            UserDataUtils.SetInt("Levels_" + 1, 1);
            GameSetting.Num_Levels = 1;
            Loading(0, GameConstan.id_map);
        }
        else
        {
            GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels_" + GameSetting.IDRestaurant);
            Loading(0, GameConstan.id_map);
        }
    }

    /// <summary>
    /// Only opens the confirmation popup; leaving happens in PopupPause.btnYes through
    /// BackWorldMap.
    /// </summary>
    public void ClickBackMap() {
        if (!isInstant)
            return;
        AudioManage.instance.PlayButtonClick();
        _warning.gameObject.SetActive(true);
        _warning.ShowWarning();
    }
	#endregion Init Function
}
