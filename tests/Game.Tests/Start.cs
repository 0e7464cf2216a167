// Runs the start (the host program) with a command script in a fresh process, as a player would.
using System;
using System.Diagnostics;
using System.IO;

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
