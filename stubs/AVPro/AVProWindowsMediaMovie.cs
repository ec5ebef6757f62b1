// Stand-in for AVPro Windows Media's movie component (AVProWindowsMediaMovie): its inspector fields
// and the movie instance; a movie that loads is printed.
using System.IO;
using UnityEngine;

public class AVProWindowsMediaMovie : MonoBehaviour
{
	public string _folder = string.Empty;
	public string _filename = string.Empty;
	public bool _loadOnStart = true;
	public bool _playOnStart = true;
	public bool _loop;
	public float _volume = 1f;

	public AVProWindowsMedia MovieInstance;

	void Start()
	{
		if (_loadOnStart) LoadMovie(_playOnStart);
	}

	public bool LoadMovie(bool autoPlay)
	{
		var movie = new AVProWindowsMedia();
		string path = Path.Combine(_folder, _filename);
		if (!movie.Load(path)) { Debug.LogError("AVProWindowsMedia: failed to load " + path); return false; }
		MovieInstance = movie;
		Debug.Log("AVProWindowsMedia: opened " + path + " " + movie.Width + "x" + movie.Height);
		return true;
	}
}
