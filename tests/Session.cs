// Test helper: a fresh player (engine, cloud and the scripts' static state reset), fed commands
// in-process; its printed lines are collected. Tests run one at a time, as the engine is static.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CinemaPlayer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CinemaTests
{
	sealed class Session : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		public readonly Player Player;
		public readonly string Data;
		int read;

		public Session(string build, string level = null)
		{
			Data = Temp();
			Player = new Player(build, level, output, Data);
		}

		public static string Temp()
		{
			string dir = Path.Combine(Path.GetTempPath(), "ct-" + Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>Runs the commands and returns the lines printed since the last call.</summary>
		public List<string> Run(params string[] commands)
		{
			foreach (string c in commands) Player.Command(c);
			string[] lines = output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
			List<string> fresh = lines.Skip(read).ToList();
			read = lines.Length;
			return fresh;
		}

		public string Show(string name) { return Player.Show(name); }

		public T Get<T>(string name) where T : class { return Player.Named(name).GetComponent<T>(); }

		public void Dispose()
		{
			try { Directory.Delete(Data, true); } catch (IOException) { }
			// The scripts name their settings file persistentDataPath + "\config.txt": on Linux, a file beside the folder.
			File.Delete(Data + "\\config.txt");
		}
	}
}
