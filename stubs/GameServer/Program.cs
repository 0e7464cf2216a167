// Stand-in of the game's servers: the console start of GameServerHost.
// Settings: GAME_SERVER_PORT (5080), GAME_SERVER_DATA (server-data.json), GIFT_CODES_FILE
// (giftcodes.json beside the program), GAME_SERVER_PASSPHRASE.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PORT"), out port))
            {
                port = 5080;
            }
            string dataFile = Environment.GetEnvironmentVariable("GAME_SERVER_DATA");
            if (string.IsNullOrEmpty(dataFile))
            {
                dataFile = "server-data.json";
            }
            string giftCodesFile = Environment.GetEnvironmentVariable("GIFT_CODES_FILE");
            if (string.IsNullOrEmpty(giftCodesFile))
            {
                giftCodesFile = Path.Combine(AppContext.BaseDirectory, "giftcodes.json");
            }

            GameServerHost.Start(port, dataFile, giftCodesFile);
            Console.WriteLine("GameServer listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
