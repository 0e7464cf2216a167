/*
 * Checks the settings popup, the language list, rating, the feedback mail, the more-games list,
 * pushes, interstitials and the reward video, each by running a `Start` script and matching its
 * printed lines. The script pieces chain in order: `ToMap` accepts the terms and reaches the world
 * map, `ToLevel` continues from there into level 1 of restaurant 1, and `Settings` opens the popup
 * from the map's top bar. `Win` gives each call a fresh player who wins BBQ level 7, then appends
 * the caller's steps and remote config. Tests that check what survives a restart run twice on one
 * `Start`.
 */
using System.Linq;
using Xunit;

// Settings, ads, push, rate, feedback and more games, each from scene 0.
public class SettingsJobTests
{
	/// <summary>
	/// Press Accept only fits a player who has not accepted yet, which is why later scripts on an
	/// already launched `Start` leave it out.
	/// </summary>
	const string ToMap = "wait 2; press Accept; wait 1; click UILoadingHandle.btnPlay; wait 4; ";
	/// <summary>
	/// It begins on the world map, so it is appended after `ToMap` or an equivalent path.
	/// </summary>
	const string ToLevel = "click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 4; click DragSelectLevel.ClickButton; wait 2; click LevelScreen.ClickButton; wait 5; ";
	const string Settings = "click TopBarMap.ShowSetting; wait 1; ";

	// A fresh player at BBQ level 7 plays it to a win (as in BurgerBBQJobTests), taps on, then runs after.
	static string Win(string after, params string[] remoteConfig)
	{
		Start start = new Start();
		// Each call makes a new `Start` with its own data directory, so nothing from an earlier
		// `Win` carries over.
		start.Save("UNLOCK_Restaurant_1", "Unlock");
		start.Save("Levels_1", 7);
		// Each remoteConfig json is written by `RemoteConfig` and becomes a REMOTE_CONFIG_FILE
		// setting. Every call writes the same file, so with two items both settings name one file
		// holding the last json. With none, the run gets no remote config setting.
		return start.Run(ToMap + "click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 6; click LevelScreen.ClickButton; wait 6; " + BurgerBBQJobTests.WinBBQ
			+ "get GameManage.gameWin; click GameWin.btnGameWin; wait 1; " + after, remoteConfig.Select(start.RemoteConfig).ToArray());
	}

	[Fact]
	public void Sound_music_and_notifications_switched_off_stay_off_after_a_restart()
	{
		Start start = new Start();
		// A fresh player taps each of the three switches once and reads the sound mute while the
		// popup is open; the popup is then closed before the script's quit.
		string off = start.Run(ToMap + Settings + "click SettingControler.SettingSound; click SettingControler.SettingMusic; click SettingControler.SettingNotifi; get AudioManage._sound.mute; click SettingControler.ClosedPopup; wait 1");
		Assert.Contains("AudioManage._sound.mute = True", off);
		// The restart on the same `Start` reads the saved choices: both mute flags at boot, then
		// the popup's three pink sprites and OpenNotifi 0 on the map. Accept is left out because
		// the first run already accepted.
		string restart = start.Run("wait 2; get AudioManage._sound.mute; get AudioManage.Music.mute; click UILoadingHandle.btnPlay; wait 4; " + Settings + "get SettingControler.imgSettingSound.sprite; get SettingControler.imgSettingMusic.sprite; get SettingControler.imgSettingNotifi.sprite; prefs OpenNotifi");
		Assert.Contains("AudioManage._sound.mute = True", restart);
		Assert.Contains("AudioManage.Music.mute = True", restart);
		Assert.Contains("SettingControler.imgSettingSound.sprite = spriteBGPink", restart);
		Assert.Contains("SettingControler.imgSettingMusic.sprite = spriteBGPink", restart);
		Assert.Contains("SettingControler.imgSettingNotifi.sprite = spriteBGPink", restart);
		Assert.Contains("OpenNotifi = 0", restart);
	}

	[Fact]
	public void The_language_list_highlights_the_current_language_and_closes_back_to_the_settings()
	{
		// ResetButton 0 selects entry 0, so the printed check list holds only Check0, active.
		// Close hides ObjLanguage and brings back _setting, which opening the list had hidden.
		string output = new Start().Run(ToMap + Settings + "click SettingControler.OnSelectLanguage; wait 1; get SettingControler.gameObject; get SettingLanguage.lstObjCheck; click SettingLanguage.ResetButton 0; click SettingLanguage.Close; wait 1; get SettingLanguage.gameObject; get SettingControler.gameObject");
		Assert.Contains("SettingControler.gameObject = _setting (inactive)", output);
		Assert.Contains("SettingLanguage.lstObjCheck = [Check0 (active)]", output);
		Assert.Contains("SettingLanguage.gameObject = ObjLanguage (inactive)", output);
		Assert.Contains("SettingControler.gameObject = _setting (active)", output);
	}

	[Fact]
	public void Rate_us_opens_the_store_once_and_hides_its_button()
	{
		Start start = new Start();
		// `btnRateUs` is read before and after the tap in one run; the OpenURL line between them
		// shows the store link was opened.
		string rate = start.Run(ToMap + Settings + "get SettingControler.btnRateUs; click SettingControler.RateUs; get SettingControler.btnRateUs");
		Assert.Contains("SettingControler.btnRateUs = btnRateUs (active)", rate);
		Assert.Contains("OpenURL: http://onelink.to/example", rate);
		Assert.Contains("SettingControler.btnRateUs = btnRateUs (inactive)", rate);
		// The restart still shows the button inactive, so the rate choice is saved, not only
		// applied to the open popup.
		string again = start.Run("wait 2; click UILoadingHandle.btnPlay; wait 4; " + Settings + "get SettingControler.btnRateUs");
		Assert.Contains("SettingControler.btnRateUs = btnRateUs (inactive)", again);
	}

	[Fact]
	public void The_in_level_rate_popup_comes_every_Rate_Num_wins()
	{
		// With Rate_Num 1 this first win shows the rate popup. The rate tap and a 5-second wait
		// then end at scene 2, with Rate saved as OK.
		string rate = Win("get UIGamePlayHandle.rate; click UIRateHandle.OnClickRate; wait 5; scene; prefs Rate", "{\"Rate_Num\":\"1\"}");
		Assert.Contains("GameManage.gameWin = gameWin (active)", rate);
		Assert.Contains("UIGamePlayHandle.rate = rate (active)", rate);
		Assert.Contains("OpenURL: http://onelink.to/example", rate);
		Assert.Contains("scene 2: ", rate);
		Assert.Contains("Rate = OK", rate);
		// Without remote config, a first win shows no rate popup and still reaches scene 2.
		string first = Win("get UIGamePlayHandle.rate; wait 5; scene");
		Assert.Contains("UIGamePlayHandle.rate = rate (inactive)", first);
		Assert.Contains("scene 2: ", first);
	}

	[Fact]
	public void Feedback_mail_carries_the_user_id_and_levels()
	{
		Start start = new Start();
		// The user id is saved as an int; the mail body prints it after the URL-escaped
		// "[UserID:]" label.
		start.Save("SYNC_USER_ID", 4242);
		start.Save("Levels_2", 17);
		string output = start.Run(ToMap + Settings + "click SettingControler.SendEmail");
		Assert.Contains("OpenURL: mailto:support@studio-support.example?subject=Food%20Diary_Feedback.", output);
		Assert.Contains("%5BUserID%3A%5D4242%20--%20", output);
		// Each restaurant's level is listed on its own escaped line. Restaurant 1, with no saved
		// level, shows 1, and restaurant 2 shows the saved 17.
		Assert.Contains("%5BCurrent%20Level_1%3A%5D1%0A%5BCurrent%20Level_2%3A%5D17%0A", output);
	}

	[Fact]
	public void More_games_lists_the_database_games_and_a_tap_opens_its_link()
	{
		// childCount is the number of items built in the list; the first item's name is read and
		// its tap prints the link it opens.
		string output = new Start().Run(ToMap + "click TopBarMap.ShowMorgame; wait 1; get MorgameManage.LstItem.childCount; get AppItem.AppName; click AppItem.OnClick");
		Assert.Contains("MorgameManage.LstItem.childCount = 2", output);
		Assert.Contains("AppItem.AppName = Game One", output);
		Assert.Contains("OpenURL: https://play.example/game1", output);
	}

	[Fact]
	public void A_push_with_gems_or_coins_grants_them_but_not_during_a_level()
	{
		// Two pushes on the map each raise a dialog whose OK is pressed. The player then enters a
		// level, prints the scene, and a third push with 7 gems is sent there.
		string output = new Start().Run(ToMap + "push {\"gems\":5}; press OK; push {\"coins\":300}; press OK; prefs PlayerGems1; prefs PlayerCoins; " + ToLevel + "scene; push {\"gems\":7}; prefs PlayerGems1");
		Assert.Contains("dialog: Congratulations! [OK]", output);
		Assert.Contains("PlayerGems1 = 5", output);
		Assert.Contains("PlayerCoins = 300", output);
		// Only output after the level's scene line is checked, so the map's dialogs don't count;
		// inside the level, no dialog appears and gems stay at 5.
		string level = output.Substring(output.IndexOf("scene 4: "));
		Assert.DoesNotContain("dialog:", level);
		Assert.Contains("PlayerGems1 = 5", level);
	}

	[Fact]
	public void An_interstitial_shows_between_a_won_level_and_the_map_every_Ads_Num_wins()
	{
		// State_Ads 1 turns the ads on, and Ads_Num 1 lets this first win show one interstitial
		// before scene 2.
		string shown = Win("wait 5; scene", "{\"State_Ads\":\"1\",\"Ads_Num\":\"1\"}");
		Assert.Contains("actionForInterstitialDidShow Callback at: tk_interstitial_android", shown);
		Assert.Contains("scene 2: ", shown);
		// With State_Ads alone, the first win shows no interstitial but still reaches scene 2.
		string first = Win("wait 5; scene", "{\"State_Ads\":\"1\"}");
		Assert.DoesNotContain("actionForInterstitialDidShow", first);
		Assert.Contains("scene 2: ", first);
	}

	[Fact]
	public void An_interstitial_shows_on_pause_past_the_minimum_level_unless_ads_are_removed()
	{
		Start start = new Start();
		// Level 6 saved for restaurant 1 puts the player past the minimum level. In the pause
		// script, 15 seconds pass in the level before the pause tap.
		start.FirstLaunch();
		start.Save("UNLOCK_Restaurant_1", 1);
		start.Save("Levels_1", 6);
		string pause = "wait 2; click UILoadingHandle.btnPlay; wait 4; " + ToLevel + "wait 15; click TopBar.PauseGame; wait 2; get UIGamePlayHandle.gamePause";
		string ads = start.RemoteConfig("{\"State_Ads\":\"1\"}");
		string shown = start.Run(pause, ads);
		Assert.Contains("UIGamePlayHandle.gamePause = gamePause (active)", shown);
		Assert.Contains("actionForInterstitialDidShow Callback at: tk_interstitial_android", shown);
		// The same `Start` without the setting shows no interstitial: remote.json is still on
		// disk, but a run reads it only when its setting is passed.
		Assert.DoesNotContain("actionForInterstitialDidShow", start.Run(pause));
		// Only NoAds differs from the first run, so it alone keeps the ad away while the pause
		// screen still opens.
		start.Save("NoAds", 1);
		string noAds = start.Run(pause, ads);
		Assert.Contains("UIGamePlayHandle.gamePause = gamePause (active)", noAds);
		Assert.DoesNotContain("actionForInterstitialDidShow", noAds);
	}

	[Fact]
	public void The_top_bar_reward_video_plays_within_the_daily_cap_only()
	{
		Start start = new Start();
		// 20 seconds pass on the map before the video tap. The popup's state afterwards shows
		// whether the video was allowed.
		string watch = ToMap + "wait 20; click TopBarMap.ShowVideoAds; wait 1; get TopBarMap.popupVideo";
		string under = start.Run(watch);
		Assert.Contains("actionForSdkRewardDidGiven", under);
		Assert.Contains("TopBarMap.popupVideo = popupVideo (active)", under);
		// A saved count of 99 watches puts this day over the cap.
		start.Save("CountWatchAds", 99);
		// The terms were accepted in the first run, so Accept is dropped from the later scripts.
		string over = start.Run(watch.Replace("press Accept; ", ""));
		Assert.DoesNotContain("actionForSdkRewardDidGiven", over);
		Assert.Contains("TopBarMap.popupVideo = popupVideo (inactive)", over);
		// The first launch of a new day zeroes the saved count too, so a second launch that day still plays.
		start.Save("DayWatchAds", System.DateTime.Now.AddDays(-1).ToString());
		// This run alone performs the new day's reset; the next run's reward line shows the reset
		// count was saved.
		start.Run("wait 2");
		Assert.Contains("actionForSdkRewardDidGiven", start.Run(watch.Replace("press Accept; ", "")));
	}
}
