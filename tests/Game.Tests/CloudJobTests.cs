using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

// The cloud save, Facebook, the newsletter and the refused gift codes, with the server stand-in.
public class CloudJobTests
{
	const string ToWorldMap = "wait 2; press Accept; wait 1; click UILoadingHandle.btnPlay; wait 4; ";

	// What the server stand-in holds.
	static JObject Cloud(Start start)
	{
		return JObject.Parse(File.ReadAllText(Path.Combine(start.dataDir, "server.json")));
	}

	// Device test-device logs in, thanks for the update pay 500 coins, and the next sync takes them to the cloud.
	static void CoinsInTheCloud(Start start, string server)
	{
		start.FirstLaunch(server, "GAME_VERSION=1.0");
		start.Run("wait 2; click ThanksUpdate.RewardThanks; wait 5", server, "GAME_VERSION=1.1");
	}

	// Another device that logged in to the same account (user 1) before.
	static Start OtherDevice()
	{
		Start other = new Start();
		other.Save("SYNC_USER_ID", 1);
		other.Save("SYNC_LOGIN_TYPE", 0);
		return other;
	}

	// A save of earlier sessions: 640 coins and 25 gems, both in its key list.
	static Start Saved(Start device)
	{
		device.Save("PlayerCoins", 640);
		device.Save("PlayerGems1", 25);
		device.Save("LIST_KEY_IN_GAME", "{\"PlayerCoins\":0,\"PlayerGems1\":0}");
		return device;
	}

	[Fact]
	public void A_coin_change_reaches_the_cloud_and_another_device_of_the_account_gets_the_choice()
	{
		Start start = new Start();
		string server = start.Server();
		try
		{
			CoinsInTheCloud(start, server);
			Assert.Equal(500, (int)Cloud(start)["users"][0]["data"]["PlayerCoins"]);
			string other = OtherDevice().Run("wait 3; scene; get UserProgressInfo.lbCoin", server, "GAME_DEVICE_ID=other-phone");
			Assert.Contains("scene 11: ", other);
			Assert.Contains("UserProgressInfo.lbCoin = 500", other);
			// A new device's first login uploads all that its earlier sessions saved.
			Saved(new Start()).Run("wait 3", server, "GAME_DEVICE_ID=saved-phone");
			Assert.Equal(640, (int)Cloud(start)["users"][1]["data"]["PlayerCoins"]);
			Assert.Equal(25, (int)Cloud(start)["users"][1]["data"]["PlayerGems1"]);
			// A cloud login whose session the server no longer knows logs in again, and its data still reaches the cloud.
			Start stale = new Start();
			stale.Save("SYNC_LOGIN_TYPE", 1);
			stale.Save("SYNC_USERNAME", "cloudy");
			stale.Save("SYNC_USER_ID", 999);
			Assert.Contains("SYNC_USER_ID = 3", stale.Run(ToWorldMap + "wait 6; click TopBarMap.ShowSetting; click SettingControler.SettingSound; wait 6; prefs SYNC_USER_ID", server));
			Assert.Equal(0, (int)Cloud(start)["users"][2]["data"]["PlayerCoins"]);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}

	[Fact]
	public void Choosing_cloud_progress_replaces_the_local_keys_and_local_sends_them_up_and_both_go_to_the_menu()
	{
		Start start = new Start();
		string server = start.Server();
		try
		{
			CoinsInTheCloud(start, server);
			string other = OtherDevice().Run("wait 3; click UserProgressInfo.clickChoiceProgress; wait 3; scene; prefs PlayerCoins; prefs IS_NEED_CHOICE_SYNC", server, "GAME_DEVICE_ID=other-phone");
			Assert.Contains("scene 1: ", other);
			Assert.Contains("PlayerCoins = 500", other);
			Assert.Contains("IS_NEED_CHOICE_SYNC = (none)", other);
			// The adopted progress went up again under this device's own id.
			JToken user = Cloud(start)["users"][0];
			Assert.Equal("other-phone", (string)user["device_id"]);
			Assert.Equal(500, (int)user["data"]["PlayerCoins"]);
			// A third device keeps its own progress and sends it up.
			Start third = Saved(OtherDevice());
			string local = third.Run("wait 3; click SceneSyncDataController.local.UserProgressInfo.clickChoiceProgress; wait 3; scene; prefs PlayerCoins", server, "GAME_DEVICE_ID=third-phone");
			Assert.Contains("scene 1: ", local);
			Assert.Contains("PlayerCoins = 640", local);
			// The cloud now holds this device's progress in place of the other's.
			user = Cloud(start)["users"][0];
			Assert.Equal("third-phone", (string)user["device_id"]);
			Assert.Equal(640, (int)user["data"]["PlayerCoins"]);
			Assert.Equal(25, (int)user["data"]["PlayerGems1"]);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}

	[Fact]
	public void Facebook_login_pushes_a_device_ahead_and_flags_a_server_ahead()
	{
		Start poor = new Start();
		string server = poor.Server();
		string login = "wait 2; click UILoadingHandle.btnPlay; wait 4; click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 4; click UserInfoUIController.OnClickBtnLogin; wait 2; "
			+ "get UserInfoUIController.txtUsername; prefs NEED_CHOICE_DATA_SYNC";
		try
		{
			Start rich = new Start();
			foreach (Start device in new[] { poor, rich })
			{
				device.Save("FirstInteraction", 1);
				device.Save("ThanksVersion", "1.0");
			}
			rich.Save("PlayerCoins", 900);
			string first = poor.Run(login, server, "FACEBOOK_USER_ID=1001");
			Assert.Contains("UserInfoUIController.txtUsername = Facebook user 1001", first);
			Assert.True(File.Exists(Path.Combine(poor.dataDir, "Avatar.png")));
			string ahead = rich.Run(login, server, "FACEBOOK_USER_ID=1001", "GAME_DEVICE_ID=rich-phone");
			Assert.Contains("NEED_CHOICE_DATA_SYNC = 0", ahead);
			Assert.Equal(900, (int)Cloud(poor)["legacy_users"][0]["coin"]);
			string behind = poor.Run(login, server, "FACEBOOK_USER_ID=1001");
			Assert.Contains("NEED_CHOICE_DATA_SYNC = 1", behind);
			Assert.Equal(900, (int)Cloud(poor)["legacy_users"][0]["coin"]);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}

	[Fact]
	public void Liking_the_page_pays_3_gems_once()
	{
		string like = "click SettingControler.LogoutFB; pause true; pause false; wait 1; ";
		string output = new Start().Run(ToWorldMap + "click TopBarMap.ShowSetting; wait 1; " + like + like + "prefs PlayerGems1; prefs isLikeFB");
		Assert.Single(Regex.Matches(output, "OpenURL: https://www.facebook.com/ExampleStudioPage"));
		Assert.Contains("PlayerGems1 = 3", output);
		Assert.Contains("isLikeFB = 1", output);
	}

	[Fact]
	public void The_newsletter_checks_the_email_pays_5_gems_and_saves_the_subscriber()
	{
		Start start = new Start();
		string server = start.Server();
		try
		{
			string output = start.Run(ToWorldMap + "click WorldmapControll.PlayButton 0; wait 1; type UIComingSoonHandle.inputField player@mail; click UIComingSoonHandle.btnSubcribe; "
				+ "type UIComingSoonHandle.inputField player@example.com; click UIComingSoonHandle.btnSubcribe; wait 4; click UIComingSoonHandle.btnClaim; wait 1; prefs PlayerGems1", server);
			Assert.Contains("UIComingSoonHandle.btnSubcribe cannot be tapped", output);
			Assert.Contains("PlayerGems1 = 5", output);
			Assert.Equal("1", (string)Cloud(start)["player_data"]["player@example.com"]["Level"]);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}

	[Fact]
	public void Gift_codes_of_the_wrong_length_or_of_another_device_pay_nothing()
	{
		Start start = new Start();
		string server = start.Server();
		try
		{
			string output = start.Run(ToWorldMap + "click TopBarMap.ShowSetting; wait 1; click SettingControler.btnGiftCode; wait 1; type UIGiftCodeHandle.inputField WELCOME; click UIGiftCodeHandle.OnClickClaimButton; get UIGiftCodeHandle.imgX; "
				+ "type UIGiftCodeHandle.inputField FRIEND1000; click UIGiftCodeHandle.OnClickClaimButton; wait 3; prefs PlayerCoins; get UIGiftCodeHandle.imgBGLoading", server);
			Assert.Contains("UIGiftCodeHandle.imgX = imgX (active)", output);
			Assert.Contains("PlayerCoins = 0", output);
			Assert.Contains("UIGiftCodeHandle.imgBGLoading = imgBGLoading (inactive)", output);
			Assert.False(Cloud(start)["gift_code_states"].Any());
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}
}
