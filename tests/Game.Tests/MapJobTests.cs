/*
 * Drives the game from scene 0 with scripted command strings (wait, click, get, prefs, scene)
 * passed to Start.Run, then asserts on the text that run prints. Player gives each test a Start
 * that has been through the first launch, with restaurant 1 unlocked, the map tutorial marked done
 * and any extra keys saved. Several tests call Run more than once on the same Start and expect a
 * later run to see what an earlier one saved, such as a claimed bonus or a finished tutorial.
 * Extra Run arguments, such as GAME_ONLINE=0, a screen size or the string from Server(), change
 * how that one run behaves.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

// The world map (12) and the level map (2), each from scene 0.
public class MapJobTests
{
	/// <summary>
	/// The waits give the loading screen and then the world map time to come up, so the next tap
	/// lands on a shown object.
	/// </summary>
	const string WorldMap = "wait 2; click UILoadingHandle.btnPlay; wait 4; ";
	/// <summary>
	/// Taps restaurant 1's card and its Play, so the level map reached is always the BBQ's.
	/// </summary>
	const string LevelMap = WorldMap + "click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 4; ";
	/// <summary>
	/// Builds one get per booster, for example "get GameSupport.GameData.boostNoFire; ", so prize
	/// patterns such as "boostNoFire = 1" can be found among the printed lines.
	/// </summary>
	static readonly string Boosts = string.Concat(Array.ConvertAll("NoFire Timer Price ShoeSpeed Patience FastCook NeedMoreTime NeedMoreCus".Split(' '), b => "get GameSupport.GameData.boost" + b + "; "));

	// A player who has been through the first launch and the world map, with these saved keys.
	static Start Player(params object[] keys)
	{
		// The keys come as name/value pairs: even slots are names cast to string and odd slots
		// their values, so an odd count makes keys[i + 1] go out of range.
		Start start = new Start();
		start.FirstLaunch();
		start.Save("UNLOCK_Restaurant_1", 1);
		start.Save("TutorialMap", "Ok");
		for (int i = 0; i < keys.Length; i += 2)
		{
			start.Save((string)keys[i], keys[i + 1]);
		}
		return start;
	}

	[Fact]
	public void World_map_card_shows_the_restaurants_record()
	{
		// The star total sums the three saved level stars: 3 + 2 + 3 = 8, shown as 8/120.
		Start start = Player("Levels_1", 4, "numberStar_1_1", 3, "numberStar_1_2", 2, "numberStar_1_3", 3, "usedboot1_res1", 2, "usedboot3_res1", 1,
			"earcoin_res1", 500, "eargem_res1", 7, "served1", 12, "cusservice1", 15, "BBQPanMeat_up", 3);
		string output = start.Run(WorldMap + "get WorldmapControll.PopupUnlock; click WorldmapControll.PlayButton 1; wait 2; get UnlockController.txtTitle; get UnlockController.txtstar; get UnlockController.txtboot; get UnlockController.txtearcoint; get UnlockController.txteargem; get UnlockController.txtcusserved; get UnlockController.txtcusservice; get UnlockController.txtKitchen; get UnlockController.txtlevelcomplete; click WorldmapControll.PlayButton 0; get WorldmapControll.comingSoon");
		// Read before any card is tapped, so the popup is still hidden.
		Assert.Contains("PopupUnlock = UnlockController (inactive)", output);
		Assert.Contains("txtTitle = BBQ", output);
		Assert.Contains("txtstar = [8/120, 0, 1, 2]", output);
		Assert.Contains("txtboot = [3, 2, 0, 1, 0, 0, 0]", output);
		Assert.Contains("txtearcoint = 500", output);
		Assert.Contains("txteargem = 7", output);
		Assert.Contains("txtcusserved = 12", output);
		Assert.Contains("txtcusservice = 15", output);
		Assert.Contains("txtKitchen = 25 %", output);
		Assert.Contains("txtlevelcomplete = 7%", output);
		Assert.Contains("comingSoon = comingSoon (active)", output);
	}

	[Fact]
	public void A_bundled_restaurant_is_downloaded_before_its_map_or_says_no_internet()
	{
		Start start = Player("UNLOCK_Restaurant_2", 1, "Levels_2", 1);
		string burger = WorldMap + "click WorldmapControll.PlayButton 2; wait 1; click UnlockController.btnPlay; wait 4; scene; prefs BundleBurger; get UINoInternetHandle.isDownloadBundle";
		// With GAME_ONLINE=0 the bundle can't be fetched: the player stays on the world map (scene
		// 12) and BundleBurger is never saved.
		string offline = start.Run(burger, "GAME_ONLINE=0");
		Assert.Contains("scene 12: ", offline);
		Assert.Contains("UINoInternetHandle.isDownloadBundle = True", offline);
		Assert.Contains("BundleBurger = (none)", offline);
		// The same Start runs again against the local server, whose host is stopped in the finally
		// block whether or not the asserts pass.
		string server = start.Server();
		try
		{
			string online = start.Run(burger, server);
			Assert.Contains("scene 2: ", online);
			Assert.Contains("BundleBurger = 1", online);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}

	[Fact]
	public void A_restaurant_is_bought_with_coins_and_gems_once_BBQ_reaches_level_15()
	{
		string buy = WorldMap + "click WorldmapControll.PlayButton 2; wait 1; click OpenMap.btnBuy; get ShopController.gameObject; prefs UNLOCK_Restaurant_2; prefs PlayerCoins; prefs PlayerGems1";
		// With BBQ at level 14 the buy button can't be tapped and nothing is unlocked.
		string early = Player("Levels_1", 14, "PlayerCoins", 6000, "PlayerGems1", 60).Run(buy);
		Assert.Contains("OpenMap.btnBuy cannot be tapped", early);
		Assert.Contains("UNLOCK_Restaurant_2 = (none)", early);
		// At level 15 with 40 gems the shop opens instead of the purchase.
		string shortOfGems = Player("Levels_1", 15, "PlayerCoins", 6000, "PlayerGems1", 40).Run(buy);
		Assert.Contains("ShopController.gameObject = ShopController (active)", shortOfGems);
		Assert.Contains("UNLOCK_Restaurant_2 = (none)", shortOfGems);
		// With enough of both, the purchase takes 5000 coins and 50 gems: 6000 becomes 1000 and 60
		// becomes 10.
		string bought = Player("Levels_1", 15, "PlayerCoins", 6000, "PlayerGems1", 60).Run(buy, "GAME_ONLINE=0");
		Assert.Contains("UNLOCK_Restaurant_2 = 1", bought);
		Assert.Contains("PlayerCoins = 1000", bought);
		Assert.Contains("PlayerGems1 = 10", bought);
	}

	[Fact]
	public void Daily_bonus_pays_each_day_once_and_a_missed_day_starts_again()
	{
		string claim = WorldMap + "get DailyBonus.CurDay; click DailyBonus.btnClaim; wait 1; prefs PlayerCoins; prefs PlayerGems1; prefs DailyBonus";
		// One Start for every run, so each claim adds to the coins the earlier ones paid.
		Start start = Player();
		string first = start.Run(claim);
		Assert.Contains("DailyBonus.CurDay = 1", first);
		Assert.Contains("PlayerCoins = 100", first);
		Assert.Contains("PlayerGems1 = 1", first);
		// A second entry on the same day leaves the popup hidden.
		string again = start.Run(WorldMap + "get DailyBonus.gameObject");
		Assert.Contains("DailyBonus.gameObject = DailyBonus (inactive)", again);
		// Setting the login back one day makes the next run day 2, which pays 200 coins: 100
		// becomes 300.
		start.Save("TimeLogin", DateTime.Now.AddDays(-1).ToString());
		string next = start.Run(claim);
		Assert.Contains("DailyBonus.CurDay = 2", next);
		Assert.Contains("PlayerCoins = 300", next);
		Assert.Contains("DailyBonus = 2", next);
		// Three days back is a missed day, so the count restarts at day 1 and pays 100 more, 400
		// in all.
		start.Save("TimeLogin", DateTime.Now.AddDays(-3).ToString());
		Assert.Contains("DailyBonus.CurDay = 1", start.Run(claim));
		// A login time saved under another language or region counts as a missed day: day 1 is paid again.
		start.Save("TimeLogin", "14.12.2026 09:00:00");
		// The day-1 claim adds another 100 coins to the 400: 500.
		Assert.Contains("PlayerCoins = 500", start.Run(claim));
	}

	[Fact]
	public void Level_map_shows_the_unlocked_levels_with_their_stars_and_goes_back()
	{
		// Levels 1 and 2 carry stars and level 3 is the newest unlocked, with none yet.
		Start start = Player("Levels_1", 3, "numberStar_1_1", 3, "numberStar_1_2", 2);
		string output = start.Run(LevelMap + "scene; get GameSetting.LstStar; get ManageLevel.newLevelUnlock; get DragSelectLevel.unlock; get DragSelectLevel.numberStar; wait 2; get ManageLevel.avatar.transform.localPosition; click ManageLevel.BtnBackWorldMap; wait 3; scene");
		Assert.Contains("scene 2: ", output);
		Assert.Contains("GameSetting.LstStar = [3, 2, 0, 0,", output);
		Assert.Contains("ManageLevel.newLevelUnlock = 3", output);
		Assert.Contains("DragSelectLevel.unlock = True", output);
		Assert.Contains("DragSelectLevel.numberStar = 3", output);
		// The avatar stands above level 3's node, the newest.
		Assert.Contains("ManageLevel.avatar.transform.localPosition = (0.0, 260.0, 0.0)", output);
		Assert.Contains("scene 12: ", output);
	}

	[Fact]
	public void A_tapped_level_shows_its_goal_and_Play_loads_the_restaurant()
	{
		// The level screen is closed before the tap, so txtLevel and txtGoal are read from the
		// screen that the tap opens.
		string play = LevelMap + "click LevelScreen.Close; wait 1; click DragSelectLevel.ClickButton; get LevelScreen.txtLevel; get LevelScreen.txtGoal; click LevelScreen.ClickButton; wait 3; scene";
		string phone = Player().Run(play);
		Assert.Contains("LevelScreen.txtLevel = 1", phone);
		Assert.Contains("LevelScreen.txtGoal = 20", phone);
		Assert.Contains("scene 4: ", phone);
		// The same script with a 1024x768 screen loads scene 8 instead of scene 4.
		Assert.Contains("scene 8: ", Player().Run(play, "GAME_SCREEN=1024x768"));
	}

	[Fact]
	public void A_level_is_refused_without_hearts_and_with_3_stars()
	{
		string tap = LevelMap + "click DragSelectLevel.ClickButton; get LevelScreen.gameObject; get PopupHeart.gameObject; get MapController.PopBlock";
		// No hearts and a refill time of now, so no heart has come back yet.
		string noHearts = Player("PlayerHeart", 0, "TimeHeartBar", DateTime.Now.ToString()).Run(tap);
		Assert.Contains("LevelScreen.gameObject = LevelScreen (inactive)", noHearts);
		Assert.Contains("PopupHeart.gameObject = PopupHeart (active)", noHearts);
		// Substring drops the LevelMap prefix from tap, which starts with it exactly, so the close
		// can go between entering the map and tapping the level.
		string threeStars = Player("Levels_1", 2, "numberStar_1_1", 3).Run(LevelMap + "click LevelScreen.Close; wait 1; " + tap.Substring(LevelMap.Length));
		Assert.Contains("LevelScreen.gameObject = LevelScreen (inactive)", threeStars);
		Assert.Contains("MapController.PopBlock = PopBlock (active)", threeStars);
	}

	[Fact]
	public void Map_tutorial_runs_step_by_step_on_the_first_entry_only()
	{
		// Built without Player, so TutorialMap is not saved as done and the tutorial starts on
		// entry.
		Start start = new Start();
		start.FirstLaunch();
		string first = start.Run(LevelMap + "get TutorialMap.CurrentStep; get TutorialMap.gameObject; click TutorialMap.SetStep 1; click TutorialMap.OnSetGoalTutorial; get TutorialMap.CurrentStep; get LevelScreen.goalLevel; click TutorialMap.ClickbntPlay; wait 3; scene; prefs TutorialMap");
		Assert.Contains("TutorialMap.CurrentStep = 0", first);
		Assert.Contains("TutorialMap.gameObject = TutorialMap (active)", first);
		Assert.Contains("TutorialMap.CurrentStep = 3", first);
		Assert.Contains("LevelScreen.goalLevel = goalLevel (active)", first);
		Assert.Contains("scene 4: ", first);
		Assert.Contains("TutorialMap = Ok", first);
		// A second run on the same Start finds TutorialMap saved as Ok and keeps the tutorial
		// hidden.
		Assert.Contains("TutorialMap.gameObject = TutorialMap (inactive)", start.Run(LevelMap + "get TutorialMap.gameObject"));
		// At level 10 the cupcake step: its receive button gives the cupcakes and ends the step.
		string cupcake = Player("Levels_1", 10).Run(LevelMap + "get TutorialMap.CurrentStep; click TutorialMap.OnReceiveCupCake; prefs cupcake_number; get TutorialMap.gameObject");
		Assert.Contains("TutorialMap.CurrentStep = 14", cupcake);
		Assert.Contains("cupcake_number = 3", cupcake);
		Assert.Contains("TutorialMap.gameObject = TutorialMap (inactive)", cupcake);
	}

	[Fact]
	public void The_40th_level_pays_the_congratulation_once_and_unlocks_the_next_restaurant()
	{
		// Level 40 reached with its stars, on a player with no other saved coins or gems.
		Start start = Player("Levels_1", 40, "numberStar_1_40", 3);
		string output = start.Run(LevelMap + "get UICongratulationHandle.TextCoins; click UICongratulationHandle.btnOK; wait 3; click UICongratulationHandle.OnClickCloseButton; wait 4; prefs PlayerCoins; prefs PlayerGems1; prefs Levels_2; click ManageLevel.BtnBackWorldMap; wait 4; prefs UNLOCK_Restaurant_2");
		Assert.Contains("UICongratulationHandle.TextCoins = 1000", output);
		Assert.Contains("PlayerCoins = 1000", output);
		Assert.Contains("PlayerGems1 = 10", output);
		Assert.Contains("Levels_2 = 1", output);
		Assert.Contains("UNLOCK_Restaurant_2 = 1", output);
		// A second entry shows no congratulation and the coins stay at 1000, so the reward is paid
		// once.
		string again = start.Run(LevelMap + "get ManageLevel.isShowCongratulation; prefs PlayerCoins");
		Assert.Contains("ManageLevel.isShowCongratulation = False", again);
		Assert.Contains("PlayerCoins = 1000", again);
	}

	[Fact]
	public void Hearts_refill_one_per_30_minutes_and_unlimited_hearts_count_down()
	{
		string bar = LevelMap + "get TopBarMap.txtHeart; get TopBarMap.txtTimeHeart; prefs PlayerHeart";
		// 61 minutes hold two full 30-minute refills, so 2 hearts become 4, and the next heart is
		// about 29 minutes away; the pattern also takes 28 to allow for the time the run takes.
		string refill = Player("PlayerHeart", 2, "TimeHeartBar", DateTime.Now.AddMinutes(-61).ToString()).Run(bar);
		Assert.Contains("TopBarMap.txtHeart = 4", refill);
		Assert.Matches("txtTimeHeart = 2[89]:\\d\\d", refill);
		// Started 10 minutes ago, unlimited hearts show 19 minutes and some seconds left, about 30
		// minutes in all.
		string unlimited = Player("PlayerHeart", 0, "ImmortalHeart", DateTime.Now.AddMinutes(-10).ToString()).Run(bar);
		Assert.Matches("txtTimeHeart = 19:\\d\\d", unlimited);
		// Unlimited hearts saved under another language or region count as over.
		Assert.Contains("TopBarMap.txtTimeHeart = 5/5", Player("ImmortalHeart", "14.12.2026 09:00:00").Run(bar));
		// Lives short with no refill time saved: the wait starts now, and no life comes at once.
		string unsaved = Player("PlayerHeart", 2).Run(bar);
		// Two hearts and no TimeHeartBar: the count stays at 2 and a full 29:xx wait is shown.
		Assert.Contains("TopBarMap.txtHeart = 2", unsaved);
		Assert.Matches("txtTimeHeart = 29:\\d\\d", unsaved);
	}

	[Fact]
	public void A_heart_costs_5_gems_or_an_ad_with_a_30_minute_wait()
	{
		// The refill time is set to now, so no free heart arrives during the run and changes the
		// counts.
		Start start = Player("PlayerHeart", 2, "PlayerGems1", 7, "TimeHeartBar", DateTime.Now.ToString());
		string output = start.Run(LevelMap + "click TopBarMap.BuyHeart; click TopBarMap.btnBuy; wait 1; prefs PlayerHeart; prefs PlayerGems1; click TopBarMap.BuyHeart; click TopBarMap.btnBuy; get ShopController.gameObject; prefs PlayerHeart; wait 20; click PopupHeart.btnWatch; wait 1; prefs PlayerHeart; click TopBarMap.BuyHeart; wait 2; get PopupHeart.txtTime; click PopupHeart.btnWatch");
		// The first buy takes 5 gems for one heart: 7 gems become 2 and 2 hearts become 3.
		Assert.Contains("PlayerHeart = 3", output);
		Assert.Contains("PlayerGems1 = 2", output);
		// The second buy, with only 2 gems, opens the shop and gives no heart.
		Assert.Contains("ShopController.gameObject = ShopController (active)", output);
		// After 20 s the ad button works and the watched ad gives the fourth heart, then starts a
		// new wait of about 30 minutes.
		Assert.Contains("PlayerHeart = 4", output);
		Assert.Contains("PopupHeart.txtTime = 29:5", output);
		Assert.Contains("PopupHeart.btnWatch cannot be tapped", output);
		// An ad's time saved under another language or region doesn't stop the popup: the wait counts as over.
		string foreign = Player("PlayerHeart", 2, "TimeHeartBar", DateTime.Now.ToString(), "TimeHeartVideo", "14.12.2026 09:00:00").Run(LevelMap + "click TopBarMap.BuyHeart; wait 2; prefs TimeHeartVideo");
		// The unreadable ad time is removed when the popup opens.
		Assert.Contains("TimeHeartVideo = (none)", foreign);
	}

	[Fact]
	public void Spin_wheel_is_free_once_then_paid_in_coins_and_its_prize_is_saved()
	{
		// Ordered by the wheel's slot index, which the script reads as SpinWheel.index.
		string[] prizes = { "PlayerGems1 = 100", "PlayerGems1 = 5", "PlayerCoins = 200", "boostNoFire = 1", "boostPrice = 1", "boostFastCook = 1", "boostShoeSpeed = 1", "ImmortalHeart = \\d" };
		// The spin's cost is read before the prize is claimed, so the first PlayerCoins line shows
		// the price alone.
		string spin = LevelMap + "click UIMapHandle.OnShowSpinWheel; wait 2; get SpinWheel.txtSpin7; click SpinWheel.btnSpin; wait 5; prefs PlayerCoins; get ShopController.gameObject; get SpinWheel.index; click SpinWheel.Clam; prefs FreeSpin; prefs PlayerCoins; prefs PlayerGems1; prefs ImmortalHeart; " + Boosts;
		string free = Player().Run(spin);
		// The first spin is free, so no coins are taken from 0.
		Assert.Contains("PlayerCoins = 0", free);
		// The running-shoes slot gives one, as the other booster slots do.
		Assert.Contains("SpinWheel.txtSpin7 = 1\n", free);
		// Takes the single digit after "SpinWheel.index = ", uses it to pick the matching prize
		// pattern and checks that pattern against the output.
		Assert.Matches(prizes[int.Parse(Regex.Match(free, "SpinWheel.index = (\\d)").Groups[1].Value)], free);
		Assert.Matches("FreeSpin = \\d", free);
		// FreeSpin already saved marks the free spin as used; 50 coins don't pay for a spin, so
		// the shop opens.
		Assert.Contains("ShopController.gameObject = ShopController (active)", Player("FreeSpin", "x", "PlayerCoins", 50).Run(spin));
		// A paid spin takes 100 coins: 150 becomes 50.
		Assert.Contains("PlayerCoins = 50", Player("FreeSpin", "x", "PlayerCoins", 150).Run(spin));
	}

	[Fact]
	public void Customer_ads_pay_the_drawn_prize_after_the_ad()
	{
		// The third win (Customerads_State 3) of a BBQ level: back on the level map, the customer ads open; the map's ads start after 20 s.
		string[] prizes = { "PlayerCoins = 169", "boostNoFire = 1", "boostTimer = 1", "boostPrice = 1", "boostShoeSpeed = 1", "boostPatience = 1", "boostFastCook = 1", "boostNeedMoreTime = 1", "boostNeedMoreCus = 1", "ImmortalHeart = \\d", "PlayerGems1 = 7" };
		// Built by hand with _NumberWinAds at 2, so the level won in this run is the third win.
		Start start = new Start();
		start.FirstLaunch();
		start.Save("UNLOCK_Restaurant_1", 1);
		start.Save("Levels_1", 7);
		start.Save("_NumberWinAds", 2);
		// The claim is tapped once before the ad, when it can't be tapped, and again after the ad,
		// when it pays and closes the popup.
		string output = start.Run(LevelMap + "wait 2; click LevelScreen.ClickButton; wait 6; " + BurgerBBQJobTests.WinBBQ + "click GameWin.btnGameWin; wait 5; get CustomerAds.gameObject; get CustomerAds.Type; wait 20; "
			+ "click CustomerAds.ButtonClaim; click CustomerAds.ButtonAds; wait 1; click CustomerAds.ButtonClaim; wait 2; get CustomerAds.gameObject; prefs _NumberWinAds; prefs PlayerCoins; prefs PlayerGems1; prefs ImmortalHeart; " + Boosts);
		Assert.Contains("CustomerAds.gameObject = CustomerAds (active)", output);
		Assert.Contains("CustomerAds.ButtonClaim cannot be tapped", output);
		Assert.Contains("CustomerAds.gameObject = CustomerAds (inactive)", output);
		// The win counter starts again from 0 after the ads are shown.
		Assert.Contains("_NumberWinAds = 0", output);
		// The pattern takes one or more digits because prizes has eleven entries, indexed 0 to 10.
		Assert.Matches(prizes[int.Parse(Regex.Match(output, "CustomerAds.Type = (\\d+)").Groups[1].Value)], output);
	}
}
