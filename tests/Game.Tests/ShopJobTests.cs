/*
 * Exercises the coin, gem and offer shops, in-app purchases, boosters, kitchen upgrades, outfits
 * and achievements. Most tests build a `Player` who has already been run once to the BBQ level map
 * with the terms accepted, then save keys and run scripts. The `WorldMap`, `LevelMap` and `Level`
 * strings lead from the menu to the world map, the level map, and inside level 1 of restaurant 1.
 * Script purchases print a declined failure and grant nothing. One test instead builds the loading
 * and purchase objects in this process, marks the store paid, and reads the granted amounts
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using GameSupport;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// Shops, purchases, boosters, upgrades and achievements, each from scene 0.
public class ShopJobTests
{
	/// <summary>
	/// None of these presses Accept, because they assume a `Player` whose first launch already
	/// accepted the terms.
	/// </summary>
	const string WorldMap = "wait 2; click UILoadingHandle.btnPlay; wait 4; ";
	const string LevelMap = WorldMap + "click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 4; ";
	/// <summary>
	/// This differs from `LevelMap` by a longer wait and the LevelScreen tap into the level.
	/// </summary>
	const string Level = WorldMap + "click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 6; click LevelScreen.ClickButton; wait 6; ";

	// A player who has been through the world map once, with these saved keys.
	static Start Player(params (string key, object value)[] saves)
	{
		Start start = new Start();
		start.FirstLaunch();
		// The keys are saved after this run, so that run plays with defaults and only the test's
		// later runs see them.
		start.Run(LevelMap);
		foreach ((string key, object value) in saves)
		{
			start.Save(key, value);
		}
		return start;
	}

	[Fact]
	public void The_shop_opens_from_the_map_and_the_store_refuses_an_unpaid_purchase()
	{
		// Tab 1 switches the shop to gems, and each IAPItem click attempts a purchase; the final
		// prefs show whether anything was granted.
		string output = Player().Run(WorldMap + "click TopBarMap.BuyCoins; wait 1; get IAPCoins.arrayCoinsText; click IAPItem.ButtonClick; wait 1; "
			+ "click ShopController.OnClickTab 1; wait 1; click IAPItem.ButtonClick; wait 1; prefs PlayerCoins; prefs PlayerGems1; prefs Money");
		// Only the start of the printed coin amounts is matched.
		Assert.Contains("IAPCoins.arrayCoinsText = [1000, 2000, 3000, 5000, 10000, 15000, 200, 20000, ", output);
		Assert.Contains("IAP purchase failed: com.belronex.tastykitchen.coinspack1 PaymentDeclined", output);
		Assert.Contains("IAP purchase failed: com.belronex.tastykitchen.gemspack1 PaymentDeclined", output);
		Assert.Contains("PlayerCoins = 0", output);
		Assert.Contains("PlayerGems1 = 0", output);
		// Money is absent, not 0, so the declined purchases wrote nothing under it.
		Assert.Contains("Money = (none)", output);
		// Inside BBQ level 7, the level's top bar opens the shop on its coins tab, and a purchase
		// there is declined as well.
		string level = Player(("Levels_1", 7), ("BuyStaterPack", 1), ("BUY_SPECIAL_OFFER", 1)).Run(Level + "click TopBar.BuyCoins; wait 1; get ShopController.tabCoins; click IAPItem.ButtonClick; wait 1; prefs PlayerCoins");
		Assert.Contains("ShopController.tabCoins = tabCoins (active)", level);
		Assert.Contains("IAP purchase failed: com.belronex.tastykitchen.coinspack1 PaymentDeclined", level);
	}

	[Fact]
	public void A_completed_purchase_grants_its_pack_and_keeps_Money()
	{
		// This test runs the game inside the test process instead of through `Start`, so it resets
		// the engine loop and configures the host before building anything.
		EngineLoop.Reset();
		GameHost.Configure();
		// A new temp directory for each run, so saved prefs from other tests are not read.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Application.persistentDataPath);
		// The scene builder adds nothing, so the scene holds just the two behaviours built next.
		EngineLoop.SceneBuilder = index => { };
		EngineLoop.BuildScene(typeof(LoadingController), typeof(IAPControler));
		// A short wait lets the new objects run before the purchases.
		GameHost.Wait(0.1f);
		ConnectDB.LoadInfoCombo();
		// Paid mode is turned off in finally, so a throwing purchase cannot leave later tests with
		// a store that pays.
		StandInStore.SetPaidForTest(true);
		try
		{
			IAPControler.instance.BuyProductID(GameConstan.APP_BUNDLE_ID + ".coinspack1");
			IAPControler.instance.BuyProductID(GameConstan.APP_BUNDLE_ID + ".combopack1");
			GameHost.Wait(0.1f);
		}
		finally
		{
			StandInStore.SetPaidForTest(false);
		}
		// Coins are pack 1 plus the combo's pack-8 coins; gems come only from the combo's pack-8
		// gems.
		Assert.Equal(GameSetting.CoinsPack1 + GameSetting.CoinsPack8, GameConstan.GetCoin());
		Assert.Equal(GameSetting.GemsPack8, GameConstan.GetGem());
		Assert.Equal(3, GameData.boostNoFire);
		// Money holds the total price of the two purchases, 1.98, compared to 3 decimal places;
		// VipUser records the same total.
		Assert.Equal(1.98f, PlayerPrefsX.GetFloat("Money", 0), 3);
		Assert.Equal("PUR_1.98", PlayerPrefs.GetString("VipUser"));
	}

	[Fact]
	public void The_starter_pack_comes_first_then_the_special_offer_each_on_sale_for_its_window()
	{
		// Both offers' countdowns are read and both buy buttons tapped in one script, so each run
		// shows which offer is open and which purchase reaches the store.
		string offer = WorldMap + "click WorldmapControll.btnStarterPack; wait 1; get IAPManagerStarterPack.countDown; get UISpecialOfferHandle.countDown; click IAPManagerStarterPack.btnBuy; click UISpecialOfferHandle.btnBuy; wait 1";
		Start start = Player();
		string first = start.Run(offer);
		Assert.Contains("IAPManagerStarterPack.countDown = countDown (active)", first);
		Assert.Contains("purchase failed: com.belronex.tastykitchen.starterpacksale", first);
		Assert.DoesNotContain("UISpecialOfferHandle.countDown = countDown (active)", first);
		// The starter pack is saved as bought and the special offer's timer as a past date. The
		// second run shows no starter countdown and the offer's countdown inactive, yet its buy
		// still reaches the store.
		start.Save("BuyStaterPack", 1);
		start.Save("COUNT_DOWN_TIMER_SPECIAL_OFFER", "01/01/2020 00:00:00");
		string second = start.Run(offer);
		Assert.DoesNotContain("IAPManagerStarterPack.countDown = countDown (active)", second);
		Assert.Contains("UISpecialOfferHandle.countDown = countDown (inactive)", second);
		Assert.Contains("purchase failed: com.belronex.tastykitchen.special PaymentDeclined", second);
	}

	[Fact]
	public void A_shop_video_pays_gems_or_coins_up_to_the_daily_cap()
	{
		// One video with argument 3 and four with argument 2 follow a 20-second wait. The popup is
		// then reopened to read `btnGem`, inactive once the gem videos hit the cap.
		string watch = "click TopBarMap.ShowPopupFree; wait 1; click WarningAds.WatchVideo 2; wait 1; ";
		string output = Player().Run(WorldMap + "wait 20; click TopBarMap.BuyCoins; wait 1; click TopBarMap.ShowPopupFree; wait 1; click WarningAds.WatchVideo 3; wait 1; "
			+ watch + watch + watch + watch + "prefs PlayerCoins; prefs PlayerGems1; click TopBarMap.ShowPopupFree; wait 1; get WarningAds.btnGem");
		Assert.Contains("PlayerCoins = 100", output);
		Assert.Contains("PlayerGems1 = 8", output);
		Assert.Contains("WarningAds.btnGem = btnGem (inactive)", output);
	}

	[Fact]
	public void Boosters_sell_for_gems_once_unlocked_and_while_the_gems_last()
	{
		// ClickBuyBoost 3 targets the pack behind btnPrice3; `PopupMoney` is active when the buy
		// is refused.
		string buy = WorldMap + "click TopBarMap.BuyBosster; wait 1; get BuyBosster.LstBtnPrice; click BuyBosster.ClickBuyBoost 3; wait 1; prefs PlayerGems1; get BuyBosster.txtNumBosst; get BuyBosster.PopupMoney";
		Start start = Player();
		string locked = start.Run(buy);
		Assert.Contains("btnPrice2 (inactive), btnPrice3 (inactive), ", locked);
		Assert.Contains("BuyBosster.PopupMoney = PopupMoney (active)", locked);
		// Level 5 makes btnPrice3 active. With 12 gems, one pack is paid and 2 gems are left, so
		// that pack costs 10.
		start.Save("Levels_1", 5);
		start.Save("PlayerGems1", 12);
		string bought = start.Run(buy);
		Assert.Contains("btnPrice3 (active), ", bought);
		Assert.Contains("PlayerGems1 = 2", bought);
		Assert.Contains("BuyBosster.txtNumBosst = [You have 0, You have 0, You have 3, ", bought);
		Assert.Contains("BuyBosster.PopupMoney = PopupMoney (inactive)", bought);
		// From the level screen: one pack bought, the next short of gems opens the starter pack; the screen shows the count on the shop's close.
		start.Save("UnlockNofire", 1);
		start.Save("UnlockTimer", 1);
		start.Save("PlayerGems1", 12);
		// OnClickBoost 0 opens the booster shop from the level screen. HideShop comes before the
		// get because the screen refreshes its count on the shop's close.
		string level = start.Run(LevelMap + "click LevelScreen.OnClickBoost 0; wait 1; click BuyBosster.ClickBuyBoost 0; click BuyBosster.ClickBuyBoost 1; wait 1; get IAPManagerStarterPack.countDown; click IAPManagerStarterPack.btnBuy; wait 1; click ShopController.HideShop; wait 1; get LevelScreen.txtNumBoost");
		Assert.Contains("IAPManagerStarterPack.countDown = countDown (active)", level);
		Assert.Contains("purchase failed: com.belronex.tastykitchen.starterpacksale", level);
		Assert.Contains("LevelScreen.txtNumBoost = [3, 0, 0]", level);
		// A pack locked when the level's shop first opened can be bought once its tutorial is read and the shop opens again.
		string unlocked = Player(("Levels_1", 4)).Run(Level + "click UIGamePlayHandle.OnShowShop BOOST; wait 1; get BuyBosster.LstBtnPrice; click ShopController.HideShop; wait 1; "
			+ "click TutorialHC.OnClickTutorial; click UIGamePlayHandle.OnShowShop BOOST; wait 1; get BuyBosster.LstBtnPrice");
		// The first read, before the tutorial at level 4, shows btnPrice3 still locked.
		Assert.Contains("btnPrice2 (inactive), btnPrice3 (inactive), ", unlocked);
		Assert.Contains("btnPrice2 (inactive), btnPrice3 (active), ", unlocked);
	}

	[Fact]
	public void A_kitchen_item_upgrades_on_the_map_and_after_a_win_while_coins_gems_and_level_allow()
	{
		// The item's upgrade button opens `InfoUpgrade`, whose own button pays; the 3-second wait
		// follows each upgrade.
		string upgrade = "click ItemBBQHandle.OnClickUpgradeButton; click InfoUpgrade.OnClickUpgradeButton; wait 3; ";
		string output = Player(("PlayerCoins", 400), ("PlayerGems1", 10)).Run(LevelMap + "click UIMapHandle.onShowUpgradeBBQ; wait 2; "
			+ upgrade + "prefs BBQTimeCookBeer; prefs PlayerCoins; prefs PlayerGems1; get ItemBBQHandle.ObjLockItem; " + upgrade + "prefs BBQMachineBeer_Up; get ShopController.tabCoins");
		// First upgrade: 400 − 300 = 100 coins and 10 − 5 = 5 gems, and the beer cook time becomes
		// 4. The second attempt is short of coins, so the coins tab opens and BBQMachineBeer_Up
		// stays at 2.
		Assert.Contains("BBQTimeCookBeer = 4", output);
		Assert.Contains("PlayerCoins = 100", output);
		Assert.Contains("PlayerGems1 = 5", output);
		Assert.Contains("ItemBBQHandle.ObjLockItem = ObjLockItem (active)", output);
		Assert.Contains("BBQMachineBeer_Up = 2", output);
		Assert.Contains("ShopController.tabCoins = tabCoins (active)", output);
		// After a won BBQ level: the win screen's upgrade button, then the next level cooks the beer faster.
		Start start = Player(("Levels_1", 7), ("PlayerCoins", 400), ("PlayerGems1", 10));
		// The same level string runs twice: first in the winning run, reading 5 before the
		// upgrade, then alone, reading 4 after it.
		string level = Level + "get BBQResources.objClockBeer.TimeCook; ";
		string won = start.Run(level + BurgerBBQJobTests.WinBBQ + "click GameWin.OnShowUpgrade; wait 2; " + upgrade + "prefs BBQMachineBeer_Up");
		Assert.Contains("BBQResources.objClockBeer.TimeCook = 5", won);
		Assert.Contains("BBQMachineBeer_Up = 2", won);
		Assert.Contains("BBQResources.objClockBeer.TimeCook = 4", start.Run(level));
		// The burger restaurant after its level 5 is won: the coffee machine.
		Start burger = Player(("UNLOCK_Restaurant_2", "Unlock"), ("Levels_2", 5), ("BundleBurger", "1"), ("PlayerCoins", 400), ("PlayerGems1", 10));
		// Five serves: each taps product 10, waits 6.5 seconds, taps it again, then taps a
		// station. seat.Last() is the last character of the name, so "ListChairObj.0" passes 0 and
		// "ListProductObj.7" passes 7.
		string burgerWin = string.Concat(new[] { "ListProductObj.7", "ListProductObj.8", "ListChairObj.0", "ListProductObj.7", "ListProductObj.8" }.Select(seat =>
			"click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 6.5; click GamePlay.ListProductObj.10.StartMoveCharacter 10; wait 1; click GamePlay." + seat + ".StartMoveCharacter " + seat.Last() + "; wait 2; "));
		// Replacing PlayButton 1 with 2 sends the same `Level` path into restaurant 2.
		string coffee = burger.Run(Level.Replace("PlayButton 1", "PlayButton 2") + "click TutorialHC.OnClickTutorial; " + burgerWin + "wait 10; click GameWin.OnShowUpgrade; wait 2; "
			+ "click ItemHandle.OnClickUpgradeButton; click InfoUpgrade.OnClickUpgradeButton; wait 3; prefs Machine_Coffee_Up; prefs TimeCookCoffee");
		Assert.Contains("Machine_Coffee_Up = 2", coffee);
		Assert.Contains("TimeCookCoffee = 4", coffee);
		// The seafood and steakhouse level maps: their drinks machine is upgraded, then refused when short; the next level pours faster.
		foreach ((int restaurant, string bundle, string item, string key, int machine) in new[] { (3, "Seafood", "ItemSeafoodHandle", "Machine_Soda_Up", 11), (4, "Steakhouse", "ItemSteakHouse", "Machine_Votka_Up", 13) })
		{
			// For each restaurant, the first upgrade leaves 400 − 300 = 100 coins. The item's
			// button then refuses a second upgrade and opens the coins tab. The next level shows
			// that restaurant's machine clock at 4.
			string map = Player(("UNLOCK_Restaurant_" + restaurant, 1), ("Bundle" + bundle, "1"), ("Levels_" + restaurant, 5), ("PlayerCoins", 400), ("PlayerGems1", 10)).Run(WorldMap + "click WorldmapControll.PlayButton " + restaurant
				+ "; wait 1; click UnlockController.btnPlay; wait 4; click UIMapHandle.onShowUpgrade" + bundle + "; wait 2; click InfoUpgrade.OnClickUpgradeButton; wait 3; prefs " + key + "; prefs PlayerCoins; "
				+ "click " + item + ".OnClickUpgradeButton; click InfoUpgrade.OnClickUpgradeButton; wait 1; get ShopController.tabCoins; click LevelScreen.ClickButton; wait 5; get GameManage.LstItemClick." + machine + "._clock.TimeCook");
			Assert.Contains(key + " = 2", map);
			Assert.Contains("PlayerCoins = 100", map);
			Assert.Contains("ShopController.tabCoins = tabCoins (active)", map);
			Assert.Contains("_clock.TimeCook = 4", map);
		}
	}

	[Fact]
	public void A_waiter_outfit_bought_after_a_win_is_worn_and_speeds_the_waiter_in_the_next_level()
	{
		// Remote Config's SP_Num 1: the offers (here, both bought: the outfits) follow the upgrades after every win.
		Start start = Player(("Levels_1", 7), ("PlayerCoins", 2500), ("PlayerGems1", 30), ("BuyStaterPack", 1), ("BUY_SPECIAL_OFFER", 1));
		// The config setting is passed to both runs below, so the second run sees the same SP_Num.
		string config = start.RemoteConfig("{\"SP_Num\":\"1\"}");
		string outfit = "click UIDecorateHandle.listCharacterBurger.2.";
		// Outfit 2 is bought with OnClickBuyButton 15, and outfit 3 is tried with 16. Reopening
		// outfit 2 and tapping btnSelect wears it, saved as TYPE_USE_BURGER.
		string output = start.Run(Level + "get CharacterObject.deltaSpeed; " + BurgerBBQJobTests.WinBBQ + "click GameWin.OnShowUpgrade; wait 2; click UIUpgradeBBQ.btnClose; wait 2; get UIGamePlayHandle.fashion; "
			+ string.Concat(new[] { 2, 4, 5 }.Select(card => "get UIDecorateHandle.listCharacterBurger." + card + ".modelCharacter.txtDescription; "))
			+ outfit + "btnOnClick; " + outfit + "OnClickBuyButton 15; wait 1; prefs PlayerCoins; prefs PlayerGems1; get TopBarMap.txtCoins; get TopBarMap.txtGems; "
			+ "click UIDecorateHandle.listCharacterBurger.3.btnOnClick; click UIDecorateHandle.listCharacterBurger.3.OnClickBuyButton 16; wait 1; get ShopController.tabCoins; prefs PlayerCoins; click ShopController.HideShop; wait 1; "
			+ outfit + "btnOnClick; click UIDecorateHandle.btnSelect; wait 1; prefs TYPE_USE_BURGER", config);
		// The newline ends the match, so a speed of 0.1 cannot pass for 0.
		Assert.Contains("CharacterObject.deltaSpeed = 0\n", output);
		Assert.Contains("UIGamePlayHandle.fashion = fashion (active)", output);
		// Each card names the bonus its outfit gives: 15 speed, 17 customer patience, 18 tips.
		Assert.Contains("2.modelCharacter.txtDescription = Bonus speed:", output);
		Assert.Contains("4.modelCharacter.txtDescription = Bonus patience:", output);
		Assert.Contains("5.modelCharacter.txtDescription = Bonus tips:", output);
		Assert.Contains("PlayerCoins = 569", output);
		Assert.Contains("PlayerGems1 = 12", output);
		// The level's top bar shows the new balance.
		Assert.Contains("TopBarMap.txtCoins = 569", output);
		Assert.Contains("TopBarMap.txtGems = 12", output);
		Assert.Contains("TYPE_USE_BURGER = DELTA_SPEED_CHARACTER_BURGER", output);
		// Outfit 16 costs more coins than are left: the level's shop opens on its coins tab, and nothing is bought.
		Assert.Contains("tabCoins (active)\n> prefs PlayerCoins\nPlayerCoins = 569", output);
		// A new run on the same `Start` enters the level again and reads the worn outfit's speed.
		Assert.Contains("CharacterObject.deltaSpeed = 0.1", start.Run(Level + "get CharacterObject.deltaSpeed", config));
	}

	[Fact]
	public void Achievements_count_play_and_pay_a_reward_once()
	{
		// ScoreType7 starts at 4 with a play time saved in 2020, and reaching the level map counts
		// a new day's play, making 5.
		string output = Player(("ScoreType7", 4), ("TIME_PLAY", "01/01/2020 00:00:00")).Run(LevelMap + "prefs ScoreType7; click AchievementData.ClickButton; wait 2; "
			+ "get AchievementData.numClaim; click AchievementControl.listAchievementItem.6.btnClaim; wait 1; prefs PlayerGems1; click AchievementControl.listAchievementItem.6.btnClaim; prefs PlayerGems1");
		Assert.Contains("ScoreType7 = 5", output);
		Assert.Contains("AchievementData.numClaim = numClaim (active)", output);
		// The first claim pays 5 gems; the second tap is refused, so the gems never reach 10.
		Assert.Contains("PlayerGems1 = 5", output);
		Assert.Contains("AchievementControl.listAchievementItem.6.btnClaim cannot be tapped", output);
		Assert.DoesNotContain("PlayerGems1 = 10", output);
		// A play time saved under another language or region counts as a day ago.
		Assert.Contains("ScoreType7 = 5", Player(("ScoreType7", 4), ("TIME_PLAY", "14.12.2026 09:00:00")).Run(WorldMap + "prefs ScoreType7"));
	}
}
