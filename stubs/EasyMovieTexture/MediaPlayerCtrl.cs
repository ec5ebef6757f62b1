// Stand-in for Easy Movie Texture's video player (MediaPlayerCtrl): plain, no decoding. A loaded
// file's duration comes from its MP4 header; the position advances with game time while playing.
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

	public string m_strFileName = string.Empty;
	MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
	float positionMs;
	int durationMs;
	public float volume = 1f;
	public string loadedPath;

	/// <summary>A leading file:// is a path; a missing file gives ERROR, else READY.</summary>
	public void Load(string strFileName)
	{
		string path = strFileName.StartsWith("file://") ? strFileName.Substring(7) : strFileName;
		loadedPath = path;
		positionMs = 0;
		durationMs = 0;
		if (!File.Exists(path)) { state = MEDIAPLAYER_STATE.ERROR; return; }
		durationMs = (int)Mp4Header.DurationMs(path);
		state = MEDIAPLAYER_STATE.READY;
	}

	public void Play() { if (state != MEDIAPLAYER_STATE.ERROR) state = MEDIAPLAYER_STATE.PLAYING; }
	public void Pause() { if (state == MEDIAPLAYER_STATE.PLAYING) state = MEDIAPLAYER_STATE.PAUSED; }
	public void Stop()
	{
		if (state == MEDIAPLAYER_STATE.NOT_READY || state == MEDIAPLAYER_STATE.ERROR) return;
		state = MEDIAPLAYER_STATE.STOPPED;
		positionMs = 0;
	}
	public void UnLoad()
	{
		state = MEDIAPLAYER_STATE.NOT_READY;
		positionMs = 0;
		durationMs = 0;
		loadedPath = null;
	}

	/// <summary>Kept within 0..duration.</summary>
	public void SeekTo(int iSeek) { positionMs = Mathf.Clamp(iSeek, 0, durationMs); }
	public int GetSeekPosition() { return (int)positionMs; }
	public int GetDuration() { return durationMs; }
	public MEDIAPLAYER_STATE GetCurrentState() { return state; }
	public void SetVolume(float fVolume) { volume = fVolume; }

	void Update()
	{
		if (state != MEDIAPLAYER_STATE.PLAYING) return;
		positionMs += Time.deltaTime * 1000f;
		if (durationMs > 0 && positionMs >= durationMs)
		{
			positionMs = durationMs;
			state = MEDIAPLAYER_STATE.END;
		}
	}
}
