/*
 * Tests in one process that values written through PlayerPrefsX, GameData and AudioManage come
 * back after Restart, and that NotificationCenter delivers a post only to registered observers.
 * The constructor runs Restart once, so every test begins with a reset engine and its own empty
 * save folder.
 */
using System;
using System.Collections;
using System.IO;
using GameSupport;
using UnityEngine;
using Xunit;

// The rules the jobs rest on, in one process: each test starts the player anew over a fresh save folder,
// and "restarts" it by dropping every object and reading the saves back from their file.
public class SavedRuleTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own GUID-named folder.
	/// Restart keeps reusing this folder, which is what lets saves written before a restart be read
	/// after it.
	/// </summary>
	readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	public SavedRuleTests()
	{
		Restart();
	}

	void Restart()
	{
		EngineLoop.Reset();
		GameHost.Configure();
		Application.persistentDataPath = dataDir;
		Directory.CreateDirectory(dataDir);
	}

	[Fact]
	public void What_the_game_saves_through_PlayerPrefsX_reads_back_after_a_restart()
	{
		Assert.True(PlayerPrefsX.GetBool("openNewLevel", true));
		PlayerPrefsX.SetBool("openNewLevel", false);
		// 63871234567 is above int.MaxValue (2147483647), so this value only comes back intact if
		// the 64-bit path is kept whole.
		PlayerPrefsX.SetInt64("TimeHeart", 63871234567L);
		Restart();
		Assert.False(PlayerPrefsX.GetBool("openNewLevel", true));
		Assert.Equal(63871234567L, PlayerPrefsX.GetInt64("TimeHeart", 0));
		// Levels_1 is never written, so the default 7 is returned.
		Assert.Equal(7, PlayerPrefsX.GetInt("Levels_1", 7));
		Assert.Contains("openNewLevel", PlayerPrefs.GetString("LIST_KEY_IN_GAME"));
	}

	[Fact]
	public void Booster_counts_and_waiter_outfits_survive_a_restart()
	{
		GameData.boostNoFire = 3;
		GameData.boostFastCook = 2;
		GameData.OnSaveBoughtCharacter(15);
		GameData.OnSetUseCharacter(15);
		Restart();
		Assert.Equal(3, GameData.boostNoFire);
		Assert.Equal(2, GameData.boostFastCook);
		Assert.Equal(0, GameData.boostTimer);
		Assert.True(GameData.IsBoughtCharacter(15));
		Assert.False(GameData.IsBoughtCharacter(16));
		// The index read back is offset by 12 from the one bought, so outfit 15 comes back as 3.
		Assert.Equal(15, GameData.OnGetUseCharacter() + 12);
	}

	[Fact]
	public void Sound_and_music_settings_persist_and_mute()
	{
		EngineLoop.BuildScene(typeof(AudioManage));
		EngineLoop.Frame(GameHost.FrameTime);
		Assert.False(AudioManage.instance.Music.mute);
		AudioManage.instance.SettingMusic(false);
		AudioManage.instance.SettingSound(false);
		Assert.True(AudioManage.instance._sound.mute);
		Restart();
		// Reset dropped the audio object, so the scene is rebuilt and the muted music is read from
		// the save.
		EngineLoop.BuildScene(typeof(AudioManage));
		EngineLoop.Frame(GameHost.FrameTime);
		Assert.True(AudioManage.instance.Music.mute);
		Assert.False(GameSetting.isEnableSound);
		AudioManage.instance.SettingMusic(true);
		Assert.False(AudioManage.instance.Music.mute);
	}

	class Listener : MonoBehaviour
	{
		public Hashtable got;

		void HasAnotherDeviceLogined(NotificationCenter.Notification notification)
		{
			got = notification.data;
		}
	}

	[Fact]
	public void A_notification_reaches_its_observer_and_no_other()
	{
		EngineLoop.BuildScene(typeof(NotificationCenter));
		Listener observer = new GameObject("observer").AddComponent<Listener>();
		Listener other = new GameObject("other").AddComponent<Listener>();
		Singleton<NotificationCenter>.Instance.AddObserver(observer, "HasAnotherDeviceLogined");
		// The post is sent with other as the sender, yet only the observer registered for the name
		// gets the data, not the sender.
		NotificationCenter.Instance.PostNotification(other, "HasAnotherDeviceLogined", new Hashtable { { "type", "CLOUD" } });
		Assert.Equal("CLOUD", observer.got["type"]);
		Assert.Null(other.got);
		NotificationCenter.Instance.RemoveObserver(observer, "HasAnotherDeviceLogined");
		// Cleared so that the null check after the next post proves removal stopped delivery.
		observer.got = null;
		NotificationCenter.Instance.PostNotification(other, "HasAnotherDeviceLogined");
		Assert.Null(observer.got);
	}
}
