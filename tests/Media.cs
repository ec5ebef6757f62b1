// Test data: MP4 files holding just the header boxes that the video stand-ins read (mvhd for the
// duration, tkhd for the size), in folders the tests make and remove.
using System;
using System.IO;
using System.Linq;

namespace CinemaTests
{
	static class Media
	{
		static byte[] Box(string type, params byte[][] payload)
		{
			byte[] body = payload.SelectMany(b => b).ToArray();
			return U32(8 + body.Length).Concat(System.Text.Encoding.ASCII.GetBytes(type)).Concat(body).ToArray();
		}

		static byte[] U32(long v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		public static string Mp4(string path, int seconds, int width = 1280, int height = 720)
		{
			byte[] mvhd = Box("mvhd", new byte[4], U32(0), U32(0), U32(1000), U32(seconds * 1000L), new byte[80]);
			byte[] tkhd = Box("tkhd", new byte[4], U32(0), U32(0), U32(1), U32(0), U32(seconds * 1000L), new byte[8 + 8 + 36], U32((long)width << 16), U32((long)height << 16));
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllBytes(path, Box("ftyp", new byte[8]).Concat(Box("moov", mvhd, Box("trak", tkhd))).ToArray());
			return path;
		}
	}
}
