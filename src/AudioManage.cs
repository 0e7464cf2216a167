using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// The game's one audio player, kept across scene loads. _sound plays the effects one shot at a
/// time, Music the looping background track; the mixer exposes "SoundVol" and "MusicVol"
/// (0 dB on, -80 dB off). The on/off choices are saved under the same two names as bools.
/// </summary>
public class AudioManage : MonoBehaviour
{
    public static AudioManage instance;

    public AudioSource _sound;
    public AudioSource Music;
    public AudioMixer ManageSound;
    // One clip per Sound slot, in that order.
    public AudioClip[] LstSounds = new AudioClip[28];

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        // Restores the saved choices: mixer levels and the sound mute through PlayAllAudio, the
        // music mute here.
        GameSetting.PlayAllAudio();
        Music.mute = !GameSetting.isEnableMusic;
    }

    public void SettingSound(bool isOn)
    {
        GameSetting.isEnableSound = isOn;
        PlayerPrefsX.SetBool("SoundVol", isOn);
        ManageSound.SetFloat("SoundVol", isOn ? 0f : -80f);
        _sound.mute = !isOn;
    }

    public void SettingMusic(bool isOn)
    {
        GameSetting.isEnableMusic = isOn;
        PlayerPrefsX.SetBool("MusicVol", isOn);
        ManageSound.SetFloat("MusicVol", isOn ? 0f : -80f);
        Music.mute = !isOn;
    }

    void PlaySound(Sound sound)
    {
        _sound.PlayOneShot(LstSounds[(int)sound]);
    }

    /// <summary>
    /// Silences the effects and hides the music object; the map and gameplay screens switch the
    /// music object back on when they open.
    /// </summary>
    public void stopSound()
    {
        _sound.Stop();
        Music.gameObject.SetActive(false);
    }

    public void PlayButtonClick() { PlaySound(Sound.BUTTON_CLICK); }

    public void PlaySoundSlide() { PlaySound(Sound.SLIDE); }

    public void PlayUpgrade() { PlaySound(Sound.UPGRADE); }

    public void PlaySoundTrash() { PlaySound(Sound.TRASH); }

    public void PlayMeatDone() { PlaySound(Sound.MEAT_DONE); }

    public void PlayCongrat() { PlaySound(Sound.CONGRAT); }

    public void PlayTimeUpSound() { PlaySound(Sound.TIME_UP); }

    public void PlayShowError() { PlaySound(Sound.SHOW_ERROR); }

    public void PlayOrderFinishSound() { PlaySound(Sound.ORDER_FINISH); }

    public void PlayIapSound() { PlaySound(Sound.IAP); }

    public void PlayDrinkFinish() { PlaySound(Sound.DRINK_FINISH); }

    public void PlayTimeClockSound() { PlaySound(Sound.TIME_CLOCK); }

    public void PlayLevelStartSound() { PlaySound(Sound.LEVEL_START); }

    public void PlayCombo3Sound() { PlaySound(Sound.COMBO3); }

    public void PlayCombo4Sound() { PlaySound(Sound.COMBO4); }

    public void PlayCombo5Sound() { PlaySound(Sound.COMBO5); }

    public void PlayFoodSound() { PlaySound(Sound.FOOD); }

    public void PlayCharHappySound() { PlaySound(Sound.CHAR_HAPPY); }

    public void PlayFryEnd() { PlaySound(Sound.FRY_END); }

    public void PlayMeatBurn() { PlaySound(Sound.MEAT_BURN); }

    public void PlayShowBubble() { PlaySound(Sound.SHOW_BUBBLE); }

    public void PlayCameraSound() { PlaySound(Sound.CAMERA); }
}
