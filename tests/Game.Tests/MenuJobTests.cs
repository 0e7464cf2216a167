/*
 * Drives the game from its first scene through `Start`, which runs the host in a new process for
 * each `Run` call and returns what it prints. Runs made on one `Start` share its data directory,
 * so prefs saved by one run are read by the next, and each test uses that to compare a first
 * launch with a later one. Each test scripts waits, presses, clicks and gets, then matches the
 * printed "Name = value", dialog and scene lines as substrings.
 */
using Xunit;

// Boot and menu, each from scene 0.
public class MenuJobTests
{
	[Fact]
	public void Boot_loads_the_database_figures_into_the_game()
	{
		// The first command waits 2 seconds so the gets read the values the boot has loaded; each
		// get prints one "Name = value" line.
		string output = new Start().Run("wait 2; get GameSetting.CoinDaily; get GameSetting.GemDaily; get Common.SpinPack2; get GameSetting.PriceNoFire; get GameSetting.LevBossterTimer; get GameSetting.IAPCoinsPack1; get GameSetting.Cb1_Boost1");
		Assert.Contains("GameSetting.CoinDaily = [100, 200, 300, 400, 500, 600, 1000]", output);
		Assert.Contains("GameSetting.GemDaily = [1, 2, 3, 4, 5, 6, 10]", output);
		Assert.Contains("Common.SpinPack2 = 20", output);
		Assert.Contains("GameSetting.PriceNoFire = 10", output);
		Assert.Contains("GameSetting.LevBossterTimer = 5", output);
		Assert.Contains("GameSetting.IAPCoinsPack1 = 5000", output);
		Assert.Contains("GameSetting.Cb1_Boost1 = 1", output);
		// Days saved under another language or region don't stop the loading.
		Start start = new Start();
		// Both keys hold a dotted, day-first date and are saved before this instance's first run,
		// so the boot meets them at once. The assert passes only if loading still reaches the last
		// setting.
		start.Save("MaxDoubleCoin", "14.12.2026 09:00:00");
		start.Save("DayWatchAds", "14.12.2026 09:00:00");
		Assert.Contains("GameSetting.Cb1_Boost1 = 1", start.Run("wait 2; get GameSetting.Cb1_Boost1"));
	}

	[Fact]
	public void Terms_of_use_are_asked_on_the_first_launch_only()
	{
		Start start = new Start();
		// One run prints FirstInteraction twice: before Accept it is absent, after Accept and a
		// wait it is 1.
		string first = start.Run("wait 2; prefs FirstInteraction; press Accept; wait 1; prefs FirstInteraction");
		Assert.Contains("dialog: Important [Accept, Read]", first);
		Assert.Contains("FirstInteraction = (none)", first);
		Assert.Contains("FirstInteraction = 1", first);
		// This second run reuses the data directory, so the saved FirstInteraction is read and no
		// dialog line is printed.
		string second = start.Run("wait 2");
		Assert.DoesNotContain("dialog:", second);
	}

	[Fact]
	public void A_newer_remote_version_prompts_an_update_and_a_forced_one_has_no_later()
	{
		Start start = new Start();
		start.FirstLaunch();
		string check = "wait 2; get MenuController.checkNewVersion; get CheckNewVersion.btnLater";
		// Three settings go to this run: the remote config file with version 2.0 and ForceUpdate
		// YES, and GAME_ONLINE=0 so the Update tap finds no connection.
		string forced = start.Run(check + "; click CheckNewVersion.OnClick; get UINoInternetHandle.transform.parent", start.RemoteConfig("{\"Version\":\"2.0\",\"ForceUpdate\":\"YES\"}"), "GAME_ONLINE=0");
		Assert.Contains("MenuController.checkNewVersion = CheckNewVersion (active)", forced);
		Assert.Contains("CheckNewVersion.btnLater = btnLater (inactive)", forced);
		// With no internet, Update opens the no-internet notice under the menu's Canvas.
		Assert.Contains("UINoInternetHandle.transform.parent = Canvas (active)", forced);
		// `RemoteConfig` overwrites the same remote.json on every call, so each run sees only the
		// json passed with it.
		string optional = start.Run(check, start.RemoteConfig("{\"Version\":\"2.0\",\"ForceUpdate\":\"NO\"}"));
		Assert.Contains("CheckNewVersion.btnLater = btnLater (active)", optional);
		string same = start.Run(check, start.RemoteConfig("{\"Version\":\"1.0\"}"));
		Assert.Contains("MenuController.checkNewVersion = CheckNewVersion (inactive)", same);
	}

	[Fact]
	public void Thanks_for_updating_pays_once_per_version()
	{
		Start start = new Start();
		// The first launch records version 1.0; the later run as 1.1 is the one that counts as an
		// update.
		start.FirstLaunch("GAME_VERSION=1.0");
		string claim = "wait 2; get MenuController.thanksUpdate; click ThanksUpdate.RewardThanks; wait 3; prefs PlayerCoins";
		string update = start.Run(claim, "GAME_VERSION=1.1");
		Assert.Contains("MenuController.thanksUpdate = ThanksUpdate (active)", update);
		Assert.Contains("PlayerCoins = 500", update);
		// A second run as 1.1 keeps the popup closed and the coins at 500, so the reward is paid
		// once for that version.
		string again = start.Run("wait 2; get MenuController.thanksUpdate; prefs PlayerCoins", "GAME_VERSION=1.1");
		Assert.Contains("MenuController.thanksUpdate = ThanksUpdate (inactive)", again);
		Assert.Contains("PlayerCoins = 500", again);
	}

	[Fact]
	public void Play_leaves_the_menu_for_the_world_map()
	{
		Start start = new Start();
		// This `Start` has no `FirstLaunch`, so the script presses Accept itself before tapping
		// Play; the scene command then prints the scene number and its objects.
		string output = start.Run("wait 2; press Accept; wait 1; click UILoadingHandle.btnPlay; wait 4; scene");
		Assert.Contains("scene 12: ", output);
		Assert.Contains("WorldmapControll", output);
	}
}
