// Starts a build: `dotnet run --project player -- android|pc [LEVEL]`, then reads commands, one a
// line, from standard input until it ends or the app quits.
using System;
using System.IO;

namespace CinemaPlayer
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1 || (args[0] != "android" && args[0] != "pc"))
			{
				Console.Error.WriteLine("usage: player android|pc [LEVEL]");
				return 2;
			}
			string data = Environment.GetEnvironmentVariable("CINEMA_DATA")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CinemaPlayer");
			Directory.CreateDirectory(data);
			var player = new Player(args[0], args.Length > 1 ? args[1] : null, Console.Out, data);
			string line;
			while (!player.Quit && (line = Console.ReadLine()) != null) player.Command(line);
			return 0;
		}
	}
}
