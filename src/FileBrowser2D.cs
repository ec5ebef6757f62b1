using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public class FileBrowser2D : MonoBehaviour {

	public Camera MainCamera;
	private List<string> fileNames;
	private TextMesh slot1_text;
	private TextMesh slot2_text;
	private TextMesh slot3_text;
	private TextMesh slot4_text;
	private TextMesh slot5_text;
	private TextMesh slot6_text;
	private TextMesh slot7_text;
	private GameObject fileBrowser;
	private string hl_file;
	private int hl_item;
	private int total_items;
	private string selectedMovie = "none";
	private string selectedType = "none";
	// Path history
	private List<string> pathHistory = new List<string>();
	private string lastSelectedFolder;
	private int foundAt;
	// audio
	public AudioClip beep;
	public AudioClip select;
	private AudioSource as_beep;
	private AudioSource as_select;

	//Debug
	private string debugText;
	private string debugTextLog;

	// Use this for initialization
	void Start () 
	{
		//We must find the parent first
		fileBrowser = GameObject.Find("File Browser");
		// Audio
		GameObject beep_Object = GameObject.Find ("Beep Sound 2");
		as_beep = beep_Object.GetComponent<AudioSource>();
		as_beep.audio.clip = beep;
		as_beep.audio.loop = false;
		as_beep.audio.volume = 0.1f;
		
		GameObject select_Object = GameObject.Find ("Select Sound 2");
		as_select = select_Object.GetComponent<AudioSource>();
		as_select.audio.clip = select;
		as_select.audio.loop = false;
		as_select.audio.volume = 0.1f;
		//Text for higlighted items.
		GameObject slot1_Object = GameObject.Find ("slot1_txt");
		slot1_text = slot1_Object.GetComponent<TextMesh>();
		slot1_text.text = string.Empty;
		
		GameObject slot2_Object = GameObject.Find ("slot2_txt");
		slot2_text = slot2_Object.GetComponent<TextMesh>();
		slot2_text.text = string.Empty;
		
		GameObject slot3_Object = GameObject.Find ("slot3_txt");
		slot3_text = slot3_Object.GetComponent<TextMesh>();
		slot3_text.text = string.Empty;
		
		GameObject slot4_Object = GameObject.Find ("slot4_txt");
		slot4_text = slot4_Object.GetComponent<TextMesh>();
		slot4_text.text = string.Empty;
		
		GameObject slot5_Object = GameObject.Find ("slot5_txt");
		slot5_text = slot5_Object.GetComponent<TextMesh>();
		slot5_text.text = string.Empty;
		
		GameObject slot6_Object = GameObject.Find ("slot6_txt");
		slot6_text = slot6_Object.GetComponent<TextMesh>();
		slot6_text.text = string.Empty;
		
		GameObject slot7_Object = GameObject.Find ("slot7_txt");
		slot7_text = slot7_Object.GetComponent<TextMesh>();
		slot7_text.text = string.Empty;
		
		initRoot();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Device stuff
		#if UNITY_ANDROID
		// Check for single touch.
		if(Application.platform == RuntimePlatform.Android) 
		{
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					CheckTouch(Input.GetTouch(0).position, "began");
				}
			}
		}
		#endif
	}
	
	void CheckTouch(Vector3 pos, string phase)
	{
		Ray ray = MainCamera.ScreenPointToRay(pos);
		RaycastHit hit;
		
		if(Physics.Raycast(ray, out hit))
		{
			if (phase == "began")
			{
				if (hit.collider.name == "scroll_down_btn")
				{
					moveList("down");
					as_beep.audio.Play();
				}
				else if (hit.collider.name == "scroll_up_btn")
				{
					moveList("up");
					as_beep.audio.Play();
				}
				else if (hit.collider.name == "scroll_left_btn")
				{
					previousFolder();
					as_beep.audio.Play();
				}
				else if (hit.collider.name == "scroll_right_btn")
				{
					nextFolder();
					as_beep.audio.Play();
				}
			}
		}
	}

	void nextFolder()
	{
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		
		if (pathHistory[pathHistory.Count-1] != hl_file)
		{
			pathHistory.Add(hl_file);
		}
		
		updateListNext(hl_file);
	}
	
	void previousFolder()
	{
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		
		selectedMovie = "none";
		selectedType = "none";
		
		if (pathHistory.Count > 1)
		{
			lastSelectedFolder = pathHistory[pathHistory.Count-1];
			pathHistory.RemoveAt(pathHistory.Count-1);
		}
		
		if (pathHistory[pathHistory.Count-1] == "root")
		{
			initRoot();
		}
		else
		{
			updateListPrevious(pathHistory[pathHistory.Count-1]);
		}
	}

	void updateListPrevious(string path)
	{
		try 
		{
			fileNames = new List<string>( Directory.GetFileSystemEntries(path) );
			List<string> updatedFileNames = new List<string>();
			for (int i = 0; i < fileNames.Count; i++)
			{
				// Keep folders and movie files
				string extension = Path.GetExtension(fileNames[i]);
				if (extension == string.Empty || extension == null || extension == ".avi" || extension == ".AVI" || extension == ".mp4" || extension == ".MP4" || extension == ".wmv" || extension == ".WMV" || extension == ".mkv" || extension == ".MKV")
				{
					// Check for banned folders
					if (refinePath(Path.GetFileName(fileNames[i])) != "ASEC" && refinePath(Path.GetFileName(fileNames[i])) != "MEDIA_RW" && refinePath(Path.GetFileName(fileNames[i])) != "FLOORPLANCREATOR" && refinePath(Path.GetFileName(fileNames[i])) != "VIDEORECORD" && refinePath(Path.GetFileName(fileNames[i])) != "MUSIC" && refinePath(Path.GetFileName(fileNames[i])) != "PLAYLISTS" && refinePath(Path.GetFileName(fileNames[i])) != "S NOTE EXPORT" && refinePath(Path.GetFileName(fileNames[i])) != "MEDIA" && refinePath(Path.GetFileName(fileNames[i])) != "OBB" && refinePath(Path.GetFileName(fileNames[i])) != "SECURE" && refinePath(Path.GetFileName(fileNames[i])) != "SHELL" && refinePath(Path.GetFileName(fileNames[i])) != "PRIVATE" && refinePath(Path.GetFileName(fileNames[i])) != "EMULATED" && refinePath(Path.GetFileName(fileNames[i])) != "ENC_EMULATED" && refinePath(Path.GetFileName(fileNames[i])) != "ALARMS" && refinePath(Path.GetFileName(fileNames[i])) != "EXPAND" && refinePath(Path.GetFileName(fileNames[i])) != "KNOX" && refinePath(Path.GetFileName(fileNames[i])) != "RUNTIME" && refinePath(Path.GetFileName(fileNames[i])) != "USER" && refinePath(Path.GetFileName(fileNames[i])) != "SNAPSHOT" && refinePath(Path.GetFileName(fileNames[i])) != "SELF" && refinePath(Path.GetFileName(fileNames[i])) != "MYSCRIPTDOWNLOAD" && refinePath(Path.GetFileName(fileNames[i])) != "NOTIFICATIONS" && refinePath(Path.GetFileName(fileNames[i])) != "PLAYLIST" && refinePath(Path.GetFileName(fileNames[i])) != "PODCASTS" && refinePath(Path.GetFileName(fileNames[i])) != "RINGTONES" && refinePath(Path.GetFileName(fileNames[i])) != "SHEALTH3" && refinePath(Path.GetFileName(fileNames[i])) != "SNOTEDATA" && refinePath(Path.GetFileName(fileNames[i])) != "STUDIO" && refinePath(Path.GetFileName(fileNames[i])) != "WALLAIMAGES" && refinePath(Path.GetFileName(fileNames[i])) != "WALLAPHOTOS" && refinePath(Path.GetFileName(fileNames[i])) != "WHATSAPP" && refinePath(Path.GetFileName(fileNames[i])) != "DIVE" && refinePath(Path.GetFileName(fileNames[i])) != "YAHOO" && refinePath(Path.GetFileName(fileNames[i])) != "PICTURES")
					{
						updatedFileNames.Add(fileNames[i]);
					}
				}
			}
			fileNames = updatedFileNames;
			total_items = fileNames.Count;
			
			foundAt = 0;
			for (int i = 0; i < fileNames.Count; i++)
			{	
				if (i == 0)
				{
					slot4_text.text = refinePath(Path.GetFileName( fileNames[i] ));
					hl_file = Path.GetFullPath(fileNames[i]);
					hl_item = 1;
				}	
				if (i == 1)
				{
					slot5_text.text = refinePath(Path.GetFileName( fileNames[i] ));
				}
				if (i == 2)
				{
					slot6_text.text = refinePath(Path.GetFileName( fileNames[i] ));
				}
				if (i == 3)
				{
					slot7_text.text = refinePath(Path.GetFileName( fileNames[i] ));
				}
				if (fileNames[i] == lastSelectedFolder)
				{
					foundAt = i;
				}
			}
			for (int j = 0; j < foundAt; j++)
			{
				moveList("down");
			}
		}  
		catch (IOException) 
		{
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
		catch (UnauthorizedAccessException) 
		{
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
	}
	
	void updateListNext(string path)
	{
		try 
		{
			// Check if user clicked "select" or "next"
			if (selectedType == "none") // User clicked "next" so clear slot3_text and update.
			{
				fileNames = new List<string>( Directory.GetFileSystemEntries(path) );
				List<string> updatedFileNames = new List<string>();
				for (int i = 0; i < fileNames.Count; i++)
				{
					// Keep folders and movie files
					string extension = Path.GetExtension(fileNames[i]);
					if (extension == string.Empty || extension == null || extension == ".avi" || extension == ".AVI" || extension == ".mp4" || extension == ".MP4" || extension == ".wmv" || extension == ".WMV" || extension == ".mkv" || extension == ".MKV")
					{
						// Check for banned folders
						if (refinePath(Path.GetFileName(fileNames[i])) != "ASEC" && refinePath(Path.GetFileName(fileNames[i])) != "MEDIA_RW" && refinePath(Path.GetFileName(fileNames[i])) != "FLOORPLANCREATOR" && refinePath(Path.GetFileName(fileNames[i])) != "VIDEORECORD" && refinePath(Path.GetFileName(fileNames[i])) != "MUSIC" && refinePath(Path.GetFileName(fileNames[i])) != "PLAYLISTS" && refinePath(Path.GetFileName(fileNames[i])) != "S NOTE EXPORT" && refinePath(Path.GetFileName(fileNames[i])) != "MEDIA" && refinePath(Path.GetFileName(fileNames[i])) != "OBB" && refinePath(Path.GetFileName(fileNames[i])) != "SECURE" && refinePath(Path.GetFileName(fileNames[i])) != "SHELL" && refinePath(Path.GetFileName(fileNames[i])) != "PRIVATE" && refinePath(Path.GetFileName(fileNames[i])) != "EMULATED" && refinePath(Path.GetFileName(fileNames[i])) != "ENC_EMULATED" && refinePath(Path.GetFileName(fileNames[i])) != "ALARMS" && refinePath(Path.GetFileName(fileNames[i])) != "EXPAND" && refinePath(Path.GetFileName(fileNames[i])) != "KNOX" && refinePath(Path.GetFileName(fileNames[i])) != "RUNTIME" && refinePath(Path.GetFileName(fileNames[i])) != "USER" && refinePath(Path.GetFileName(fileNames[i])) != "SNAPSHOT" && refinePath(Path.GetFileName(fileNames[i])) != "SELF" && refinePath(Path.GetFileName(fileNames[i])) != "MYSCRIPTDOWNLOAD" && refinePath(Path.GetFileName(fileNames[i])) != "NOTIFICATIONS" && refinePath(Path.GetFileName(fileNames[i])) != "PLAYLIST" && refinePath(Path.GetFileName(fileNames[i])) != "PODCASTS" && refinePath(Path.GetFileName(fileNames[i])) != "RINGTONES" && refinePath(Path.GetFileName(fileNames[i])) != "SHEALTH3" && refinePath(Path.GetFileName(fileNames[i])) != "SNOTEDATA" && refinePath(Path.GetFileName(fileNames[i])) != "STUDIO" && refinePath(Path.GetFileName(fileNames[i])) != "WALLAIMAGES" && refinePath(Path.GetFileName(fileNames[i])) != "WALLAPHOTOS" && refinePath(Path.GetFileName(fileNames[i])) != "WHATSAPP" && refinePath(Path.GetFileName(fileNames[i])) != "DIVE" && refinePath(Path.GetFileName(fileNames[i])) != "YAHOO" && refinePath(Path.GetFileName(fileNames[i])) != "PICTURES")
						{
							updatedFileNames.Add(fileNames[i]);
						}
					}
				}
				fileNames = updatedFileNames;
				total_items = fileNames.Count;
				
				for (int i = 0; i < fileNames.Count; i++)
				{	
					if (i == 0)
					{
						if (selectedMovie != "none")
						{
							fileNames = new List<string>();
							fileNames.Add("2D MOVIE");
							fileNames.Add("3D MOVIE (SIDE BY SIDE)");
							fileNames.Add("3D MOVIE (OVER - UNDER)");
							total_items = fileNames.Count;
							
							for (int j = 0; j < fileNames.Count; j++)
							{	
								if (j == 0)
								{
									slot4_text.text = fileNames[j];
									hl_file = fileNames[j];
									hl_item = 1;
									selectedType = fileNames[j];
								}	
								if (j == 1)
								{
									slot5_text.text = fileNames[j];
								}
								if (j == 2)
								{
									slot6_text.text = fileNames[j];
								}
							}						
						}
						else if (selectedMovie == "none")
						{
							slot4_text.text = refinePath(Path.GetFileName( fileNames[i] ));
							hl_file = Path.GetFullPath(fileNames[i]);
							hl_item = 1;
						}
						string looking = Path.GetExtension(fileNames[i]);
						if (looking == ".avi" || looking == ".AVI" || looking == ".mp4" || looking == ".MP4" || looking == ".wmv" || looking == ".WMV" || looking == ".mkv" || looking == ".MKV")
						{
							selectedMovie = hl_file;
						}
					}	
					if (i == 1)
					{
						slot5_text.text = refinePath(Path.GetFileName( fileNames[i] ));
					}
					if (i == 2)
					{
						slot6_text.text = refinePath(Path.GetFileName( fileNames[i] ));
					}
					if (i == 3)
					{
						slot7_text.text = refinePath(Path.GetFileName( fileNames[i] ));
					}
				}
			}
			else
			{
				selectedType = hl_file;
				hl_item = 1;
				
				as_select.audio.Play();
				
				GameObject data_Object = GameObject.Find ("Data Container");
				DataContainer data = data_Object.GetComponent<DataContainer>();
				data.movieFile = selectedMovie;
				if (selectedType == "2D MOVIE")
				{
					selectedType = "2D";
				}
				else if (selectedType == "3D MOVIE (SIDE BY SIDE)")
				{
					selectedType = "3DSBS";
				}
				else if (selectedType == "3D MOVIE (OVER - UNDER)")
				{
					selectedType = "3DOU";
				}
				data.movieType = selectedType;
				debugText = selectedMovie + " : " + selectedType;
				debugTextLog = debugText + "\r\n" + debugTextLog;
				
				slot4_text.text = "ENJOY!";
				MainMenuController.Instance.initLoadMovie();
			}
		}  
		catch (IOException) 
		{
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
		catch (UnauthorizedAccessException) 
		{
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
	}
	
	void moveList(string moveDirection)
	{
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		
		if (total_items <= 0)
		{
			return;
		}
		
		if (moveDirection == "up")
		{
			hl_item--;
			
			if (hl_item <= 1)
			{
				hl_item = 1;
			}
		}
		else if (moveDirection == "down")
		{
			hl_item++;
			
			if (hl_item >= total_items)
			{
				hl_item = total_items;
			}
		}
		slot4_text.text = refinePath(Path.GetFileName( fileNames[hl_item-1] ));
		// Check for custom paths
		if (Path.GetFullPath(fileNames[hl_item-1]) == "/2D MOVIE")
		{
			hl_file = "2D MOVIE";
		}
		else if (Path.GetFullPath(fileNames[hl_item-1]) == "/3D MOVIE (SIDE BY SIDE)")
		{
			hl_file = "3D MOVIE (SIDE BY SIDE)";
		}
		else if (Path.GetFullPath(fileNames[hl_item-1]) == "/3D MOVIE (OVER - UNDER)")
		{
			hl_file = "3D MOVIE (OVER - UNDER)";
		}
		// File paths
		else
		{
			// Set default path
			hl_file = Path.GetFullPath(fileNames[hl_item-1]);
			string looking = Path.GetExtension(fileNames[hl_item-1]);
			if (looking == ".avi" || looking == ".AVI" || looking == ".mp4" || looking == ".MP4" || looking == ".wmv" || looking == ".WMV" || looking == ".mkv" || looking == ".MKV")
			{
				selectedMovie = hl_file;
			}
			else
			{
				selectedMovie = "none";
			}
		}
		int updateDown = hl_item-1;
		if (updateDown == 0)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = string.Empty;
			slot3_text.text = string.Empty;
		}
		else if (updateDown == 1)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = string.Empty;
			slot3_text.text = refinePath(Path.GetFileName( fileNames[hl_item-2] ));
		}
		else if (updateDown == 2)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = refinePath(Path.GetFileName( fileNames[hl_item-3] ));
			slot3_text.text = refinePath(Path.GetFileName( fileNames[hl_item-2] ));
		}
		else if (updateDown >= 3)
		{
			slot1_text.text = refinePath(Path.GetFileName( fileNames[hl_item-4] ));
			slot2_text.text = refinePath(Path.GetFileName( fileNames[hl_item-3] ));
			slot3_text.text = refinePath(Path.GetFileName( fileNames[hl_item-2] ));
		}
		
		int updateUp = total_items-hl_item;
		if (updateUp == 0)
		{
			slot5_text.text = string.Empty;
			slot6_text.text = string.Empty;
			slot7_text.text = string.Empty;
		}
		else if (updateUp == 1)
		{
			slot5_text.text = refinePath(Path.GetFileName( fileNames[hl_item] ));
			slot6_text.text = string.Empty;
			slot7_text.text = string.Empty;
		}
		else if (updateUp == 2)
		{
			slot5_text.text = refinePath(Path.GetFileName( fileNames[hl_item] ));
			slot6_text.text = refinePath(Path.GetFileName( fileNames[hl_item+1] ));
			slot7_text.text = string.Empty;
		}
		else if (updateUp >= 3)
		{
			slot5_text.text = refinePath(Path.GetFileName( fileNames[hl_item] ));
			slot6_text.text = refinePath(Path.GetFileName( fileNames[hl_item+1] ));
			slot7_text.text = refinePath(Path.GetFileName( fileNames[hl_item+2] ));
		}
	}
	void initRoot()
	{
		fileNames = new List<string>();
		fileNames = new List<string>( Directory.GetFileSystemEntries("/") );
		List<string> updatedFileNames = new List<string>();
		for (int i = 0; i < fileNames.Count; i++)
		{
			// extension
			string extension = Path.GetExtension(fileNames[i]);
			if (extension == string.Empty || extension == null || extension == ".avi" || extension == ".AVI" || extension == ".mp4" || extension == ".MP4" || extension == ".wmv" || extension == ".WMV" || extension == ".mkv" || extension == ".MKV")
			{
				// Check for banned folders
				if (refinePath(Path.GetFileName(fileNames[i])) != "ACCT" && refinePath(Path.GetFileName(fileNames[i])) != "CACHE" && refinePath(Path.GetFileName(fileNames[i])) != "CONFIG" && refinePath(Path.GetFileName(fileNames[i])) != "CPDUMP" && refinePath(Path.GetFileName(fileNames[i])) != "D" && refinePath(Path.GetFileName(fileNames[i])) != "DATA" && refinePath(Path.GetFileName(fileNames[i])) != "DEV" && refinePath(Path.GetFileName(fileNames[i])) != "EFS" && refinePath(Path.GetFileName(fileNames[i])) != "ETC" && refinePath(Path.GetFileName(fileNames[i])) != "FILE_CONTEXTS" && refinePath(Path.GetFileName(fileNames[i])) != "FIRMWARE" && refinePath(Path.GetFileName(fileNames[i])) != "FIRMWARE-MODEM" && refinePath(Path.GetFileName(fileNames[i])) != "INIT" && refinePath(Path.GetFileName(fileNames[i])) != "KNOX_DATA" && refinePath(Path.GetFileName(fileNames[i])) != "PERSDATA" && refinePath(Path.GetFileName(fileNames[i])) != "PERSIST" && refinePath(Path.GetFileName(fileNames[i])) != "PRELOAD" && refinePath(Path.GetFileName(fileNames[i])) != "PROC" && refinePath(Path.GetFileName(fileNames[i])) != "PROPERTY_CONTEXTS" && refinePath(Path.GetFileName(fileNames[i])) != "ROOT" && refinePath(Path.GetFileName(fileNames[i])) != "SBIN" && refinePath(Path.GetFileName(fileNames[i])) != "SEAPP_CONTEXTS" && refinePath(Path.GetFileName(fileNames[i])) != "SEPOLICY" && refinePath(Path.GetFileName(fileNames[i])) != "SEPOLICY_VERSION" && refinePath(Path.GetFileName(fileNames[i])) != "SERVICE_CONTEXTS" && refinePath(Path.GetFileName(fileNames[i])) != "SYS" && refinePath(Path.GetFileName(fileNames[i])) != "SYSTEM" && refinePath(Path.GetFileName(fileNames[i])) != "TOMBSTONES" && refinePath(Path.GetFileName(fileNames[i])) != "OEM" && refinePath(Path.GetFileName(fileNames[i])) != "VENDOR")
				{
					updatedFileNames.Add(fileNames[i]);
				}
			}
		}
		fileNames = updatedFileNames;
		total_items = fileNames.Count;
		
		// initalize stuff
		pathHistory = new List<string>();
		pathHistory.Add("root");
		
		for (int i = 0; i < fileNames.Count; i++)
		{
			debugText = "File: " + refinePath(Path.GetFileName( fileNames[i] ));
			debugTextLog = debugText + "\r\n" + debugTextLog;
			
			if (i == 0)
			{
				slot4_text.text = refinePath(Path.GetFileName( fileNames[i] ));
				hl_file = Path.GetFullPath(fileNames[i]);
				hl_item = 1;
			}	
			if (i == 1)
			{
				slot5_text.text = refinePath(Path.GetFileName( fileNames[i] ));
			}
			if (i == 2)
			{
				slot6_text.text = refinePath(Path.GetFileName( fileNames[i] ));
			}
			if (i == 3)
			{
				slot7_text.text = refinePath(Path.GetFileName( fileNames[i] ));
			}
		}
	}

	public string refinePath(string path)
	{
		string tempPath = string.Empty;
		if (path.Length >= 40)
		{
			tempPath = path.Substring(0,40).ToUpper();
		}
		else
		{
			tempPath = path.ToUpper ();
		}
		return tempPath;
	}
	
	private void OnGUI() {
	}
}
