// Stand-in for AVPro Windows Media's movie instance (AVProWindowsMedia): plain, no decoding; the
// size comes from the file's MP4 header (moov/trak/tkhd).
public class AVProWindowsMedia
{
	public string Filename;
	public int Width;
	public int Height;
	public float AspectRatio { get { return Height == 0 ? 1f : (float)Width / Height; } }

	public bool Load(string path)
	{
		if (!System.IO.File.Exists(path)) return false;
		Filename = path;
		Mp4Header.Size(path, out Width, out Height);
		return true;
	}
}
