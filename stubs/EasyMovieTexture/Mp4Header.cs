// Reads what the video stand-ins need from an MP4 file's header: the movie's duration (moov/mvhd)
// and the first video track's size (moov/trak/tkhd). Other boxes are skipped.
using System;
using System.IO;

internal static class Mp4Header
{
	/// <summary>Milliseconds, 0 without an mvhd box.</summary>
	public static long DurationMs(string path)
	{
		byte[] box = Find(File.ReadAllBytes(path), 0, -1, "moov", "mvhd");
		if (box == null) return 0;
		bool v1 = box[0] == 1;
		long timescale = BE(box, v1 ? 20 : 12, 4);
		long duration = BE(box, v1 ? 24 : 16, v1 ? 8 : 4);
		return timescale == 0 ? 0 : duration * 1000 / timescale;
	}

	/// <summary>Width and height in pixels of the first track with a size; (0, 0) without one.</summary>
	public static void Size(string path, out int width, out int height)
	{
		width = height = 0;
		byte[] data = File.ReadAllBytes(path);
		byte[] moov = Find(data, 0, -1, "moov");
		if (moov == null) return;
		for (int at = 0; at + 8 <= moov.Length;)
		{
			long size = BE(moov, at, 4);
			if (size < 8) return;
			if (ReadType(moov, at) == "trak")
			{
				byte[] tkhd = Find(moov, at + 8, at + (int)size, "tkhd");
				if (tkhd != null)
				{
					int end = tkhd.Length;
					int w = (int)(BE(tkhd, end - 8, 4) >> 16), h = (int)(BE(tkhd, end - 4, 4) >> 16);
					if (w > 0 && h > 0) { width = w; height = h; return; }
				}
			}
			at += (int)size;
		}
	}

	// The payload (after size and type) of the box found by following the path of types.
	static byte[] Find(byte[] data, int start, int end, params string[] types)
	{
		if (end < 0) end = data.Length;
		for (int at = start; at + 8 <= end;)
		{
			long size = BE(data, at, 4);
			if (size < 8 || at + size > end) return null;
			if (ReadType(data, at) == types[0])
			{
				if (types.Length == 1)
				{
					var payload = new byte[size - 8];
					Array.Copy(data, at + 8, payload, 0, payload.Length);
					return payload;
				}
				string[] rest = new string[types.Length - 1];
				Array.Copy(types, 1, rest, 0, rest.Length);
				return Find(data, at + 8, at + (int)size, rest);
			}
			at += (int)size;
		}
		return null;
	}

	static string ReadType(byte[] data, int at) { return System.Text.Encoding.ASCII.GetString(data, at + 4, 4); }

	static long BE(byte[] data, int at, int count)
	{
		long v = 0;
		for (int i = 0; i < count; i++) v = (v << 8) | data[at + i];
		return v;
	}
}
