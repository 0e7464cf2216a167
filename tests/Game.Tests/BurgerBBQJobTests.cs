using System.Linq;
using Xunit;

// J42, J43, J46-J50: a level of the BBQ (restaurant 1) or the burger restaurant (2), from the start through the level map.
public class BurgerBBQJobTests
{
	// From the menu to the level screen of the restaurant's saved level, then its Play.
	const string ToLevel = "wait 2; press Accept; wait 1; click UILoadingHandle.btnPlay; wait 4; click WorldmapControll.PlayButton {0}; wait 1; click UnlockController.btnPlay; wait 6; ";
	const string Play = "click LevelScreen.ClickButton; wait 6; ";

	static string Tap(params int[] stations)
	{
		return string.Concat(stations.Select(i => "click GameManage.LstItemClick." + i + ".StartMoveCharacter " + i + "; "));
	}

	// The waiter grills a meat (6 the grill, 7 the pan), adds corn (8) and brings it to whoever waits at the bar or the chairs.
	static readonly string ServeBBQ = Tap(6) + "wait 6.5; " + Tap(7, 8, 0, 1, 2, 3, 4, 5) + "wait 4; ";

	// The waiter cooks a burger (10 the pan), takes it and serves the bar (7, 8) or a chair.
	static string ServeBurger(string seat)
	{
		return "click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 6.5; click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 1; click GamePlay." + seat + ".StartMoveCharacter " + seat.Last() + "; wait 2; ";
	}

	static Start Level(int restaurant, int level)
	{
		Start start = new Start();
		start.Save("UNLOCK_Restaurant_" + restaurant, "Unlock");
		start.Save("Levels_" + restaurant, level);
		start.Save("BundleBurger", "1");
		return start;
	}

	[Fact]
	public void J42_a_BBQ_level_is_played_to_a_win()
	{
		string output = Level(1, 7).Run(string.Format(ToLevel, 1) + Play + "get GameSetting.LstCustomerCreate.Count; " + string.Concat(Enumerable.Repeat(ServeBBQ, 5))
			+ "get GameSetting.Current_Dishes; get GameSetting.Current_Likes; wait 10; get GameManage.gameWin; prefs PlayerCoins; prefs PlayerGems1; prefs numberStar_1_7; prefs Levels_1; click GameWin.btnGameWin; wait 5; scene");
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 1", output);
		Assert.Contains("GameSetting.Current_Dishes = 5", output);
		Assert.Contains("GameSetting.Current_Likes = 2", output);
		Assert.Contains("GameManage.gameWin = gameWin (active)", output);
		Assert.Contains("PlayerCoins = 37", output);
		Assert.Contains("numberStar_1_7 = 3", output);
		Assert.Contains("Levels_1 = 8", output);
		Assert.Contains("scene 2: ", output);
	}

	[Fact]
	public void J43_a_burger_level_is_played_to_a_win()
	{
		string output = Level(2, 5).Run(string.Format(ToLevel, 2) + Play + "click TutorialHC.OnClickTutorial; "
			+ string.Concat(new[] { "ListProductObj.7", "ListProductObj.8", "ListChairObj.0", "ListProductObj.7", "ListProductObj.8" }.Select(ServeBurger))
			+ "get GameSetting.Current_Dishes; get GameSetting.Current_Likes; wait 10; get GamePlay.gameWin; prefs PlayerCoins; prefs numberStar_2_5; prefs Levels_2; click GameWin.btnGameWin; wait 5; scene");
		Assert.Contains("GameSetting.Current_Dishes = 5", output);
		Assert.Contains("GamePlay.gameWin = gameWin (active)", output);
		Assert.Contains("PlayerCoins = 71", output);
		Assert.Contains("numberStar_2_5 = 2", output);
		Assert.Contains("Levels_2 = 6", output);
		Assert.Contains("scene 2: ", output);
	}
}
