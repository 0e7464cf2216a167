using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

// Jobs that talk to the game's servers, through the server stand-in on this machine.
public class ServerJobTests
{
	[Fact]
	public void A_gift_code_set_aside_for_this_device_pays_once()
	{
		Start start = new Start();
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer.GameServerHost.Start(port, Path.Combine(start.dataDir, "server.json"), Path.Combine(System.AppContext.BaseDirectory, "giftcodes.json"));
		try
		{
			string server = "GAME_SERVER_URL=http://127.0.0.1:" + port;
			string redeem = "click UILoadingHandle.btnPlay; wait 4; click UnlockController.btnPlay; wait 4; click UIMapHandle.OnShowGiftCode; wait 1; "
				+ "type UIGiftCodeHandle.inputField WELCOME500; click UIGiftCodeHandle.OnClickClaimButton; wait 3; prefs PlayerCoins; get UIGiftCodeHandle.imgX";
			start.FirstLaunch(server);
			string first = start.Run("wait 2; " + redeem, server);
			Assert.Contains("PlayerCoins = 500", first);
			Assert.Contains("UIGiftCodeHandle.imgX = imgX (inactive)", first);
			string second = start.Run("wait 2; " + redeem, server);
			Assert.Contains("PlayerCoins = 500", second);
			Assert.Contains("UIGiftCodeHandle.imgX = imgX (active)", second);
		}
		finally
		{
			GameServer.GameServerHost.Stop();
		}
	}
}
