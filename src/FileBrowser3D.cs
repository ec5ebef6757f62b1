/*
 * Runs a gaze-driven file browser for picking a movie in a 3D scene. Each frame a ray cast along
 * this object's forward direction decides whether the viewer is looking at the popcorn cube, the
 * browser screen or one of four scroll buttons. Staring at the cube spins a pointer until the
 * screen scales up. Up and down then move a seven-slot list whose centre slot is the highlight,
 * right opens the highlighted folder or movie, and left goes back. Listings are filtered to
 * folders and movie files, and a path stack records the current position. Choosing a movie and
 * then one of three playback types hands the file and type to a DataLoader, and Update's gaze
 * flags drive the AnimatePointer coroutine that shows and hides the screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class FileBrowser3D : MonoBehaviour {
	
	/// <summary>
	/// Clips assigned in the Inspector; Start puts them on the AudioSources of the scene objects
	/// named Beep Sound and Select Sound.
	/// </summary>
	public AudioClip beep;
	public AudioClip select;
	private AudioSource as_beep;
	private AudioSource as_select;
	/// <summary>
	/// Stack of opened paths. The bottom entry is the sentinel "root", which initRoot pushes and
	/// previousFolder never pops, and the top entry is the path whose listing is on screen.
	/// </summary>
	private List<string> pathHistory = new List<string>();
	/// <summary>
	/// Full path of the highlighted movie file, or "none". While it is not "none", a right press
	/// shows the three playback-type entries instead of a folder listing.
	/// </summary>
	private string selectedMovie = "none";
	/// <summary>
	/// Playback-type label chosen from that menu, or "none"; once it is set, the next right press
	/// starts the movie instead of listing a folder.
	/// </summary>
	private string selectedType = "none";
	public GameObject Hand1;
	public GameObject Computer1;
	public GameObject Pointer1;
	public Sprite pointer_on;
	public Sprite pointer_off;
	public Sprite screen1;
	public Sprite screen2;
	public GameObject PopcornCube;
	private BoxCollider PopcornCubeCollider;
	/// <summary>
	/// Degrees the pointer turns on the next gazed frame. AnimatePointer shrinks it by 0.91 per
	/// frame from 36.5 and opens the screen once it drops to 1 or below.
	/// </summary>
	private float pointerRotation = 36.5f;
	/// <summary>
	/// Seven list rows: slot4 shows the highlighted entry, slots 1 to 3 show up to three entries
	/// before it, and slots 5 to 7 show up to three after it.
	/// </summary>
	private TextMesh slot1_text;
	private TextMesh slot2_text;
	private TextMesh slot3_text;
	private TextMesh slot4_text;
	private TextMesh slot5_text;
	private TextMesh slot6_text;
	private TextMesh slot7_text;
	/// <summary>
	/// Current listing after filtering, or the three playback-type labels; moveList indexes it with
	/// hl_item - 1.
	/// </summary>
	private List<string> fileNames;
	/// <summary>
	/// Full path of the highlighted entry, or a bare playback-type label; nextFolder pushes it and
	/// updateListNext opens it.
	/// </summary>
	private string hl_file;
	/// <summary>
	/// One-based position of the highlight in fileNames, kept between 1 and total_items by
	/// moveList.
	/// </summary>
	private int hl_item;
	/// <summary>
	/// Which scroll button the gaze last hit. It is only read while isHittingButton is true, and
	/// both are set on the same frame.
	/// </summary>
	private string buttonHit = "none";
	private int total_items;
	/// <summary>
	/// Seconds a held up or down button waits after its first step before auto-repeat starts; it is
	/// reset to 1 on each first press.
	/// </summary>
	private float scrollDelay = 1f;
	/// <summary>
	/// Minimum seconds between auto-repeat steps once scrollDelay has run out.
	/// </summary>
	private float scrollRateNoKeys = 0.3f;
	/// <summary>
	/// Path popped by previousFolder, so that updateListPrevious can put the highlight back on the
	/// entry the user just left.
	/// </summary>
	private string lastSelectedFolder;
	/// <summary>
	/// Index in fileNames of lastSelectedFolder, or 0 when it is not in the listing.
	/// </summary>
	private int foundAt;
	private SpriteRenderer spriteRenderer;
	private Vector3 originalComputerSize;
	/// <summary>
	/// Seconds into AnimateScreen's two-second sprite cycle.
	/// </summary>
	private float screenCount;
	private Vector3 rayPosition;
	private Ray ray;
	private bool isHitting;
	/// <summary>
	/// Seconds left before the shown screen hides again; gazing at the screen or a button sets it
	/// back to 3.
	/// </summary>
	private float turnOffComputerCountdown;
	private bool isComputerVisible;
	private Quaternion OurPlayerRot;
	private bool isHittingScreen;
	private bool isHittingButton;
	/// <summary>
	/// True once the current gaze on a button has fired its immediate action. It is cleared when
	/// the gaze is on the screen or the cube, or on nothing of the browser.
	/// </summary>
	private bool firstPressDoneNoKeys;
	/// <summary>
	/// Time.time after which the next auto-repeat step may fire.
	/// </summary>
	private float nextScroll;
	private string debugText;
	private string debugTextLog;
	
	
	// Use this for initialization
	void Start () {
	
		// Each lookup needs a scene object with this name that carries an AudioSource. The clip,
		// no looping and a volume of 0.1 are set once here.
		var beepHolder = GameObject.Find("Beep Sound");
		as_beep = beepHolder.GetComponent<AudioSource>();
		as_beep.audio.clip = beep;
		as_beep.audio.loop = false;
		as_beep.audio.volume  = 0.1f;
		
		var selectHolder = GameObject.Find("Select Sound");
		as_select = selectHolder.GetComponent<AudioSource>();
		as_select.audio.clip = select;
		as_select.audio.loop = false;
		as_select.audio.volume  = 0.1f;
		
		// The seven TextMesh rows are found by name and blanked, so nothing shows until initRoot
		// fills them.
		var slot1 = GameObject.Find("slot1_txt");
		slot1_text = slot1.GetComponent<TextMesh>();
		slot1_text.text = string.Empty;
		
		var slot2 = GameObject.Find("slot2_txt");
		slot2_text = slot2.GetComponent<TextMesh>();
		slot2_text.text = string.Empty;
		
		var slot3 = GameObject.Find("slot3_txt");
		slot3_text = slot3.GetComponent<TextMesh>();
		slot3_text.text = string.Empty;

		var slot4 = GameObject.Find("slot4_txt");
		slot4_text = slot4.GetComponent<TextMesh>();
		slot4_text.text = string.Empty;
		
		var slot5 = GameObject.Find("slot5_txt");
		slot5_text = slot5.GetComponent<TextMesh>();
		slot5_text.text = string.Empty;
		
		var slot6 = GameObject.Find("slot6_txt");
		slot6_text = slot6.GetComponent<TextMesh>();
		slot6_text.text = string.Empty;
		
		var slot7 = GameObject.Find("slot7_txt");
		slot7_text = slot7.GetComponent<TextMesh>();
		slot7_text.text = string.Empty;

		spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = pointer_off;
		
		// The screen's authored scale is saved and the screen is shrunk to zero. This keeps it
		// hidden until AnimatePointer restores the saved scale.
		originalComputerSize = Computer1.gameObject.transform.localScale;
		Computer1.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
		
		// The cube's collider starts enabled so the gaze ray can hit it; AnimatePointer disables
		// it while the screen is shown.
		PopcornCubeCollider = PopcornCube.GetComponent<BoxCollider>();
		PopcornCubeCollider.enabled = true;
		
		// Both coroutines run for the object's lifetime, each stepping once per frame after
		// rendering.
		StartCoroutine(AnimatePointer());
		StartCoroutine(AnimateScreen());
		
		// Fills the list with the filtered root listing and seeds pathHistory with "root".
		initRoot();
	}
	
	// Update is called once per frame
	void Update () {
		
		// The viewer's rotation is copied onto the hand marker so it faces the same way as the
		// gaze.
		OurPlayerRot = transform.rotation;
				
		rayPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		ray = new Ray(rayPosition, transform.forward);
		RaycastHit hit;
		// Only colliders within 5 units of the viewer count as a gaze hit. A hit on a collider
		// that is not part of the browser clears the flags as a miss does.
		if (Physics.Raycast(ray, out hit, 5f))
		{
			isHitting = false;
			isHittingScreen = false;
			isHittingButton = false;
			// Each matched name moves the hand marker to the hit point. The cube counts as a
			// screen hit but does not refresh the hide countdown, because its collider is only
			// enabled while the screen is hidden.
			if(hit.collider.name == "PopcornCube" || hit.collider.name == "PopcornCubeBox")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				isHitting = true;
				isHittingScreen = true;
				isHittingButton = false;
			}	
			// Looking at the screen keeps it open for another 3 seconds.
			if(hit.collider.name == "vrfilebrowser_screen")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3;
				isHitting = true;
				isHittingScreen = true;
				isHittingButton = false;
			}
			// The four buttons differ only in buttonHit. The debug line is prepended to
			// debugTextLog, so the newest entry comes first.
			if(hit.collider.name == "scroll_down_btn")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3;
				debugText = "hitting down" ;
				debugTextLog = debugText+"\r\n"+debugTextLog;
				isHitting = true;
				isHittingScreen = false;
				isHittingButton = true;
				buttonHit = "down";
			}	
			if(hit.collider.name == "scroll_up_btn")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3;
				debugText = "hitting up" ;
				debugTextLog = debugText+"\r\n"+debugTextLog;
				isHitting = true;
				isHittingScreen = false;
				isHittingButton = true;
				buttonHit = "up";
			}	
			if(hit.collider.name == "scroll_left_btn")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3;
				debugText = "hitting left" ;
				debugTextLog = debugText+"\r\n"+debugTextLog;
				isHitting = true;
				isHittingScreen = false;
				isHittingButton = true;
				buttonHit = "left";
			}	
			if(hit.collider.name == "scroll_right_btn")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3;
				debugText = "hitting right" ;
				debugTextLog = debugText+"\r\n"+debugTextLog;
				isHitting = true;
				isHittingScreen = false;
				isHittingButton = true;
				buttonHit = "right";
			}

			
		}
		else//not hitting
		{
			isHitting = false;
			isHittingScreen = false;
			isHittingButton = false;
		}
		
		// Up and down step once immediately, then after a 1-second hold repeat at most every 0.3
		// seconds; left and right act once per gaze. Example holding down from t=0: one step at
		// t=0, the next when scrollDelay reaches 0 near t=1 (nextScroll is already past by then),
		// then roughly every 0.3 s.
		if(isHittingScreen || isHittingButton)
		{
			if(isHittingButton == true) 
			{
				if(buttonHit == "down")
				{
					// Moving the gaze straight from one button to another does not clear this
					// flag, so the new button skips its immediate action. For up and down,
					// scrollDelay keeps counting from where it was; left and right do nothing
					// until the gaze leaves the buttons.
					if(firstPressDoneNoKeys == false){
						moveList("down");
						firstPressDoneNoKeys = true;
						scrollDelay=1;
						as_beep.audio.Play();
					}
					scrollDelay -= Time.deltaTime;
					if (scrollDelay <=0){
						if (Time.time > nextScroll)
						{
							moveList("down");
							nextScroll = Time.time + scrollRateNoKeys;
							as_beep.audio.Play();
						}
					}
				}
				else 
					if(buttonHit == "up")
				{
					if(firstPressDoneNoKeys == false){
						moveList("up");
						firstPressDoneNoKeys = true;
						scrollDelay=1;
						as_beep.audio.Play();
					}
					scrollDelay -= Time.deltaTime;
					if (scrollDelay <=0){
						if (Time.time > nextScroll)
						{
							moveList("up");
							nextScroll = Time.time + scrollRateNoKeys;
							as_beep.audio.Play();
						}
					}
				}
				else 
					if(buttonHit == "left")
				{
					if(firstPressDoneNoKeys == false){
						// Left pops one level of pathHistory and right opens the highlighted
						// entry; each runs once per gaze on the button.
						previousFolder();
						as_beep.audio.Play();
						firstPressDoneNoKeys = true;
					}
				}
				else 
					if(buttonHit == "right")
				{
					if(firstPressDoneNoKeys == false){
						nextFolder();
						as_beep.audio.Play();
						firstPressDoneNoKeys = true;
					}
				}
			}
			else
			{
				// Looking at the screen or the cube re-arms the buttons, so the next gaze on one
				// acts immediately again.
				firstPressDoneNoKeys = false;	

			}
		}
		else
		{
			firstPressDoneNoKeys = false;
		}
	}
	
	/// <summary>
	/// Lists the filesystem root and rebuilds the view from scratch. Filtered entries become
	/// fileNames, the highlight goes to the first entry, and pathHistory is reset to the single
	/// "root" sentinel. Slots 1 to 3 are not touched here; Start and previousFolder blank them
	/// first.
	/// </summary>
	void initRoot(){
		fileNames = new List<string>();
		fileNames = new List<string>(System.IO.Directory.GetFileSystemEntries("/"));
		List<string> filteredFiles = new List<string>();
		for (int i=0; i< fileNames.Count; i++)
		{
			string ext = System.IO.Path.GetExtension(fileNames[i]);
			// Keeps entries with no extension, which includes folders, and entries ending in .avi,
			// .mp4, .wmv or .mkv written all in lower or all in upper case. A mixed-case extension
			// is dropped, as is a folder whose name contains a dot and so has a non-empty
			// extension.
			if(ext == string.Empty
				|| ext == null
				|| ext == ".avi"
				|| ext == ".AVI"
            	|| ext == ".mp4"
				|| ext == ".MP4"
            	|| ext == ".wmv"
				|| ext == ".WMV"
            	|| ext == ".mkv"
				|| ext == ".MKV")
			{
				// Entry names are upper-cased and compared to a fixed list of root-level system
				// names. Matches are skipped, and everything else is kept in listing order.
				if(System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ACCT"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "CACHE"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "CONFIG"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "CPDUMP"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "D"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "DATA"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "DEV"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "EFS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ETC"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "FILE_CONTEXTS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "FIRMWARE"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "FIRMWARE-MODEM"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "INIT"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "KNOX_DATA"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PERSDATA"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PERSIST"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PRELOAD"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PROC"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PROPERTY_CONTEXTS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ROOT"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SBIN"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SEAPP_CONTEXTS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SEPOLICY"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SEPOLICY_VERSION"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SERVICE_CONTEXTS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SYS"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SYSTEM"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "TOMBSTONES"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "OEM"
				|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "VENDOR"
				)
				{
				}
				else
				{
					filteredFiles.Add(fileNames[i]);
				}
			}
		}
		fileNames = filteredFiles;
		total_items = fileNames.Count;
		// pathHistory is rebuilt, so going back to the root forgets any deeper history.
		pathHistory = new List<string>();
		pathHistory.Add("root");
		
		for (int i=0; i< fileNames.Count; i++)
		{
			// Each name is also prepended to debugTextLog.
			debugText = "File: " + refinePath(System.IO.Path.GetFileName(fileNames[i]));
			
			debugTextLog = debugText+"\r\n"+debugTextLog;
			// Only the first four entries are written, to slots 4 to 7, with the first highlighted
			// as hl_item 1; the rest appear as moveList scrolls. An empty root leaves the slots
			// blank and hl_file unchanged.
			if(i == 0)
			{
				slot4_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
				hl_file = System.IO.Path.GetFullPath(fileNames[i]);
				hl_item = 1;
			}
			
			if(i == 1)
			{
				slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			if(i == 2)
			{
				slot6_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			if(i == 3)
			{
				slot7_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			
		}
	}
	
	/// <summary>
	/// Opens the highlighted entry. It clears every slot and pushes hl_file unless it already tops
	/// pathHistory, for example after a failed listing left hl_file unchanged. It then lists the
	/// entry with updateListNext.
	/// </summary>
	void nextFolder(){
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		
		if(pathHistory[pathHistory.Count-1] != hl_file) //last file is not same as the file we're selecting
			pathHistory.Add (hl_file);
		updateListNext(hl_file);
	}
	
	/// <summary>
	/// Goes back one level. It clears the slots and both movie selections, and pops the top of
	/// pathHistory into lastSelectedFolder when more than the "root" sentinel remains. It then
	/// relists the new top, through initRoot when that is "root"; at the root this simply reloads
	/// the root.
	/// </summary>
	void previousFolder(){
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		selectedMovie = "none";
		selectedType = "none";
		if(pathHistory.Count > 1) //if something to go back to
		{
			lastSelectedFolder = pathHistory[pathHistory.Count-1];
			pathHistory.RemoveAt(pathHistory.Count-1);
		}
			
		if(pathHistory[pathHistory.Count-1] == "root")
		{
			initRoot();
		}
		else
		{
			updateListPrevious(pathHistory[pathHistory.Count-1]);
		}
	}
	
	/// <summary>
	/// Relists the folder the user returned to, with the same filter as updateListNext, and moves
	/// the highlight back to lastSelectedFolder. On an IOException or UnauthorizedAccessException,
	/// slot4 shows an error; if the listing call itself throws, fileNames and total_items keep
	/// their earlier values.
	/// </summary>
	void updateListPrevious(string path){
		try{
		
		fileNames = new List<string>(System.IO.Directory.GetFileSystemEntries(path));
			List<string> filteredFiles = new List<string>();
			for (int i=0; i< fileNames.Count; i++)
			{
				string ext = System.IO.Path.GetExtension(fileNames[i]);
				if(ext == string.Empty
					|| ext == null
					|| ext == ".avi"
					|| ext == ".AVI"
	            	|| ext == ".mp4"
					|| ext == ".MP4"
	            	|| ext == ".wmv"
					|| ext == ".WMV"
	            	|| ext == ".mkv"
					|| ext == ".MKV")
				{
					// This exclusion list differs from initRoot's: it names folders skipped below
					// the root, compared in upper case.
					if(System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ASEC"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MEDIA_RW"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "FLOORPLANCREATOR"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "VIDEORECORD"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MUSIC"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PLAYLISTS"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "S NOTE EXPORT"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MEDIA"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "OBB"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SECURE"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SHELL"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PRIVATE"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "EMULATED"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ENC_EMULATED"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ALARMS"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "EXPAND"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "KNOX"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "RUNTIME"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "USER"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SNAPSHOT"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SELF"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MYSCRIPTDOWNLOAD"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "NOTIFICATIONS"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PLAYLIST"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PODCASTS"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "RINGTONES"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SHEALTH3"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SNOTEDATA"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "STUDIO"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WALLAIMAGES"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WALLAPHOTOS"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WHATSAPP"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "DIVE"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "YAHOO"
					|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PICTURES"
						)
					{
					}
					else
					{
						filteredFiles.Add(fileNames[i]);
					}
				}                   
			}
			fileNames = filteredFiles;
			total_items = fileNames.Count;
			
		foundAt = 0;
		for (int i=0; i< fileNames.Count; i++)
		{	
			if(i == 0)
			{
				slot4_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
				hl_file = System.IO.Path.GetFullPath(fileNames[i]);
				hl_item = 1;
			}
			
			if(i == 1)
			{
				slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			if(i == 2)
			{
				slot6_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			if(i == 3)
			{
				slot7_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
			}
			
			// foundAt is reset before this loop, so if lastSelectedFolder is not in the new list,
			// the highlight stays on the first entry.
			if(fileNames[i] == lastSelectedFolder)
			{
				foundAt = i;
			}
			
		}
		// Stepping down foundAt times from hl_item 1 redraws all seven slots around the found
		// entry. For example, foundAt 5 gives five moves, ending at hl_item 6 with fileNames[5] in
		// slot4. The match compares raw listing strings with the stored path, so the highlight
		// returns only when both are spelled the same way.
		for (int i=0; i < foundAt; i++)
		{
			moveList("down");
			
		}
		}
		
		catch (IOException){
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
		catch (System.UnauthorizedAccessException){
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
	}
	
	/// <summary>
	/// Handles a right press. While no playback type is chosen, it lists path with the same filter
	/// as updateListPrevious; once a type is chosen, it starts the movie. Listing errors show in
	/// slot4.
	/// </summary>
	void updateListNext(string path){
		
		try{
	
			if(selectedType == "none")
			{
				fileNames = new List<string>(System.IO.Directory.GetFileSystemEntries(path));
				List<string> filteredFiles = new List<string>();
				for (int i=0; i< fileNames.Count; i++)
				{
					string ext = System.IO.Path.GetExtension(fileNames[i]);
					if(ext == string.Empty
						|| ext == null
						|| ext == ".avi"
						|| ext == ".AVI"
		            	|| ext == ".mp4"
						|| ext == ".MP4"
		            	|| ext == ".wmv"
						|| ext == ".WMV"
		            	|| ext == ".mkv"
						|| ext == ".MKV")
					{
						if(System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ASEC"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MEDIA_RW"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "FLOORPLANCREATOR"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "VIDEORECORD"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MUSIC"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PLAYLISTS"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "S NOTE EXPORT"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MEDIA"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "OBB"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SECURE"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SHELL"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PRIVATE"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "EMULATED"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ENC_EMULATED"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "ALARMS"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "EXPAND"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "KNOX"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "RUNTIME"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "USER"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SNAPSHOT"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SELF"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "MYSCRIPTDOWNLOAD"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "NOTIFICATIONS"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PLAYLIST"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PODCASTS"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "RINGTONES"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SHEALTH3"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "SNOTEDATA"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "STUDIO"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WALLAIMAGES"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WALLAPHOTOS"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "WHATSAPP"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "DIVE"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "YAHOO"
						|| System.IO.Path.GetFileName(fileNames[i]).ToUpper() == "PICTURES"
							)
						{
						}
						else
						{
							filteredFiles.Add(fileNames[i]);
						}
					}                   
				}
				fileNames = filteredFiles;
				total_items = fileNames.Count;
			
			for (int i=0; i< fileNames.Count; i++)
			{	
				if(i == 0)
				{
					
					// With a movie already selected, the listing is dropped on the first pass and
					// replaced by three playback-type labels. The first label becomes the
					// highlight and selectedType, so the next right press takes the final branch.
					// The loop then continues over the new three-item list, so i 1 and 2 rewrite
					// slots 5 and 6 with the same labels.
					if(selectedMovie != "none")
					{
						fileNames = new List<string>();
						fileNames.Add("2D MOVIE");
						fileNames.Add("3D MOVIE (SBS)");
						fileNames.Add("3D MOVIE (OU)");
						total_items = fileNames.Count;
						for (int t=0; t< fileNames.Count; t++)
						{
							if(t == 0)
							{
								slot4_text.text = fileNames[t];
								hl_file = fileNames[t];
								hl_item = 1;
								selectedType = fileNames[t];
							}
							
							if(t == 1)
							{
								slot5_text.text = fileNames[t];
							}
							
							if(t == 2)
							{
								slot6_text.text = fileNames[t];
							}
						}
					}
					if(selectedMovie == "none")
					{
						slot4_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
						hl_file = System.IO.Path.GetFullPath(fileNames[i]);
						hl_item = 1;
					}
					
					// If the first entry of a fresh listing is a movie file, it becomes
					// selectedMovie immediately, just as moveList marks a highlighted movie.
					string ext2 = System.IO.Path.GetExtension(fileNames[i]);
					if(ext2 == ".avi"
						|| ext2 == ".AVI"
		            	|| ext2 == ".mp4"
						|| ext2 == ".MP4"
		            	|| ext2 == ".wmv"
						|| ext2 == ".WMV"
		            	|| ext2 == ".mkv"
						|| ext2 == ".MKV")
					{
						selectedMovie = hl_file;
					}
					
				}

				if(i == 1)
				{	
					
					slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
				}
				
				if(i == 2)
				{
					slot6_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
				}
				
				if(i == 3)
				{
					slot7_text.text = refinePath(System.IO.Path.GetFileName(fileNames[i]));
				}
				
			}
				
			}
			else //final selection, start video
			{
				// The screen is shrunk out of sight but isComputerVisible is not changed here. The
				// cube's collider is only re-enabled when AnimatePointer's countdown reaches 0.
				Computer1.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
				selectedType = hl_file;
				hl_item = 1;
				as_select.audio.Play();
				GameObject dataLoaderObj =GameObject.Find("Data Loader");
				DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
				dataLoader.movieFile = selectedMovie;
				
				// Maps the highlighted label to a short type code; any label outside these three
				// is passed on unchanged. The movie file and type are both set on the DataLoader
				// before startMovie is called.
				if(selectedType == "2D MOVIE")
					selectedType = "2D";
				else
				if(selectedType == "3D MOVIE (SBS)")
					selectedType = "3DSBS";
				else
				if(selectedType == "3D MOVIE (OU)")
					selectedType = "3DOU";
				
				dataLoader.movieType = selectedType;
				debugText = selectedMovie + " : "+selectedType;
				debugTextLog = debugText+"\r\n"+debugTextLog;
				dataLoader.startMovie();
				// Two steps back: the first pops the type label that nextFolder pushed, and the
				// second pops the movie file, aiming the highlight back at the movie in its
				// folder's listing.
				previousFolder();
				previousFolder();
			}
			
		}
		catch (IOException){
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
		catch (System.UnauthorizedAccessException){
			slot4_text.text = "ERROR: CANNOT ACCESS";
		}
	}
	
	/// <summary>
	/// Moves the highlight one step ("up" or "down"; any other value just redraws) and redraws all
	/// seven slots around it, keeping hl_item within 1 to total_items. Example with 10 entries and
	/// hl_item 2 moving down: hl_item becomes 3 and slot4 shows fileNames[2]. Slots 2 and 3 show
	/// fileNames[0] and [1], slot1 is blank, and slots 5 to 7 show fileNames[3] to [5].
	/// </summary>
	void moveList(string moveDirection){
		
		slot1_text.text = string.Empty;
		slot2_text.text = string.Empty;
		slot3_text.text = string.Empty;
		slot4_text.text = string.Empty;
		slot5_text.text = string.Empty;
		slot6_text.text = string.Empty;
		slot7_text.text = string.Empty;
		// An empty folder has nothing to highlight, as in the 2D browser.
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
		else if(moveDirection == "down")
		{
			hl_item++;
			if (hl_item >= total_items)
			{
				hl_item = total_items;
			}
		}
		slot4_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-1]));
		// Playback-type labels are recognised by their resolved full path, and hl_file is set back
		// to the bare label, which updateListNext maps to a type code. Any other entry sets
		// hl_file to its full path.
		if(System.IO.Path.GetFullPath(fileNames[hl_item-1]) == "/2D MOVIE")
				hl_file = "2D MOVIE";
		else
			if(System.IO.Path.GetFullPath(fileNames[hl_item-1]) == "/3D MOVIE (SBS)")
				hl_file = "3D MOVIE (SBS)";
			else
				if(System.IO.Path.GetFullPath(fileNames[hl_item-1]) == "/3D MOVIE (OU)")
					hl_file = "3D MOVIE (OU)";
			else
			{
					hl_file = System.IO.Path.GetFullPath(fileNames[hl_item-1]);
					
					// Highlighting a movie file selects it and highlighting any other listed entry
					// clears the selection, so right opens the type menu only while a movie is
					// highlighted.
					string ext3 = System.IO.Path.GetExtension(fileNames[hl_item-1]);
					if(ext3 == ".avi"
						|| ext3 == ".AVI"
		            	|| ext3 == ".mp4"
						|| ext3 == ".MP4"
		            	|| ext3 == ".wmv"
						|| ext3 == ".WMV"
		            	|| ext3 == ".mkv"
						|| ext3 == ".MKV")
					{
						selectedMovie = hl_file;
					}
					else
						selectedMovie = "none";
			}
		
		// tempSlot counts the entries before the highlight; the nearest three fill slots 3, 2 and
		// 1, nearest first.
		int tempSlot = hl_item-1;
		
		if(tempSlot == 0)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = string.Empty;
			slot3_text.text = string.Empty;
		}
		else if(tempSlot == 1)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = string.Empty;
			slot3_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-2]));
		}
		else if(tempSlot == 2)
		{
			slot1_text.text = string.Empty;
			slot2_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-3]));
			slot3_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-2]));
		}
		else if(tempSlot >= 3)
		{
			slot1_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-4]));
			slot2_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-3]));
			slot3_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item-2]));
		}
		
		// tempSlot2 counts the entries after the highlight; up to three of them fill slots 5 to 7
		// in order.
		int tempSlot2 = total_items - hl_item;
		if(tempSlot2 == 0)
		{
			slot5_text.text = string.Empty;
			slot6_text.text = string.Empty;
			slot7_text.text = string.Empty;
		}
		else if(tempSlot2 == 1)
		{
			slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item]));
			slot6_text.text = string.Empty;
			slot7_text.text = string.Empty;
		}
		else if(tempSlot2 == 2)
		{
			slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item]));
			slot6_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item+1]));
			slot7_text.text = string.Empty;
			
		}
		else if(tempSlot2 >= 3)
		{
			slot5_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item]));
			slot6_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item+1]));
			slot7_text.text = refinePath(System.IO.Path.GetFileName(fileNames[hl_item+2]));
		}
		
	}
	
	/// <summary>
	/// Gives per-frame gaze feedback. While isHitting, pointerRotation shrinks by 0.91 each frame
	/// and the pointer turns by the new value. Starting from 36.5, this takes about 40 frames and
	/// about 360 degrees in total before the screen appears at its saved scale and the cube's
	/// collider is switched off. Looking away resets the spin and parks the hand marker far off at
	/// (-500, -500, -500).
	/// </summary>
	IEnumerator AnimatePointer(){

		
		while(true){
			yield return new WaitForEndOfFrame();
			
			if(isHitting)
			{
				if (pointerRotation > 1){
					pointerRotation *= 0.91f;
					if(isComputerVisible == false)
					{
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						Pointer1.transform.Rotate(0f, 0f, -pointerRotation, Space.Self);
					}
					else
					{
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_off;
					}
				}
				else if (pointerRotation <= 1){
					spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = pointer_off;
					if(isComputerVisible == false)
					{
						Computer1.gameObject.transform.localScale = originalComputerSize;
						isComputerVisible = true;
						PopcornCubeCollider.enabled = false;
						turnOffComputerCountdown = 3;
					}
					else
					{
						turnOffComputerCountdown = 3;
					}
				}
			}
			else
			{
				pointerRotation = 36.5f;
				Pointer1.transform.localRotation = Quaternion.identity;
				Hand1.transform.position = new Vector3(-500f, -500f, -500f);
			}
			// The countdown runs on every frame the screen is shown, and gazing at the screen or a
			// button resets it to 3. So the screen hides 3 seconds after the gaze leaves, and the
			// cube becomes hittable again.
			if(isComputerVisible == true)
			{
				turnOffComputerCountdown -= Time.deltaTime;
				if(turnOffComputerCountdown <= 0)
				{
					Computer1.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
					isComputerVisible = false;
					PopcornCubeCollider.enabled = true;
				}
			}
		}
	}
	
		/// <summary>
		/// Alternates the screen sprite once a second: screen1 from 1 s into the cycle, then
		/// screen2 at 2 s, when the counter also restarts. The spriteRenderer field is shared with
		/// AnimatePointer, and each coroutine fetches its renderer again right before setting a
		/// sprite, so neither relies on what the other left there.
		/// </summary>
		IEnumerator AnimateScreen(){
		
		while(true){
			yield return new WaitForEndOfFrame();
			screenCount+=Time.deltaTime;
			if(screenCount >= 1f)
			{
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen1;
				
			}
			if(screenCount >= 2f)
			{
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen2;
				screenCount = 0f;
			}
		}
	}
		
		
		/// <summary>
		/// Turns a name into display text: upper-cased and cut to its first 17 characters. For
		/// example, my_long_movie_name.mp4 (22 characters) becomes MY_LONG_MOVIE_NAM, while 2D
		/// MOVIE stays 2D MOVIE.
		/// </summary>
		public string refinePath(string path){
	        string newPath = string.Empty;
	        if (path.Length >= 17){
	            newPath = path.Substring(0,17).ToUpper();
	        }
	        else{
	            newPath = path.ToUpper();
	        }
	    return newPath;
	    
	    }


	void OnGUI (){
    }
}
