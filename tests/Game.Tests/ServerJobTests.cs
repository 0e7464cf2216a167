using Xunit;

// Jobs that talk to the game's servers, through the server stand-in on this machine.
public class ServerJobTests
{
	[Fact]
	public void A_gift_code_set_aside_for_this_device_pays_once()
	{
		Start start = new Start();
		string server = start.Server();
		try
		{
			string redeem = "click UILoadingHandle.btnPlay; wait 4; click WorldmapControll.PlayButton 1; wait 1; click UnlockController.btnPlay; wait 4; click TopBarMap.ShowSetting; wait 1; click SettingControler.btnGiftCode; wait 1; "
				+ "type UIGiftCodeHandle.inputField WELCOME500; click UIGiftCodeHandle.OnClickClaimButton; wait 3; prefs PlayerCoins; get UIGiftCodeHandle.imgX; click UIGiftCodeHandle.btnClaimReward; wait 1";
			start.FirstLaunch(server);
			string first = start.Run("wait 2; " + redeem, server);
			Assert.Contains("PlayerCoins = 500", first);
			Assert.Contains("UIGiftCodeHandle.imgX = imgX (inactive)", first);
			Assert.DoesNotContain("Exception", first);
			string second = start.Run("wait 2; " + redeem, server);
			Assert.Contains("PlayerCoins = 500", second);
			Assert.Contains("UIGiftCodeHandle.imgX = imgX (active)", second);
		}
		finally
		{
			// The server runs inside this test process, so it is stopped in finally even when an
			// assertion fails.
			GameServer.GameServerHost.Stop();
		}
	}
}
