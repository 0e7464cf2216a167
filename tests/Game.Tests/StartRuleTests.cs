/*
 * Checks the combo data reload and the ProcessLoading scene choice in one process, with each test
 * over a fresh data folder.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start's rules: the database path and the loading screen's choice of layout.
public class StartRuleTests
{
	public StartRuleTests()
	{
		EngineLoop.Reset();
		GameHost.Configure();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		// Building a scene index does nothing here, so loading only changes the active build index
		// that the assertion reads.
		EngineLoop.SceneBuilder = index => { };
	}

	[Fact]
	public void The_database_opens_again_after_the_saves_are_wiped()
	{
		EngineLoop.BuildScene(typeof(LoadingController));
		PlayerPrefs.DeleteAll();
		// Zeroed first, so reading 2 proves LoadInfoCombo reloaded it even with the saves wiped.
		GameSetting.Cb2_Boost1 = 0;
		ConnectDB.LoadInfoCombo();
		Assert.Equal(2, GameSetting.Cb2_Boost1);
		Assert.Equal(Application.persistentDataPath + "/" + GameConstan.dataName, PlayerPrefs.GetString(GameConstan.PATH_DATABASE));
	}

	/// <summary>
	/// On an iPad, index 4 loads 8 while 12 stays 12; off an iPad, the asked index loads as it is.
	/// </summary>
	[Theory]
	[InlineData(false, 4, 4)]
	[InlineData(true, 4, 8)]
	[InlineData(true, 12, 12)]
	public void A_restaurant_loads_its_iPad_layout_on_an_iPad(bool iPad, int asked, int loaded)
	{
		GameSetting.isSceneIPAD = iPad;
		ProcessLoading loading = EngineLoop.BuildScene(typeof(ProcessLoading))[0].GetComponent<ProcessLoading>();
		loading.StartLoading(asked);
		GameHost.Wait(2);
		Assert.Equal(loaded, SceneManager.GetActiveScene().buildIndex);
	}
}
