// Runs the start (the host program) with a command script in a fresh process, as a player would.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

public class Start
{
	public readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

	public string Run(string script, params string[] settings)
	{
		Directory.CreateDirectory(dataDir);
		string file = Path.Combine(dataDir, "commands.txt");
		File.WriteAllText(file, script.Replace("; ", "\n") + "\nquit\n");
		ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\" \"" + file + "\"");
		info.RedirectStandardOutput = true;
		info.Environment["GAME_DATA_DIR"] = dataDir;
		foreach (string setting in settings)
		{
			string[] pair = setting.Split(new[] { '=' }, 2);
			info.Environment[pair[0]] = pair[1];
		}
		using (Process process = Process.Start(info))
		{
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	// Writes a saved key before the next run, as an earlier session of the game would have (an int, float or string).
	public void Save(string key, object value)
	{
		Directory.CreateDirectory(dataDir);
		string file = Path.Combine(dataDir, "playerprefs.json");
		JObject save = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
		save[key] = new JObject { { "type", value is int ? "int" : value is float ? "float" : "string" }, { "value", JToken.FromObject(value) } };
		File.WriteAllText(file, save.ToString());
	}

	// Starts the server stand-in on a free port of this machine; the setting that points the game at it.
	// The caller stops it (GameServer.GameServerHost.Stop) when done.
	public string Server()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer.GameServerHost.Start(port, Path.Combine(dataDir, "server.json"), Path.Combine(AppContext.BaseDirectory, "giftcodes.json"));
		return "GAME_SERVER_URL=http://127.0.0.1:" + port;
	}

	// A first launch that accepts the terms of use.
	public string FirstLaunch(params string[] settings)
	{
		return Run("wait 2; press Accept; wait 1", settings);
	}

	public string RemoteConfig(string json)
	{
		string file = Path.Combine(dataDir, "remote.json");
		Directory.CreateDirectory(dataDir);
		File.WriteAllText(file, json);
		return "REMOTE_CONFIG_FILE=" + file;
	}
}
