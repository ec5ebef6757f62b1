/*
 * Reads the SRT file that sits beside the current movie (same path, .srt extension) into a list of
 * cues. Every frame it shows the text of the cue that spans the player's seek position on two
 * TextMeshes, a main one and a shadow, placed 1.55 units above the SubtitlePosition object.
 * ShowSubtitles must run after Start has found the meshes, and only once the player has left its
 * NOT_READY and ERROR states. On success it sets subtitleFound, which gates Update. KillSubtitles
 * empties the cues and hides the object by scaling it to zero; the next ShowSubtitles restores the
 * scale.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class SubtitleController : MonoBehaviour {
	public MediaPlayerCtrl MediaPlayer;
	private GameObject subtitlePosition;
	private bool movieReady = false;
	private string loadedData = null;
	private TextMesh subtitleText_text;
	private TextMesh subtitleTextShd_text;
	private Vector3 originalScale;
	/// <summary>
	/// Each inner list is one cue: [0] the line before the times (normally the cue number), [1]
	/// start and [2] end in milliseconds as strings, then one entry per text line.
	/// </summary>
	private List<List<string>> subtitleData = new List<List<string>>();
	private bool subtitleFound = true;
	private float rawMovieTime;
	private float positionSeconds;
	
	private bool showSubtitles = true;
	private FileInfo file;
	
	private IEnumerator GetMovieRoutine;
	
	/// <summary>
	/// Newest-first trace: each message goes into debugText and is prepended to debugTextLog.
	/// </summary>
	string debugText = "";
	string debugTextLog = "";
	
	void Start(){
		// Fixed scale that ShowSubtitles restores after KillSubtitles shrinks the object to zero.
		originalScale = new Vector3(1.831481f,1f,1.030208f);
		GameObject subtitleText;
		subtitleText = GameObject.Find("SubtitleText");
		subtitleText_text = subtitleText.GetComponent<TextMesh>();
		subtitleText_text.text = string.Empty;
		
		GameObject subtitleTextShd;
		subtitleTextShd = GameObject.Find("SubtitleTextShd");
		subtitleTextShd_text = subtitleTextShd.GetComponent<TextMesh>();
		subtitleTextShd_text.text = string.Empty;
	}
	
	public void ShowSubtitles () {	
		this.transform.localScale = originalScale;
		subtitleText_text.text = string.Empty;
		subtitleTextShd_text.text = string.Empty;
		
		GameObject dataLoader;
		dataLoader = GameObject.Find("Data Loader");
		DataLoader extLoader = dataLoader.GetComponent<DataLoader>();
		string curMovie = extLoader.movieFile;
		debugText = ("Subtitle: Movie "+curMovie);
		debugTextLog = debugText +"\r\n" + debugTextLog;	
		string subtitleFile = Path.ChangeExtension(curMovie, ".srt");
		debugText = ("Subtitle: File "+subtitleFile);
		debugTextLog = debugText +"\r\n" + debugTextLog;	
		// In either of these states the call does nothing, so the previous cues and subtitleFound
		// stay as they were.
		if (MediaPlayer.GetCurrentState().ToString() != ("NOT_READY") && MediaPlayer.GetCurrentState().ToString() != ("ERROR")){
			try{
				file = new FileInfo(subtitleFile);
				if (file.Exists){
					debugText = "File exists!";
					debugTextLog = debugText +"\r\n" + debugTextLog;
					
					try{
						subtitleData = new List<List<string>>();
						string subtitleLine;
						List< string > tempData = new List<string>();
						// Reads with the platform's default encoding, and logs the code page in
						// use.
						StreamReader theReader = new StreamReader(subtitleFile, System.Text.Encoding.Default);
						debugText = "Encoding: "+theReader.CurrentEncoding.CodePage;
						debugTextLog = debugText +"\r\n" + debugTextLog;
						using (theReader){
							do{
								subtitleLine = theReader.ReadLine();
								
								if (subtitleLine != null){
									if (subtitleLine != string.Empty){
										string subTrimmed = subtitleLine.Trim();
										// Assumes the fixed layout HH:MM:SS,mmm --> HH:MM:SS,mmm,
										// where the start is chars 0–11 and the end begins at char
										// 17, after the five-character " --> ".
										if (subTrimmed.Contains("-->")){//Set start and end times
											tempData.Add(convertTime(subTrimmed.Substring(0, 12)));
											tempData.Add(convertTime(subTrimmed.Substring(17, 12)));
										}
										else { // Add subtitle text
											// The first non-empty line of a block, usually the cue
											// number, also lands here and becomes index 0.
											tempData.Add(subTrimmed);
										}						
									}
									else {//Add empty sub(create new subtitle)
										// A blank line closes the current cue; further blank
										// lines add no empty one.
										if (tempData.Count > 0) subtitleData.Add(tempData);
										tempData = new List< string >{};
									}
								}
							}
							while (subtitleLine != null);
							// The last cue needs no blank line after it.
							if (tempData.Count > 0) subtitleData.Add(tempData);
							
							theReader.Close();	
							
							subtitleFound = true;
						}
					}
					catch (System.Exception errorSub) {
						subtitleFound = false;
						ShowSubtitleError();
						debugText = "Error: "+errorSub.Message;
						debugTextLog = debugText +"\r\n" + debugTextLog;
					}
				}
				else if(file.Exists == false){
					subtitleFound = false;
					ShowSubtitleError();
					debugText = "File not exist";
					debugTextLog = debugText +"\r\n" + debugTextLog;
				}
			}
			catch (System.Exception errorSubFile) {
				subtitleFound = false;
				ShowSubtitleError();
				debugText = "Error: "+errorSubFile;
				debugTextLog = debugText +"\r\n" + debugTextLog;
			}
		}
	}
	/// <summary>
	/// Shows the missing-file message on both meshes; the read and parse failures also come here,
	/// so they show the same text.
	/// </summary>
	void ShowSubtitleError(){
		subtitleText_text.font.characterInfo = ( null);
		subtitleTextShd_text.font.characterInfo = (null);		
		subtitleText_text.text = string.Empty;
		subtitleTextShd_text.text = string.Empty;	
		subtitleText_text.text = "No subtitle SRT file found!";
		subtitleTextShd_text.text = "No subtitle SRT file found!";
		//Move to projector
		subtitlePosition = GameObject.Find("SubtitlePosition");
		// Places the message at the same spot that Update uses for cues.
		this.transform.position = new Vector3(subtitlePosition.transform.position.x,subtitlePosition.transform.position.y+1.55f,subtitlePosition.transform.position.z);
	}
	/// <summary>
	/// Clearing subtitleFound also stops Update from touching the text or position until
	/// ShowSubtitles succeeds again.
	/// </summary>
	public void KillSubtitles(){
		subtitleData = null;
		subtitleData = new List<List<string>>();
		subtitleFound = false;
		this.transform.localScale = new Vector3(0,0,0);
		debugText = ("Subtitles killed");
		debugTextLog = debugText +"\r\n" + debugTextLog;	

	}
	/// <summary>
	/// Turns "HH:MM:SS,mmm" into total milliseconds as a string. For example, "00:01:02,500" gives
	/// 62000 for the clock part plus 500, so "62500". The milliseconds are read from chars 9–11, so
	/// the separator at char 8 may be a comma or a dot.
	/// </summary>
	string convertTime(string rawTimeData){	
		string clockTime = rawTimeData.Substring(0,8);
		double clockMilliseconds = System.TimeSpan.Parse(clockTime).TotalMilliseconds;
		int totalMilliseconds = (int.Parse(clockMilliseconds.ToString())+int.Parse(rawTimeData.Substring(9,3)));
		return totalMilliseconds.ToString();
	}
	
	void Update () {
		subtitleText_text.font.characterInfo = (null);
		subtitleTextShd_text.font.characterInfo = (null);
		
		if (subtitleFound){
			if (MediaPlayer.GetCurrentState().ToString() != ("NOT_READY") && MediaPlayer.GetCurrentState().ToString() != ("ERROR")){
				// Kept in rawMovieTime, so the last known position is reused while the player is
				// not ready.
				positionSeconds = MediaPlayer.GetSeekPosition();

				rawMovieTime = positionSeconds;
			}
			// Truncated here, then compared with the millisecond cue times.
			int movieT = (int)rawMovieTime;//Convert to int
					
			for (int i = 0; i < subtitleData.Count; i++){
				// Both bounds are exclusive, so no cue shows at exactly its start or end time.
				// Cues are tested in file order and the first match wins, and each cue needs at
				// least three entries.
				if (movieT > int.Parse(subtitleData[i][1]) && movieT < int.Parse(subtitleData[i][2])){
					subtitleText_text.text = string.Empty;
					subtitleTextShd_text.text = string.Empty;	
					// Text starts at index 3, past the number line and the two times.
					for (int x = 3; x < subtitleData[i].Count; x++){
						subtitleText_text.text = subtitleText_text.text+subtitleData[i][x]+"\n";
						subtitleTextShd_text.text = subtitleTextShd_text.text+subtitleData[i][x]+"\n";
					}
					break;
				}
				else{
					// The text is cleared for each cue that misses, so it ends empty when none
					// matches; with no cues the loop never runs and the old text stays.
					subtitleText_text.text = string.Empty;
					subtitleTextShd_text.text = string.Empty;	

				}
			}
			//Move to projector
			subtitlePosition = GameObject.Find("SubtitlePosition");
			// Looked up by name every frame, so the subtitles follow that object if it moves.
			this.transform.position = new Vector3(subtitlePosition.transform.position.x,subtitlePosition.transform.position.y+1.55f,subtitlePosition.transform.position.z);
		}
	}
	void OnGUI()
	{
	}
}
