/*
 * Runs a gaze-driven VR cinema menu. Each frame, Update moves this object onto the right-eye
 * camera, casts a 5-unit ray forward and, depending on the name of the collider it hits, moves the
 * Hand marker and sets per-button selection flags. The AnimatePointer coroutine runs at the end of
 * each frame and consumes those flags: it spins the pointer while a dwell is in progress, and when
 * the spin has decayed it either reveals the control panel or performs the selected button's
 * action. Actions drive the media player, toggle scene objects, subtitles and the multiplayer
 * connection, or start one of two three-second countdowns that reset head tracking. The panel
 * hides itself after three seconds without gaze on any panel element.
 */
using UnityEngine;
using System.Collections;
using System;

using VROne;

/// <summary>
/// Start finds many scene objects by exact name with GameObject.Find, which returns null for a
/// missing name, so renaming one in the scene shows up as a null reference the first time that
/// object is used.
/// </summary>
public class MenuController2 : MonoBehaviour {

	/// <summary>
	/// Receives play, pause, seek, volume, stop and unload calls. Update polls its state, duration
	/// and seek position, and treats the last two as milliseconds by dividing them by 1000.
	/// </summary>
	public MediaPlayerCtrl MediaPlayer;
	/// <summary>
	/// The two screen halves and their background are moved and stretched along local z to switch
	/// between the flat and curved layouts.
	/// </summary>
	public GameObject screenLeft;
	public GameObject screenRight;
	public GameObject screenBG;
	
	/// <summary>
	/// Shows the local time of day as HH:mm:ss, rewritten every Update.
	/// </summary>
	public TextMesh dateText;
	private DateTime date;
	
	/// <summary>
	/// Set only by the exit action, and checked only by the 2dmode_but hit branch in Update.
	/// </summary>
	private bool disableHitDetect; 
	
	/// <summary>
	/// Shows "duration / position" in whole seconds, in that order.
	/// </summary>
	public TextMesh timeText;
	
	/// <summary>
	/// Its collider is disabled while the panel is open and re-enabled when the panel times out.
	/// </summary>
	public GameObject MenuCube;
	BoxCollider MenuCubeCollider;
	
	public GameObject Chairs;
	/// <summary>
	/// Marker placed at the ray hit point and given the head rotation. It is parked at
	/// (-500,-500,-500) while nothing is hit.
	/// </summary>
	public GameObject Hand;
	/// <summary>
	/// Inactive from Start until the rotation countdown finishes.
	/// </summary>
	public GameObject MiniComputer;
	/// <summary>
	/// Shown and hidden by setting its scale to originalComputerSize or to zero, never by
	/// SetActive.
	/// </summary>
	public GameObject Computer;
	public GameObject Pointer;
	public GameObject Pause_btn;
	public GameObject Play_btn;
	public GameObject Forward_btn;
	public GameObject FastForward_btn;
	public GameObject Rewind_btn;
	public GameObject FastRewind_btn;
	public GameObject Mode_btn;
	public GameObject Lights_btn;
	public GameObject Void_btn;
	public GameObject Chairs_btn;
	public GameObject Subtitles_btn;
	public GameObject Rotation_btn;
	public GameObject Exit_btn;
	
	/// <summary>
	/// Dwell progress. It starts at 36.5 and AnimatePointer multiplies it by 0.91 each frame while
	/// it is above 1. 36.5 × 0.91^n drops to 1 or below at n = 39 frames, and the per-frame
	/// rotations in that time add up to about 360°, so the pointer makes roughly one turn per
	/// dwell.
	/// </summary>
	float pointerRotation = 36.5f;
	public Sprite pointer_on;
	public Sprite pointer_off;
	
	/// <summary>
	/// The code below assigns these sprites by state, not by name. An active cinema shows
	/// cinema_off, flat mode shows mode_on, and rotation idle shows rotation_off, so check the
	/// branch before swapping a sprite.
	/// </summary>
	public Sprite pause_off;
	public Sprite pause_on;
	public Sprite play_off;
	public Sprite play_on;
	public Sprite forward_on;
	public Sprite forward_off;
	public Sprite fastforward_on;
	public Sprite fastforward_off;
	public Sprite rewind_on;
	public Sprite rewind_off;
	public Sprite fastrewind_on;
	public Sprite fastrewind_off;
	public Sprite mode_on;
	public Sprite mode_off;
	public Sprite lights_on;
	public Sprite lights_off;
	public Sprite chairs_on;
	public Sprite chairs_off;
	public Sprite rotation_off;
	public Sprite audio_btn_on;
	public Sprite audio_btn_off;
	
	public Sprite cinema_on;
	public Sprite cinema_off;
	public Sprite void_on;
	public Sprite void_off;
	public Sprite subtitles_on;
	public Sprite subtitles_off;
	/// <summary>
	/// Countdown digits shared by the chairs and rotation countdowns.
	/// </summary>
	public Sprite reset_3;
	public Sprite reset_2;
	public Sprite reset_1;
	
	/// <summary>
	/// Right-eye camera, found by name in Start. Update copies its position and rotation.
	/// </summary>
	GameObject rightcam;
	
	/// <summary>
	/// Panel scale saved in Start before the panel is collapsed to zero, and restored whenever the
	/// panel opens.
	/// </summary>
	Vector3 originalComputerSize;
	/// <summary>
	/// Static, so other classes can read the current head rotation without a reference. It is
	/// rewritten every Update and also orients the Hand.
	/// </summary>
	public static Quaternion OurPlayerRot;
	
	/// <summary>
	/// Rebuilt by every Update: cleared first, then set only if the ray hits MenuCube, MenuCubeBox
	/// or a named panel element.
	/// </summary>
	bool isHitting;
	bool isComputerVisible;
	/// <summary>
	/// Seconds left before the open panel hides. Every panel hit and every dwell completion refill
	/// it to 3.
	/// </summary>
	float turnOffComputerCountdown;

	Ray ray;
	Vector3 rayPosition;
	
	/// <summary>
	/// Shared scratch reference reused by every sprite change in this class. It holds whichever
	/// renderer was fetched last, so reassign it before each use.
	/// </summary>
	SpriteRenderer spriteRenderer;
	
	float resetCountdownTime;
	/// <summary>
	/// Kept so that a repeated chairs click can stop the running countdown before starting a new
	/// one.
	/// </summary>
	IEnumerator resetRoutine;
	
	float resetRotationCountdownTime;
	/// <summary>
	/// Same role as resetRoutine, for the rotation countdown.
	/// </summary>
	IEnumerator resetRotationRoutine;
	
	GameObject subtitleComputerObj;
	/// <summary>
	/// Cached in Start and fetched again by ResetEverything.
	/// </summary>
	SubtitleController subtitleController;
	
	//VOLUME
	GameObject volumeBar;
	/// <summary>
	/// Despite the names, the bar seeks the video: the fraction along the bar that the gaze hits
	/// becomes a fraction of the duration, and the slider shows playback progress.
	/// </summary>
	GameObject volumeSlider;
	float volumeBarMinX;
	float volumeBarMaxX;
	/// <summary>
	/// The slider's scale from the scene, read in Start before the slider is collapsed. It caps the
	/// seek fraction computed from a bar hit.
	/// </summary>
	float volumeSliderMaxScaleX;
	float volumeBarDistance;
	
	float volumeBarPercentageHit;
	
	bool isHittingVolume;
	/// <summary>
	/// Dwell time left, in seconds, before a gaze on the bar seeks.
	/// </summary>
	float volumeActivateCountdown;
	/// <summary>
	/// Fraction of the duration to seek to, recomputed on every frame the bar is hit.
	/// </summary>
	float volumeSliderPercentage;
	
	//VIDEO PLAYBACK
	float durationSeconds;
	/// <summary>
	/// Rounded to whole seconds in Update. The seek buttons add or subtract from this rounded
	/// value.
	/// </summary>
	float positionSeconds;
	
	//PROJECTOR
	GameObject projector;
	/// <summary>
	/// These objects and the c_ objects below are switched on and off together by the lights
	/// toggle.
	/// </summary>
	GameObject p_cube;
	GameObject p_plane;
	GameObject p_light;
	GameObject p_lampswall;
	GameObject p_lightshaft;
	
	//INSIDE CINEMA
	GameObject c_backroom;
	GameObject c_cinemaentrance;
	GameObject c_frontentrance;
	GameObject c_seats;
	GameObject c_speakers;
	GameObject c_theatercamera;
	GameObject c_theaterroom;
	GameObject c_theaterstairs;
	GameObject c_screenbackground;
	
	//AUDIENCE
	GameObject c_vieweravatar;
	
	//PAUSE
	private bool pause_isSelected = false;
	/// <summary>
	/// Per-button flags. isShowingOn is the toggle's current state, which also decides its sprite.
	/// isSelected is a pending click that AnimatePointer performs once the dwell completes.
	/// isBlocked stops the same gaze from selecting the button again, and is cleared only when the
	/// ray hits computer_screen.
	/// </summary>
	private bool pause_isBlocked = false;
	
	//PLAY
	private bool play_isShowingOn = false;
	private bool play_isSelected = false;
	private bool play_isBlocked = false;
	
	//FORWARD
	private bool forward_isShowingOn = false;
	private bool forward_isSelected = false;
	private bool forward_isBlocked = false;
	
	//FASTFORWARD
	private bool fastforward_isShowingOn = false;
	private bool fastforward_isSelected = false;
	private bool fastforward_isBlocked = false;
	
	//REWIND
	private bool rewind_isShowingOn = false;
	private bool rewind_isSelected = false;
	private bool rewind_isBlocked = false;
	
	//FASTREWIND
	private bool fastrewind_isShowingOn = false;
	private bool fastrewind_isSelected = false;
	private bool fastrewind_isBlocked = false;
	
	//MODE
	private bool mode_isShowingOn = false;
	private bool mode_isSelected = false;
	private bool mode_isBlocked = false;
	
	//LIGHTS
	private bool lights_isShowingOn = false;
	private bool lights_isSelected = false;
	private bool lights_isBlocked = false;
	
	//VOID
	private bool void_isShowingOn = false;
	private bool void_isSelected = false;
	private bool void_isBlocked = false;
	
	//CHAIRS
	private bool chairs_isShowingOn = false;
	private bool chairs_isSelected = false;
	private bool chairs_isBlocked = false;
	
	//ROTATION
	private bool rotation_isShowingOn = false;
	private bool rotation_isSelected = false;
	private bool rotation_isBlocked = false;
	
	//SUBTITLES
	private bool subtitles_isShowingOn = false;
	private bool subtitles_isSelected = false;
	private bool subtitles_isBlocked = false;
	
	//EXIT
	private bool exit_isSelected = false;
	private bool exit_isBlocked = false;
	
	/// <summary>
	/// debugText holds the latest action label. debugTextLog gets each label prepended with CRLF,
	/// so the newest entry comes first.
	/// </summary>
	private string debugText;
	private string debugTextLog;
	
	/// <summary>
	/// Caches scene objects and sets the initial menu state: flat screen, cinema visible, play
	/// shown, subtitles off, panel collapsed and closed, full volume. AnimatePointer is started
	/// here and loops for the life of the component.
	/// </summary>
	private void Start () {
		rightcam = GameObject.Find("VROneSDKEyeRight");

		 //VOLUME
		volumeBar = GameObject.Find ("volume_bar");
		// The 0.005 and 0.009 insets pull the usable range in from the collider edges. For a bar
		// spanning x = -1 to 1: min = -0.995, max = 0.991, and the distance is -1.986. It is
		// negative because it is min minus max; Update divides a likewise negative offset by it,
		// so the fraction comes out positive.
		volumeBarMinX = volumeBar.collider.bounds.min.x + 0.005f;
		volumeBarMaxX = volumeBar.collider.bounds.max.x - 0.009f;
		volumeBarDistance = volumeBarMinX - volumeBarMaxX;
		
		volumeSlider = GameObject.Find ("volume_slider");
		// The full scale must be read before the next line shrinks the slider to 0.01 on x.
		volumeSliderMaxScaleX = volumeSlider.gameObject.transform.localScale.x;
		volumeSlider.gameObject.transform.localScale = new Vector3(0.01f, volumeSlider.gameObject.transform.localScale.y, volumeSlider.gameObject.transform.localScale.z);
		
		//PROJECTOR
		projector = GameObject.Find ("Projector");
		p_cube = GameObject.Find ("Projection Color Cube");
		p_plane = GameObject.Find ("Projection Plane");
		p_light = GameObject.Find ("Projector Light");
		p_lampswall = GameObject.Find ("MT_wall_lamps");
		p_lightshaft = GameObject.Find ("MT_lightshaft");
		
		//INSIDE CINEMA
		c_backroom = GameObject.Find ("MT_backroom");
		c_cinemaentrance = GameObject.Find ("MT_Cinema Entrance");
		c_frontentrance = GameObject.Find ("MT_Front Entrance");
		c_seats = GameObject.Find ("MT_seats");
		c_speakers = GameObject.Find ("MT_speakers");
		c_theatercamera = GameObject.Find ("MT_theatercamera");
		c_theaterroom = GameObject.Find ("MT_theaterroom");
		c_theaterstairs = GameObject.Find ("MT_theaterstairs");
		c_screenbackground = GameObject.Find ("cinema_screen_background");
		
		//AUDIENCE
		c_vieweravatar = GameObject.Find ("mt_viewer_v2");
		
		//GET CINEMA SUBTITLES OBJECT
		subtitleComputerObj = GameObject.Find("SubtitleComputer");
		subtitleController = subtitleComputerObj.GetComponent<SubtitleController>();
		
		//POINTER
		spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = pointer_off;
		
		//PLAY - START IN HIDING MODE
		spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = play_on;
		play_isShowingOn = true;
		
		//MODE - START IN FLAT MODE
		spriteRenderer = Mode_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = mode_on;
		mode_isShowingOn = false;
		screenLeft.transform.localPosition = new Vector3(screenLeft.transform.localPosition.x, screenLeft.transform.localPosition.y, -3.0f);
		screenRight.transform.localPosition = new Vector3(screenRight.transform.localPosition.x, screenRight.transform.localPosition.y, -3.0f);
		screenBG.transform.localPosition = new Vector3(screenBG.transform.localPosition.x, screenBG.transform.localPosition.y, 8.64309f);
		screenLeft.transform.localScale = new Vector3(screenLeft.transform.localScale.x, screenLeft.transform.localScale.y, 0.0f);
		screenRight.transform.localScale = new Vector3(screenRight.transform.localScale.x, screenRight.transform.localScale.y, 0.0f);
		screenBG.transform.localScale = new Vector3(screenBG.transform.localScale.x, screenBG.transform.localScale.y, 0.0f);
		
		//LIGHTS - START IN CINEMA MODE
		spriteRenderer = Lights_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = cinema_off;
		lights_isShowingOn = true;
		
		//VOID
		spriteRenderer = Void_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = void_on;
		void_isShowingOn = true;
		
		//CHAIRS
		spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = chairs_on;
		chairs_isShowingOn = true;
		
		//ROTATION
		spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = rotation_off;
		rotation_isShowingOn = true;
		
		//SUBTITLES - START IN CINEMA MODE
		spriteRenderer = Subtitles_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = subtitles_off;
		subtitles_isShowingOn = false;
		
		// The panel begins hidden at zero scale; its real size is kept for reopening.
		originalComputerSize = Computer.gameObject.transform.localScale;
		Computer.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
		
		MiniComputer.SetActive(false);
		
		// Enabled so the first dwell on the menu cube can open the panel.
		MenuCubeCollider = MenuCube.GetComponent<BoxCollider>();
		MenuCubeCollider.enabled = true;
		
		// Sets volume to 1 and lights all five volume buttons, matching the 100% pattern used in
		// Update.
		setStartVolume();
		
		StartCoroutine(AnimatePointer());
	}
	
	/// <summary>
	/// Turns subtitles off and returns the screens to the flat layout. It finds the subtitle
	/// controller again rather than relying on the cached one. Lights, audience, playback and
	/// volume are left unchanged.
	/// </summary>
	public void ResetEverything(){
		subtitleComputerObj = GameObject.Find("SubtitleComputer");
		subtitleController = subtitleComputerObj.GetComponent<SubtitleController>();
		subtitleController.KillSubtitles();
		
		//SUBTITLES - START IN CINEMA MODE
		spriteRenderer = Subtitles_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = subtitles_off;
		subtitles_isShowingOn = false;
		
		//MODE - START IN FLAT MODE
		spriteRenderer = Mode_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = mode_on;
		mode_isShowingOn = false;
		screenLeft.transform.localPosition = new Vector3(screenLeft.transform.localPosition.x, screenLeft.transform.localPosition.y, -3.0f);
		screenRight.transform.localPosition = new Vector3(screenRight.transform.localPosition.x, screenRight.transform.localPosition.y, -3.0f);
		screenBG.transform.localPosition = new Vector3(screenBG.transform.localPosition.x, screenBG.transform.localPosition.y, 8.64309f);
		screenLeft.transform.localScale = new Vector3(screenLeft.transform.localScale.x, screenLeft.transform.localScale.y, 0.0f);
		screenRight.transform.localScale = new Vector3(screenRight.transform.localScale.x, screenRight.transform.localScale.y, 0.0f);
		screenBG.transform.localScale = new Vector3(screenBG.transform.localScale.x, screenBG.transform.localScale.y, 0.0f);
	}
	
	/// <summary>
	/// Runs one pass per frame after rendering, so it acts on the flags that the same frame's
	/// Update set from the raycast. While gaze holds, the pointer spins until pointerRotation
	/// decays to 1. The first completion opens the panel; later completions perform any selected
	/// button's action. With no hit, the dwell is reset. Separately, an open panel counts down and
	/// closes after 3 s.
	/// </summary>
	private IEnumerator AnimatePointer(){
		while (true){
			yield return new WaitForEndOfFrame();
			
			if(isHitting) {
				Debug.DrawRay(ray.origin, transform.TransformDirection(Vector3.forward), Color.green);
				
				//ANIMATE POINTER
				if(pointerRotation > 1.0f){
					pointerRotation = pointerRotation * 0.91f;
					// With the panel closed, the gaze can only be on the menu cube, so the spin
					// needs no selection.
					if(isComputerVisible == false){
						spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite  = pointer_on;
						Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
					} else {
						//CHECK IF SOMETHING IS SELECTED
						//PAUSE DETECT
						if(pause_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//PLAY DETECT
						else if(play_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//FORWARD DETECT
						else if(forward_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//FASTFOWORD DETECT
						else if(fastforward_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//REWIND DETECT
						else if(rewind_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//FASTREWIND DETECT
						else if(fastrewind_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//MODE DETECT
						else if(mode_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//LIGHTS DETECT
						else if(lights_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//VOID DETECT
						else if(void_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//CHAIRS DETECT
						else if(chairs_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//ROTATION DETECT
						else if(rotation_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//SUBTITLES DETECT
						else if(subtitles_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//EXIT DETECT
						else if(exit_isSelected){
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_on;
							Pointer.transform.Rotate(0,0,-pointerRotation, Space.World);
						}
						
						//NOTHING SPRITE
						else{
							spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = pointer_off;
							
							//FORWARD
							spriteRenderer = Forward_btn.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = forward_off;
							forward_isShowingOn = false;
							
							//FASTFORWARD
							spriteRenderer = FastForward_btn.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = fastforward_off;
							fastforward_isShowingOn = false;
							
							//REWIND
							spriteRenderer = Rewind_btn.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = rewind_off;
							rewind_isShowingOn = false;
							
							//FASTREWIND
							spriteRenderer = FastRewind_btn.GetComponent<SpriteRenderer>();
							spriteRenderer.sprite  = fastrewind_off;
							fastrewind_isShowingOn = false;
						}
					}
				} else if (pointerRotation <= 1.0f){
					spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = pointer_off;
					
					//SHOW COMPUTER
					if(isComputerVisible == false) {
						Computer.gameObject.transform.localScale = originalComputerSize;
						isComputerVisible = true;
						
						//TURN OFF OTHER POINTERS IF COMPUTER IS ON
						MenuCubeCollider.enabled = false;
						
						turnOffComputerCountdown = 3.0f;
					} else {
					//ACTIONS WHEN TURNED ON
						turnOffComputerCountdown = 3.0f;
						
						//PAUSE CLICK
						if(pause_isSelected == true){
							if(play_isShowingOn == true){
								spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = play_off;
								spriteRenderer = Pause_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = pause_on;
								play_isShowingOn = false;
							}
							pause_isSelected = false;
							
							MediaPlayer.Pause();
							debugText = "Pause";
							Debug.Log("Pause Activated");
						}
						//PLAY CLICK
						if(play_isSelected == true){
							if(play_isShowingOn == false){
								spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = play_on;
								spriteRenderer = Pause_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = pause_off;
								play_isShowingOn = true;
							}
							play_isSelected = false;
							
							MediaPlayer.Play();
							debugText = "Play";
							Debug.Log("Play Activated");
						}
						//FORWARD CLICK
						if(forward_isSelected == true){
							if(forward_isShowingOn == false){
								spriteRenderer = Forward_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = forward_on;
								forward_isShowingOn = true;
							}
							
							//RESET POINTER
							pointerRotation = 36.5f;
							Pointer.transform.localRotation = Quaternion.identity;
							
							// Milliseconds from the rounded position. If GetSeekPosition returns
							// 42600, positionSeconds is 43 and this seeks to 53000.
							MediaPlayer.SeekTo((int)(positionSeconds*1000)+10000);
							debugText = "Forward 10s";
							Debug.Log("Forward Activated");
						}
						//FASTFORWARD CLICK
						if(fastforward_isSelected == true){
							if(fastforward_isShowingOn == false){
								spriteRenderer = FastForward_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = fastforward_on;
								fastforward_isShowingOn = true;
							}
							
							//RESET POINTER
							pointerRotation = 36.5f;
							Pointer.transform.localRotation = Quaternion.identity;
							
							MediaPlayer.SeekTo((int)(positionSeconds*1000)+60000);
							debugText = "Forward 1m";
							Debug.Log("Fast Forward Activated");
						}
						//REWIND CLICK
						if(rewind_isSelected == true){
							if(rewind_isShowingOn == false){
								spriteRenderer = Rewind_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = rewind_on;
								rewind_isShowingOn = true;
							}
							
							//RESET POINTER
							pointerRotation = 36.5f;
							Pointer.transform.localRotation = Quaternion.identity;
							
							MediaPlayer.SeekTo((int)(positionSeconds*1000)-10000);
							debugText = "Rewind 10s";
							Debug.Log("Rewind Activated");
						}
						//FASTREWIND CLICK
						if(fastrewind_isSelected == true){
							if(fastrewind_isShowingOn == false){
								spriteRenderer = FastRewind_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = fastrewind_on;
								fastrewind_isShowingOn = true;
							}
							
							//RESET POINTER
							pointerRotation = 36.5f;
							Pointer.transform.localRotation = Quaternion.identity;
							
							MediaPlayer.SeekTo((int)(positionSeconds*1000)-60000);
							debugText = "Rewind 1m";
							Debug.Log("Fast Rewind Activated");
						}
						//MODE CLICK
						if(mode_isSelected == true){
							if(mode_isShowingOn == false){
								spriteRenderer = Mode_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = mode_off;
								mode_isShowingOn = true;
								screenLeft.transform.localPosition = new Vector3(screenLeft.transform.localPosition.x, screenLeft.transform.localPosition.y, 0.0f);
								screenRight.transform.localPosition = new Vector3(screenRight.transform.localPosition.x, screenRight.transform.localPosition.y, 0.0f);
								screenBG.transform.localPosition = new Vector3(screenBG.transform.localPosition.x, screenBG.transform.localPosition.y, 11.64309f);
								screenLeft.transform.localScale = new Vector3(screenLeft.transform.localScale.x, screenLeft.transform.localScale.y, 19.12530f);
								screenRight.transform.localScale = new Vector3(screenRight.transform.localScale.x, screenRight.transform.localScale.y, 19.12530f);
								screenBG.transform.localScale = new Vector3(screenBG.transform.localScale.x, screenBG.transform.localScale.y, 20.10908f);
								Debug.Log("Curved Screen");
							}else if(mode_isShowingOn == true){
								spriteRenderer = Mode_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = mode_on;
								mode_isShowingOn = false;
								screenLeft.transform.localPosition = new Vector3(screenLeft.transform.localPosition.x, screenLeft.transform.localPosition.y, -3.0f);
								screenRight.transform.localPosition = new Vector3(screenRight.transform.localPosition.x, screenRight.transform.localPosition.y, -3.0f);
								screenBG.transform.localPosition = new Vector3(screenBG.transform.localPosition.x, screenBG.transform.localPosition.y, 8.64309f);
								screenLeft.transform.localScale = new Vector3(screenLeft.transform.localScale.x, screenLeft.transform.localScale.y, 0.0f);
								screenRight.transform.localScale = new Vector3(screenRight.transform.localScale.x, screenRight.transform.localScale.y, 0.0f);
								screenBG.transform.localScale = new Vector3(screenBG.transform.localScale.x, screenBG.transform.localScale.y, 0.0f);
								Debug.Log("Flat Screen");
							}
							mode_isSelected = false;
						}
						//LIGHTS CLICK
						if(lights_isSelected == true){
							if(lights_isShowingOn == false){
								spriteRenderer = Lights_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = cinema_off;
								lights_isShowingOn = true;
								
								//PROJECTOR
								projector.SetActive(true);
								p_cube.SetActive(true);
								p_plane.SetActive(true);
								p_light.SetActive(true);
								p_lampswall.SetActive(true);
								p_lightshaft.SetActive(true);
								
								c_backroom.SetActive(true);
								c_cinemaentrance.SetActive(true);
								c_frontentrance.SetActive(true);
								c_seats.SetActive(true);
								c_speakers.SetActive(true);
								c_theatercamera.SetActive(true);
								c_theaterroom.SetActive(true);
								c_theaterstairs.SetActive(true);
								c_screenbackground.SetActive(true);
								
								//AUDIENCE
								c_vieweravatar.SetActive(true);
								
								debugText = "Cinema ON";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}else if(lights_isShowingOn == true){
								spriteRenderer = Lights_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = cinema_on;
								lights_isShowingOn = false;
								
								//PROJECTOR
								projector.SetActive(false);
								p_cube.SetActive(false);
								p_plane.SetActive(false);
								p_light.SetActive(false);
								p_lampswall.SetActive(false);
								p_lightshaft.SetActive(false);
								
								c_backroom.SetActive(false);
								c_cinemaentrance.SetActive(false);
								c_frontentrance.SetActive(false);
								c_seats.SetActive(false);
								c_speakers.SetActive(false);
								c_theatercamera.SetActive(false);
								c_theaterroom.SetActive(false);
								c_theaterstairs.SetActive(false);
								c_screenbackground.SetActive(false);
								
								//AUDIENCE
								c_vieweravatar.SetActive(false);
								
								// Turning the cinema off also turns the audience off and drops the
								// multiplayer connection, because audience mode requires the
								// cinema.
								if(void_isShowingOn == true){
									spriteRenderer = Void_btn.GetComponent<SpriteRenderer>();
									spriteRenderer.sprite  = void_off;
									void_isShowingOn = false;
									
									MultiplayerConnection.KillConnection();
									debugText = "Audience OFF";
									debugTextLog = debugText + "\r\n" + debugTextLog;
								}
								// Logged whenever the cinema is turned off, after the optional
								// audience entry.
								debugText = "Void ON";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}
							lights_isSelected = false;
						}
						//VOID CLICK
						if(void_isSelected == true){
							// The audience can be turned on only while the cinema is on. If the
							// cinema is off and the audience is off, the click just clears its
							// flag.
							if(void_isShowingOn == false && lights_isShowingOn == true){
								spriteRenderer = Void_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = void_on;
								void_isShowingOn = true;
								
								MultiplayerConnection.StartConnection();
								debugText = "Audience ON";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}else if(void_isShowingOn == true){
								spriteRenderer = Void_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = void_off;
								void_isShowingOn = false;
								
								MultiplayerConnection.KillConnection();
								debugText = "Audience OFF";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}
							void_isSelected = false;
						}
						//SUBTITLES CLICK
						if(subtitles_isSelected == true){
							if(subtitles_isShowingOn == false){
								spriteRenderer = Subtitles_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = subtitles_on;
								subtitles_isShowingOn = true;
								
								subtitleController.ShowSubtitles();
								
								debugText = "Subtitles ON";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}else if(subtitles_isShowingOn == true){
								spriteRenderer = Subtitles_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite  = subtitles_off;
								subtitles_isShowingOn = false;
								
								subtitleController.KillSubtitles();
								
								debugText = "Subtitles OFF";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}
							subtitles_isSelected = false;
						}
						//CHAIRS CLICK
						if(chairs_isSelected == true){
							// Recentre is delayed by a 3 s visible countdown on the button so the
							// user can look forward first. A second click stops the running
							// countdown and starts a new one in its place.
							if(resetRoutine != null) StopCoroutine(resetRoutine);
							resetCountdownTime = 3.0f;
							resetRoutine = ResetCountdown();
							StartCoroutine(resetRoutine);
							
							Debug.Log("Start Reset Countdown");
							chairs_isSelected = false;
						}
						//ROTATION CLICK
						if(rotation_isSelected == true){
							if(resetRotationRoutine != null) StopCoroutine(resetRotationRoutine);
							resetRotationCountdownTime = 3.0f;
							resetRotationRoutine = ResetRotationCountdown();
							StartCoroutine(resetRotationRoutine);
							
							Debug.Log("Start Rotation Countdown");
							rotation_isSelected = false;
						}
						//EXIT CLICK
						if(exit_isSelected == true){
							exit_isSelected = false;
							
							disableHitDetect = true;
							
							isHitting = false;
							isHittingVolume = false;
							
							MediaPlayer.Stop();
							MediaPlayer.UnLoad();
							
							Computer.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
							isComputerVisible = false;
							
							if(void_isShowingOn == true){
								MultiplayerConnection.KillConnection();
								debugText = "Audience OFF";
								debugTextLog = debugText + "\r\n" + debugTextLog;
							}
							
							Application.LoadLevel(1);
						}
					}
				}
			} else {
				// Losing gaze abandons the dwell: the spin amount and pointer orientation reset,
				// and the Hand is parked out of view.
				pointerRotation = 36.5f;
				Pointer.transform.localRotation = Quaternion.identity;
				Hand.transform.position = new Vector3(-500, -500, -500);
			}
			
			//HIDE COMPUTER
			if(isComputerVisible == true) {
				turnOffComputerCountdown -= Time.deltaTime;
				if(turnOffComputerCountdown <= 0.0f){
					Computer.gameObject.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
					isComputerVisible = false;
					
					MenuCubeCollider.enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Counts down from resetCountdownTime, set to 3 by the chairs click, showing 3, 2, 1 on the
	/// chairs button, then restores its sprite and recenters the head tracking once.
	/// </summary>
	private IEnumerator ResetCountdown(){
		while (true){
			yield return new WaitForEndOfFrame();
			resetCountdownTime -= Time.deltaTime;
			
			// The time is decremented before the checks, so the first pass at 60 fps sees about
			// 2.98 and shows reset_3. After about 1 s reset_2 appears, after about 2 s reset_1.
			if(resetCountdownTime <= 3.0f && resetCountdownTime > 2.0f) {
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_3;
			}else if(resetCountdownTime <= 2.0f && resetCountdownTime > 1.0f) {
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_2;
			}else if(resetCountdownTime <= 1.0f && resetCountdownTime > 0.0f) {
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_1;
			}else if(resetCountdownTime <= 0.0f) {
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = chairs_on;
				// Stopping the coroutine takes effect at its next yield, so the ResetView call
				// below still runs in this pass.
				StopCoroutine(resetRoutine);
				
				VrHeadTracking.instance.ResetView();
				
				Debug.Log("Reset Now");
			}
		}
	}
	
	/// <summary>
	/// Same timeline as ResetCountdown, on the rotation button. When it finishes, it recenters,
	/// blocks further view rotation and shows the mini computer.
	/// </summary>
	private IEnumerator ResetRotationCountdown(){
		while (true){
			yield return new WaitForEndOfFrame();
			resetRotationCountdownTime -= Time.deltaTime;
			
			if(resetRotationCountdownTime <= 3.0f && resetRotationCountdownTime > 2.0f) {
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_3;
			}else if(resetRotationCountdownTime <= 2.0f && resetRotationCountdownTime > 1.0f) {
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_2;
			}else if(resetRotationCountdownTime <= 1.0f && resetRotationCountdownTime > 0.0f) {
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = reset_1;
			}else if(resetRotationCountdownTime <= 0.0f) {
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite  = rotation_off;
				StopCoroutine(resetRotationRoutine);
				
				VrHeadTracking.instance.ResetView();
				// Blocking is applied after the recenter, so the view is locked at the reset
				// orientation.
				VrHeadTracking.instance.BlockView();
				
				MiniComputer.SetActive(true);
				
				debugText = "Rotation Blocked";
				debugTextLog = debugText + "\r\n" + debugTextLog;
			}
		}
	}
	
	/// <summary>
	/// Follows the head, refreshes the time readouts, then raycasts along the gaze and turns the
	/// name of the hit collider into flags for AnimatePointer. It also runs the bar's delayed seek.
	/// </summary>
	private void Update(){
		//UPDATE POSITION
		transform.position = rightcam.transform.position;
		transform.rotation = rightcam.transform.rotation;
		
		//VIDEO TIME UPDATE
		if(MediaPlayer.GetCurrentState().ToString() != "NOT_READY" && MediaPlayer.GetCurrentState().ToString() != "ERROR"){
			// GetDuration returning 125400 gives 125 s, and a seek position of 30600 gives 31 s.
			durationSeconds = Mathf.Round(MediaPlayer.GetDuration()/1000f);
			positionSeconds = Mathf.Round(MediaPlayer.GetSeekPosition()/1000f);
			timeText.text = durationSeconds.ToString() + " / " + positionSeconds.ToString();
			
			//MOVE VOLUME SLIDER
			volumeSlider.gameObject.transform.localScale = new Vector3(positionSeconds/durationSeconds, volumeSlider.gameObject.transform.localScale.y, volumeSlider.gameObject.transform.localScale.z);
		}
		
		//DATE
		date = DateTime.Now;
		dateText.text = date.ToString("HH:mm:ss");
		
		//ALWAYS VISIBLE ELEMENTS
		OurPlayerRot = transform.rotation;
		
		rayPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		ray = new Ray(rayPosition, transform.forward);
		
		RaycastHit hit;
        // Gaze reaches only 5 units. Farther colliders count as no hit, which clears isHitting and
        // lets the panel time out. A hit on a collider that is not part of the menu clears it too.
        if(Physics.Raycast(ray,out hit,5.0f)){
			// Cleared first, so a hit on a collider whose name matches none of the checks below
			// counts as no gaze.
			isHitting = false;
			//CLOSED COMPUTER
			if(hit.collider.name == "MenuCube" || hit.collider.name == "MenuCubeBox"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				isHitting = true;
			}
			//END CLOSED COMPUTER
			
			//OPEN COMPUTER
			//COMPUTER
			if(hit.collider.name == "computer_screen"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				//TURN OFF OTHER POINTERS IF COMPUTER IS ON
				isHittingVolume = false;
				play_isSelected = false;
				play_isBlocked = false;
				
				pause_isSelected = false;
				pause_isBlocked = false;
				
				forward_isSelected = false;
				forward_isBlocked = false;
				
				fastforward_isSelected = false;
				fastforward_isBlocked = false;
				
				rewind_isSelected = false;
				rewind_isBlocked = false;
				
				fastrewind_isSelected = false;
				fastrewind_isBlocked = false;
				
				mode_isSelected = false;
				mode_isBlocked = false;
				
				chairs_isSelected = false;
				chairs_isBlocked = false;
				
				rotation_isSelected = false;
				rotation_isBlocked = false;
				
				subtitles_isSelected = false;
				subtitles_isBlocked = false;
				
				void_isSelected = false;
				void_isBlocked = false;
				
				lights_isSelected = false;
				lights_isBlocked = false;
				
				exit_isSelected = false;
				exit_isBlocked = false;
			}
			//PAUSE BUTTON
			if(hit.collider.name == "pause_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(pause_isBlocked == false){
					pause_isSelected = true;
					pause_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//PLAY BUTTON
			if(hit.collider.name == "play_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(play_isBlocked == false){
					play_isSelected = true;
					play_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//FORWARD BUTTON
			if(hit.collider.name == "forward_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(forward_isBlocked == false){
					forward_isSelected = true;
					forward_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//FASTFORWARD BUTTON
			if(hit.collider.name == "fastforward_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(fastforward_isBlocked == false){
					fastforward_isSelected = true;
					fastforward_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//REWIND BUTTON
			if(hit.collider.name == "rewind_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(rewind_isBlocked == false){
					rewind_isSelected = true;
					rewind_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//FASTREWIND BUTTON
			if(hit.collider.name == "fastrewind_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(fastrewind_isBlocked == false){
					fastrewind_isSelected = true;
					fastrewind_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//MODE BUTTON
			if(hit.collider.name == "2dmode_but" && disableHitDetect == false){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(mode_isBlocked == false){
					mode_isSelected = true;
					mode_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//LIGHTS BUTTON
			if(hit.collider.name == "lights_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(lights_isBlocked == false){
					lights_isSelected = true;
					lights_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//VOID BUTTON
			if(hit.collider.name == "void_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(void_isBlocked == false){
					void_isSelected = true;
					void_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//SUBTITLES BUTTON
			if(hit.collider.name == "subtitles_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(subtitles_isBlocked == false){
					subtitles_isSelected = true;
					subtitles_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//CHAIRS BUTTON
			if(hit.collider.name == "chairs_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(chairs_isBlocked == false){
					chairs_isSelected = true;
					chairs_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//ROTATION BUTTON
			if(hit.collider.name == "rotation_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(rotation_isBlocked == false){
					rotation_isSelected = true;
					rotation_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//EXIT BUTTON
			if(hit.collider.name == "exit_but"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
				
				if(exit_isBlocked == false){
					exit_isSelected = true;
					exit_isBlocked = true;
					
					//RESET POINTER
					pointerRotation = 36.5f;
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			//VOLUME BUTTON
			if(hit.collider.name == "volume_bar"){
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				// Continuing the Start example, a hit at x = 0 gives moveDistanceX = -0.995, a
				// fraction of -0.995 / -1.986 ≈ 0.501, and with a slider max scale of 1 a seek
				// fraction of 0.501.
				var moveDistanceX = volumeBarMinX - hit.point.x;
				volumeBarPercentageHit = moveDistanceX / volumeBarDistance;
				volumeSliderPercentage = volumeSliderMaxScaleX * volumeBarPercentageHit;
				
				// Filled on the first frame the bar is hit and decremented later in each frame, so
				// the seek fires 0.25 s into a gaze on the bar, to the latest point. A miss or the
				// panel background cancels it.
				if(isHittingVolume == false) volumeActivateCountdown = 0.25f;
				isHittingVolume = true;
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
			}
			//VOLUME CONTROL BUTTONS
			if(hit.collider.name == "audio_0_btn" || hit.collider.name == "audio_25_btn" || hit.collider.name == "audio_50_btn" || hit.collider.name == "audio_75_btn" || hit.collider.name == "audio_100_btn") {
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				resetAudioButtons();
				
				//0%
				if(hit.collider.name == "audio_0_btn"){
					MediaPlayer.SetVolume(0.0f);
					GameObject audio_0_btn;
					audio_0_btn = GameObject.Find ("audio_0_btn");
					spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
				}
				//25%
				if(hit.collider.name == "audio_25_btn"){
	                GameObject audio_0_btn;
					audio_0_btn = GameObject.Find ("audio_0_btn");
					spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
					MediaPlayer.SetVolume(0.25f);
					GameObject audio_25_btn;
					audio_25_btn = GameObject.Find ("audio_25_btn");
					spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
				}
				//50%
				if(hit.collider.name == "audio_50_btn"){
	                GameObject audio_0_btn;
					audio_0_btn = GameObject.Find ("audio_0_btn");
					spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_25_btn;
					audio_25_btn = GameObject.Find ("audio_25_btn");
					spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
					MediaPlayer.SetVolume(0.5f);
					GameObject audio_50_btn;
					audio_50_btn = GameObject.Find ("audio_50_btn");
					spriteRenderer = audio_50_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
				}
				//75%
				if(hit.collider.name == "audio_75_btn"){
	                GameObject audio_0_btn;
					audio_0_btn = GameObject.Find ("audio_0_btn");
					spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_25_btn;
					audio_25_btn = GameObject.Find ("audio_25_btn");
					spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_50_btn;
					audio_50_btn = GameObject.Find ("audio_50_btn");
					spriteRenderer = audio_50_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
					MediaPlayer.SetVolume(0.75f);
					GameObject audio_75_btn;
					audio_75_btn = GameObject.Find ("audio_75_btn");
					spriteRenderer = audio_75_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
				}
				//100%
				if(hit.collider.name == "audio_100_btn"){
	                GameObject audio_0_btn;
					audio_0_btn = GameObject.Find ("audio_0_btn");
					spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_25_btn;
					audio_25_btn = GameObject.Find ("audio_25_btn");
					spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_50_btn;
					audio_50_btn = GameObject.Find ("audio_50_btn");
					spriteRenderer = audio_50_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
	                GameObject audio_75_btn;
					audio_75_btn = GameObject.Find ("audio_75_btn");
					spriteRenderer = audio_75_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
					
					MediaPlayer.SetVolume(1.0f);
					GameObject audio_100_btn;
					audio_100_btn = GameObject.Find ("audio_100_btn");
					spriteRenderer = audio_100_btn.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite  = audio_btn_on;
				}
				
				turnOffComputerCountdown = 3.0f;
				isHitting = true;
			}
			//END OPEN COMPUTER
			
		} else {
			isHitting = false;
			isHittingVolume = false;
		}
		
		// When the bar dwell expires, the seek runs and isHittingVolume is cleared. If gaze stays
		// on the bar, the next frame refills the countdown, so seeks repeat about every 0.25 s.
		if(isHittingVolume == true){
			volumeActivateCountdown -= Time.deltaTime;
			
			if(volumeActivateCountdown <= 0 && isHittingVolume == true){
				// Milliseconds from the whole-second duration. With 125 s and a fraction of 0.501
				// this is round(62625) = 62625.
				MediaPlayer.SeekTo((int)Mathf.Round(durationSeconds*1000*volumeSliderPercentage));
				
				//MOVE VOLUME SLIDER
				volumeSlider.gameObject.transform.localScale = new Vector3(volumeSliderPercentage, volumeSlider.gameObject.transform.localScale.y, volumeSlider.gameObject.transform.localScale.z);
				
				isHittingVolume = false;
			}
		}
	}
	
	/// <summary>
	/// Sets the starting level to full and lights all five buttons, the same display the 100%
	/// button produces.
	/// </summary>
	private void setStartVolume(){
		//SET 100% VOLUME
		MediaPlayer.SetVolume(1.0f);
		GameObject audio_0_btn;
		audio_0_btn = GameObject.Find ("audio_0_btn");
		spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_on;
		
		GameObject audio_25_btn;
		audio_25_btn = GameObject.Find ("audio_25_btn");
		spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_on;
		
		GameObject audio_50_btn;
		audio_50_btn = GameObject.Find ("audio_50_btn");
		spriteRenderer = audio_50_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_on;
		
		GameObject audio_75_btn;
		audio_75_btn = GameObject.Find ("audio_75_btn");
		spriteRenderer = audio_75_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_on;
		
		GameObject audio_100_btn;
		audio_100_btn = GameObject.Find ("audio_100_btn");
		spriteRenderer = audio_100_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_on;
	}
	
	/// <summary>
	/// Dims all five volume buttons. Callers relight the chosen level and those below it.
	/// </summary>
	private void resetAudioButtons(){
		//0%
		GameObject audio_0_btn;
		audio_0_btn = GameObject.Find ("audio_0_btn");
		spriteRenderer = audio_0_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_off;
		//25%
		GameObject audio_25_btn;
		audio_25_btn = GameObject.Find ("audio_25_btn");
		spriteRenderer = audio_25_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_off;
		//50%
		GameObject audio_50_btn;
		audio_50_btn = GameObject.Find ("audio_50_btn");
		spriteRenderer = audio_50_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_off;
		//75%
		GameObject audio_75_btn;
		audio_75_btn = GameObject.Find ("audio_75_btn");
		spriteRenderer = audio_75_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_off;
		//100%
		GameObject audio_100_btn;
		audio_100_btn = GameObject.Find ("audio_100_btn");
		spriteRenderer = audio_100_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite  = audio_btn_off;
	}
	
	private void OnGUI() {
	}
}
