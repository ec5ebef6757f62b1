// Stands in for Unity 4's Mono class library where it differs from .NET: there,
// Directory.GetFileSystemEntries of a file's path returns that path (the file browsers rely on it
// to step from a movie to its type choices); .NET throws. Compiled into src/Game.csproj, where it
// takes the place of System.IO.Directory; everything else is handed on to .NET.
namespace System.IO
{
	internal static class Directory
	{
		public static string[] GetFileSystemEntries(string path)
		{
			if (File.Exists(path)) return new[] { path };
			return List(path, new DirectoryInfo(path).GetFileSystemInfos());
		}

		public static bool Exists(string path) { return new DirectoryInfo(path).Exists; }

		public static string[] GetFiles(string path) { return List(path, new DirectoryInfo(path).GetFiles()); }

		static string[] List(string path, FileSystemInfo[] entries)
		{
			var paths = new string[entries.Length];
			for (int i = 0; i < entries.Length; i++) paths[i] = Path.Combine(path, entries[i].Name);
			return paths;
		}
	}
}
