// The start: `dotnet run --project host [commands-file]` loads scene 0, then runs the typed commands
// (from the file, or from standard input), one a line; see README.md.
using System;
using System.IO;

public static class Program
{
	public static int Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		GameHost.Start();
		string line;
		while ((line = input.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!GameHost.Run(line))
			{
				break;
			}
		}
		return 0;
	}
}
