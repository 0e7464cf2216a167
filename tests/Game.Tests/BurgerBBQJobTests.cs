using System.Linq;
using Xunit;

// A level of the BBQ (restaurant 1) or the burger restaurant (2), from the start through the level map.
public class BurgerBBQJobTests
{
	// From the menu to the level screen of the restaurant's saved level, then its Play.
	const string ToLevel = "wait 2; press Accept; wait 1; click UILoadingHandle.btnPlay; wait 4; click WorldmapControll.PlayButton {0}; wait 1; click UnlockController.btnPlay; wait 6; ";
	const string Play = "click LevelScreen.ClickButton; wait 6; ";
	// Play, and the popup of the dish the level opens (BBQ level 7: the cheese) read as soon as it shows.
	const string PlayRead = "click LevelScreen.ClickButton; wait 1.5; click TutorialHC.OnClickTutorial; wait 4.5; ";

	static string Tap(params int[] stations)
	{
		return string.Concat(stations.Select(i => "click GameManage.LstItemClick." + i + ".StartMoveCharacter " + i + "; "));
	}

	// The waiter grills a meat (6 the grill, 7 the pan), adds corn (8) and brings it to whoever waits at the bar or the chairs.
	static readonly string ServeBBQ = Tap(6) + "wait 6.5; " + Tap(7, 8, 0, 1, 2, 3, 4, 5) + "wait 4; ";

	// Level 7 of the BBQ won: the cheese's popup read, five dishes served, then the win screen (other jobs' tests go on from it).
	internal static readonly string WinBBQ = "click TutorialHC.OnClickTutorial; " + string.Concat(Enumerable.Repeat(ServeBBQ, 5)) + "wait 10; ";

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
	public void A_BBQ_level_is_played_to_a_win()
	{
		string output = Level(1, 7).Run(string.Format(ToLevel, 1) + PlayRead + "get GameSetting.LstCustomerCreate.Count; " + string.Concat(Enumerable.Repeat(ServeBBQ, 5))
			+ "get GameSetting.Current_Dishes; get GameSetting.Current_Likes; wait 10; get GameManage.gameWin; prefs PlayerCoins; prefs PlayerGems1; prefs numberStar_1_7; prefs Levels_1; click GameWin.btnGameWin; wait 5; scene");
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 1", output);
		Assert.Contains("GameSetting.Current_Dishes = 5", output);
		Assert.Contains("GameSetting.Current_Likes = 2", output);
		Assert.Contains("GameManage.gameWin = gameWin (active)", output);
		// Five meat-and-corn dishes at 6 + 6 coins, and the tips.
		Assert.Contains("PlayerCoins = 68", output);
		Assert.Contains("numberStar_1_7 = 3", output);
		Assert.Contains("Levels_1 = 8", output);
		Assert.Contains("scene 2: ", output);
	}

	[Fact]
	public void A_burger_level_is_played_to_a_win()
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
		// A burger thrown into the bin (2) costs 3 coins; the waiter goes on.
		string bin = Level(2, 6).Run(string.Format(ToLevel, 2) + Play + ServeBurger("ListProductObj.2") + "get GameSetting.Current_Coins; click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 0.3; get CharacterObject.Instance.IsMoving");
		Assert.Contains("GameSetting.Current_Coins = -3", bin);
		Assert.Contains("IsMoving = True", bin);
	}

	[Fact]
	public void The_soup_opens_at_its_level_with_its_popup()
	{
		// Level 7 opened the cheese.
		Start start = Level(1, 9);
		start.Save("UnlockBBQCheese", "OK");
		string output = start.Run(string.Format(ToLevel, 1) + Play + "prefs UnlockBBQSoup; get BBQResources.LstItem.9; get TutorialHC.Tutorial.37; get GameSetting.LstCustomerCreate.Count; "
			+ "click TutorialHC.OnClickTutorial; wait 6; get GameSetting.LstCustomerCreate.Count");
		Assert.Contains("UnlockBBQSoup = OK", output);
		Assert.Contains("BBQResources.LstItem.9 = Station9 (active)", output);
		Assert.Contains("TutorialHC.Tutorial.37 = Step37 (active)", output);
		// The level waits for the popup to be read.
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 0", output);
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 2", output);
		// Level 13's tutorial, walked through on a phone, is saved as read, so it doesn't come back.
		string bar = Level(1, 13).Run(string.Format(ToLevel, 1) + Play + "wait 4; " + Tap(6) + "wait 6.5; " + Tap(7, 8, 0, 1) + "wait 5; prefs Tutorial_1_13");
		Assert.Contains("Tutorial_1_13 = Ok", bar);
	}

	[Fact]
	public void The_boosters_chosen_on_the_level_screen_are_spent_and_change_the_level()
	{
		Start start = Level(2, 5);
		foreach (string boost in new[] { "BossterNofire", "BossterTimer", "BossterPrice" })
		{
			start.Save(boost, 1);
		}
		string output = start.Run(string.Format(ToLevel, 2) + "click LevelScreen.OnClickBoost 0; click LevelScreen.OnClickBoost 1; click LevelScreen.OnClickBoost 2; " + Play
			+ "prefs BossterNofire; prefs BossterTimer; prefs BossterPrice; click TutorialHC.OnClickTutorial; click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 1.5; get GamePlay.ListProductObj.10._clock.TimeCook; "
			+ "wait 20; get GameSetting.isItemFire; click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 1; click GamePlay.ListProductObj.7.StartMoveCharacter 7; wait 3; get GameSetting.Current_Coins");
		Assert.Contains("BossterNofire = 0", output);
		Assert.Contains("BossterTimer = 0", output);
		Assert.Contains("BossterPrice = 0", output);
		// No timer halves the 5 s of the burger; no fire keeps it from burning; the burger sells at twice 12, with a tip of 1.
		Assert.Contains("TimeCook = 2.5", output);
		Assert.Contains("GameSetting.isItemFire = False", output);
		Assert.Contains("GameSetting.Current_Coins = 25", output);
		// The double price in the other restaurants: one dish of 12 (BBQ meat and corn) or 6 (a fish, a steak) sells at twice that, with a tip of 3.
		Start bbq = Level(1, 7);
		bbq.Save("BossterPrice", 1);
		Assert.Contains("GameSetting.Current_Coins = 27", bbq.Run(string.Format(ToLevel, 1) + "click LevelScreen.OnClickBoost 2; " + PlayRead + ServeBBQ + "get GameSetting.Current_Coins"));
		foreach ((int restaurant, string bundle, string[] serve) in new[] { (3, "BundleSeafood", new[] { "1", "wait 7", "2", "16" }), (4, "BundleSteakhouse", new[] { "11", "wait 7", "11", "11", "9" }) })
		{
			Start player = SeafoodSteakhouseJobTests.Player(restaurant, bundle);
			player.Save("BossterPrice", 1);
			string level = SeafoodSteakhouseJobTests.Level(restaurant, serve.Concat(new[] { "wait 4", "get GameSetting.Current_Coins" }).ToArray());
			Assert.Contains("GameSetting.Current_Coins = 15", player.Run(level.Replace("click LevelScreen.ClickButton", "click LevelScreen.OnClickBoost 2; click LevelScreen.ClickButton")));
		}
	}

	[Fact]
	public void The_in_level_boosters_are_used_and_one_is_bought_with_gems()
	{
		Start start = Level(1, 7);
		start.Save("BossterShoeSpeed", 1);
		start.Save("BossterPatience", 1);
		start.Save("PlayerGems1", 50);
		string output = start.Run(string.Format(ToLevel, 1) + PlayRead + "click BoostGameplay.UsingBoost1; " + Tap(11) + "wait 0.7; get CharacterObject.Instance.IsMoving; wait 10; "
			+ "get GameSetting.LstCustomerCreate.0.StatusObj.TimeLest.timeTemp; click BoostGameplay.UsingBoost2; get GameSetting.LstCustomerCreate.0.StatusObj.TimeLest.timeTemp; "
			+ Tap(6) + "wait 1.5; click BoostGameplay.UsingBoost3; get UIBoostInfo.txtPrice; click UIBoostInfo.BuyBoost; wait 1; get GameManage.LstItemClick.7._controPan.LstClock.0.TimeCook; "
			+ "prefs BossterShoeSpeed; prefs BossterPatience; prefs BossterFastCook; prefs PlayerGems1");
		// Running, the waiter reaches the shrimp grill in less than the 1 s a walking leg takes.
		Assert.Contains("CharacterObject.Instance.IsMoving = False", output);
		// Patience gives the waiting customer back the 30 s of a full bar.
		Assert.Contains("TimeLest.timeTemp = 20.", output);
		Assert.Contains("TimeLest.timeTemp = 30", output);
		Assert.Contains("UIBoostInfo.txtPrice = 10", output);
		Assert.Contains("TimeCook = 1.5", output);
		Assert.Contains("BossterShoeSpeed = 0", output);
		Assert.Contains("BossterPatience = 0", output);
		Assert.Contains("BossterFastCook = 2", output);
		Assert.Contains("PlayerGems1 = 40", output);
	}

	[Fact]
	public void A_cupcake_calms_the_most_impatient_customer()
	{
		Start start = Level(1, 7);
		start.Save("cupcake_number", 3);
		const string Patience = "get GameSetting.LstCustomerCreate.0.StatusObj.TimeLest.timeTemp; get GameSetting.LstCustomerCreate.1.StatusObj.TimeLest.timeTemp; ";
		string output = start.Run(string.Format(ToLevel, 1) + PlayRead + "wait 14; " + Patience + "click UIGameplayCupcakeBtnHandle.OnUseCupcakeBtnClick; wait 2; " + Patience + "prefs cupcake_number");
		// The first customer, who has waited longest, is refilled; the second goes on waiting.
		Assert.Contains("0.StatusObj.TimeLest.timeTemp = 17.", output);
		Assert.Contains("1.StatusObj.TimeLest.timeTemp = 22.", output);
		Assert.Contains("0.StatusObj.TimeLest.timeTemp = 29.", output);
		Assert.Contains("1.StatusObj.TimeLest.timeTemp = 20.", output);
		Assert.Contains("cupcake_number = 2", output);
	}

	[Fact]
	public void Pause_resume_restart_a_lost_level_with_its_second_chance_its_replay_and_quit_for_a_heart()
	{
		Start start = Level(1, 7);
		start.Save("PlayerGems1", 50);
		start.Save("PlayerHeart", 1);
		start.Save("TimeHeartBar", System.DateTime.Now.ToString());
		string output = start.Run(string.Format(ToLevel, 1) + Play + "wait 2; click TopBar.PauseGame; wait 2; get GameSetting.isOnPause; click PauseGameControll.ContinusGame; wait 2; get GameSetting.isOnPause; "
			+ "click TopBar.PauseGame; wait 2; click PauseGameControll.ResetGame; wait 6; get GameSetting.LstCustomerCreate.Count; "
			+ "wait 64; get UIGamePlayHandle.needBuyCus; click UINeedBuyHandle.OnClickBuy; wait 2; prefs PlayerGems1; get GameSetting.CUS_NUM; "
			+ "wait 60; get UIGamePlayHandle.gameLost; prefs PlayerHeart; click GameLost.Replay; wait 2; click PopupPause.btnYesLost; wait 6; prefs PlayerHeart; prefs PlayerGems1; get GameSetting.isGameLose; "
			+ "click TopBar.PauseGame; wait 2; click PauseGameControll.ClickBackMap; wait 2; click PopupPause.btnYes; wait 6; scene; prefs PlayerHeart");
		Assert.Contains("GameSetting.isOnPause = True", output);
		Assert.Contains("GameSetting.isOnPause = False", output);
		Assert.Contains("GameSetting.LstCustomerCreate.Count = 1", output);
		// No customer served: they all leave, three more cost 5 gems, they leave too and the level is lost for a heart.
		Assert.Contains("UIGamePlayHandle.needBuyCus = needBuyCus (active)", output);
		Assert.Contains("PlayerGems1 = 45", output);
		Assert.Contains("GameSetting.CUS_NUM = 2", output);
		Assert.Contains("UIGamePlayHandle.gameLost = gameLost (active)", output);
		// That was the last heart: Replay offers one for 5 gems and the level replays; quitting it costs the heart again.
		Assert.Contains("PlayerGems1 = 40", output);
		Assert.Contains("GameSetting.isGameLose = False", output);
		Assert.Contains("scene 2: ", output);
		Assert.Matches("PlayerHeart = 0[\\s\\S]*PlayerHeart = 1[\\s\\S]*PlayerHeart = 0", output);
	}
}
