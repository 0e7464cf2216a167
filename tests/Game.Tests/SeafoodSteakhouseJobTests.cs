using System.Linq;
using Xunit;

// A seafood and a steakhouse level, each from the start through the world map, the level map and the level's Play.
public class SeafoodSteakhouseJobTests
{
	// An earlier session unlocked the restaurant, holds its bundle and finished its first level's tutorial.
	internal static Start Player(int restaurant, string bundle)
	{
		Start start = new Start();
		start.FirstLaunch();
		start.Save("UNLOCK_Restaurant_" + restaurant, 1);
		start.Save(bundle, "1");
		start.Save("Tutorial_" + restaurant + "_1", "Ok");
		return start;
	}

	// From the menu to that restaurant's level map.
	static string Map(int restaurant)
	{
		return "wait 2; click UILoadingHandle.btnPlay; wait 4; click WorldmapControll.PlayButton " + restaurant + "; wait 1; click UnlockController.btnPlay; wait 4; ";
	}

	// To level 1 of that restaurant and its Play; then the taps, "N" a tap on station N (its button passes N).
	internal static string Level(int restaurant, params string[] play)
	{
		return Map(restaurant) + "click DragSelectLevel.ClickButton; wait 1; click LevelScreen.ClickButton; wait 5; "
			+ string.Join("; ", play.Select(step => char.IsDigit(step[0]) ? "click GameManage.LstItemClick." + step + ".StartMoveCharacter " + step : step));
	}

	[Fact]
	public void A_seafood_level_is_won_by_serving_its_fish_and_lost_by_serving_none()
	{
		// Four customers want fish: the raw fish (1) goes on the pan, the cooked one (2) is taken to the bar (16, 17) or a chair (20).
		Start start = Player(3, "BundleSeafood");
		string won = start.Run(Level(3, "1", "wait 7", "2", "1", "16", "wait 7", "2", "1", "17", "wait 7", "2", "1", "16", "wait 7", "2", "20", "wait 15",
			"get GameSetting.Current_Dishes", "get GameManage.gameWin", "prefs numberStar_3_1", "prefs Levels_3", "prefs PlayerCoins"));
		Assert.Contains("GameSetting.Current_Dishes = 4", won);
		Assert.Contains("GameManage.gameWin = gameWin (active)", won);
		Assert.Contains("numberStar_3_1 = 1", won);
		Assert.Contains("Levels_3 = 2", won);
		Assert.Contains("PlayerCoins = 36", won);
		// Unserved, the customers leave; the second chance is declined and the level is lost, for a heart.
		string lost = start.Run(Level(3, "wait 60", "click UINeedBuyHandle.OnClickClose", "wait 2", "get UIGamePlayHandle.gameLost", "prefs PlayerHeart", "prefs Levels_3"));
		Assert.Contains("UIGamePlayHandle.gameLost = gameLost (active)", lost);
		Assert.Contains("PlayerHeart = 4", lost);
		Assert.Contains("Levels_3 = 2", lost);
		// Level 5 reached, its screen opens on the map; the cheese opens with its popup, and the customers come once it is read.
		start.Save("Levels_3", 5);
		string cheese = start.Run(Map(3) + "wait 2; click LevelScreen.ClickButton; wait 5; get TutorialHC.Tutorial.13; get GameSetting.LstCustomerCreate.Count; "
			+ "click TutorialHC.OnClickTutorial; wait 6; prefs Tutorial_3_5; get GameSetting.LstCustomerCreate.Count");
		Assert.Contains("TutorialHC.Tutorial.13 = Step13 (active)", cheese);
		Assert.Contains("Tutorial_3_5 = Ok", cheese);
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 2", cheese);
	}

	[Fact]
	public void A_steakhouse_level_is_won_by_serving_its_steaks_and_lost_by_serving_none()
	{
		// Four customers want a plain steak: a tap on the meat pan (11) puts one on, the next takes it off when done.
		Start start = Player(4, "BundleSteakhouse");
		string won = start.Run(Level(4, "11", "wait 7", "11", "11", "9", "wait 7", "11", "11", "10", "wait 7", "11", "11", "9", "wait 7", "11", "15", "wait 15",
			"get GameSetting.Current_Dishes", "get GameManage.gameWin", "prefs numberStar_4_1", "prefs Levels_4", "prefs PlayerCoins"));
		Assert.Contains("GameSetting.Current_Dishes = 4", won);
		Assert.Contains("GameManage.gameWin = gameWin (active)", won);
		Assert.Contains("numberStar_4_1 = 1", won);
		Assert.Contains("Levels_4 = 2", won);
		Assert.Contains("PlayerCoins = 34", won);
		string lost = start.Run(Level(4, "wait 60", "click UINeedBuyHandle.OnClickClose", "wait 2", "get UIGamePlayHandle.gameLost", "prefs PlayerHeart", "prefs Levels_4"));
		Assert.Contains("UIGamePlayHandle.gameLost = gameLost (active)", lost);
		Assert.Contains("PlayerHeart = 4", lost);
		Assert.Contains("Levels_4 = 2", lost);
	}
}
