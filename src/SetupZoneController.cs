/*
 * Runs a settings screen steered by where the right eye camera points, with no clicks. Each frame
 * Update casts a ray from the camera's pose and acts on the name of the collider it hits. A size
 * button sets a target image shift that tweenImageShift eases the SDK's ImageShift toward. An IPD
 * button sets the SDK's IPD at once. Both rows light every button up to the chosen one. Resting
 * the gaze on the save button lets the AnimatePointer coroutine spin the pointer to a stop, then
 * write both values to config.txt and load another scene. Start must run first: it resets the
 * sprites, starts the coroutine and loads saved values or defaults.
 */
using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// All state lives in fields shared by two loops. Update records what the gaze is on in isHitting,
/// save_isSelected and save_isBlocked, and sets newShift and the IPD. The coroutine runs after each
/// frame's rendering, reads those flags and drives the pointer and the save.
/// </summary>
public class SetupZoneController : MonoBehaviour {
	
	/// <summary>
	/// Marker put at the ray's hit point and turned to match the camera while the gaze is on one of
	/// the named colliders. It is parked at (-500, -500, -500) when the ray hits nothing.
	/// </summary>
	public GameObject Hand;
	public GameObject Computer;
	/// <summary>
	/// Its sprite switches between pointer_on and pointer_off, and it spins about its local z axis
	/// during the save countdown.
	/// </summary>
	public GameObject Pointer;
	public Sprite pointer_on;
	public Sprite pointer_off;
	/// <summary>
	/// Sprites for the size_btn and ipd_btn objects. A row shows its choice by giving button_on to
	/// every button from 1 up to the chosen one and button_off to the rest.
	/// </summary>
	public Sprite button_on;
	public Sprite button_off;	
	
	private string newSettings;
	/// <summary>
	/// Raw text of config.txt from the last successful read in LoadSettingsData.
	/// </summary>
	private string loadedSettingsData;
	
	
	/// <summary>
	/// The VROneSDK object is forced back to this position in every Update, so other code cannot
	/// move the viewer while this screen runs.
	/// </summary>
	private Vector3 initViewerPosition = new Vector3(4.943966f, 0, 0);
	
	private GameObject viewer;
	/// <summary>
	/// Update copies this camera's position and rotation onto this object every frame. The ray's
	/// origin and direction come from that copied pose.
	/// </summary>
	private GameObject rightcam;
	
	/// <summary>
	/// Shared scratch field that every sprite change reassigns, so it holds whichever renderer was
	/// touched last. Code that changes the pointer sprite therefore fetches Pointer's renderer
	/// again first.
	/// </summary>
	private SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// Update sets this when the ray hits the settings screen, the save button or any size or IPD
	/// button, and clears it when the ray hits nothing. AnimatePointer reads it once per frame.
	/// </summary>
	private bool isHitting = false;
	private Ray ray;
	/// <summary>
	/// Set by a save button hit. It is cleared only by a Settings Screen hit or when the save runs.
	/// While it is true, the pointer shows pointer_on and spins.
	/// </summary>
	private bool save_isSelected = false;
	/// <summary>
	/// Degrees the pointer turns this frame. It starts at 36.5 and is multiplied by 0.91 each
	/// frame; a value of 1 or below ends the countdown.
	/// </summary>
	private float pointerRotation = 36.5f;
	
	/// <summary>
	/// This object's rotation after it is copied from the camera. It is applied to the hand so the
	/// marker faces the same way as the view.
	/// </summary>
	Quaternion OurPlayerRot;
	Vector3 rayPosition;
	
	
	/// <summary>
	/// debugText holds the latest status message. debugTextLog holds all of them, newest first,
	/// each followed by a CRLF line break.
	/// </summary>
	private string debugText = string.Empty;
	private string debugTextLog = string.Empty;
	
	/// <summary>
	/// Latch set together with save_isSelected on a save button hit, so staying on the button does
	/// not restart the countdown every frame. Only a Settings Screen hit clears it, so a second
	/// save needs the gaze to pass over the screen background first.
	/// </summary>
	[SerializeField]
	private bool save_isBlocked = false;
	
	/// <summary>
	/// Cached in Start. The rest of the code goes through VROne.VROneSDK.sharedInstance directly.
	/// </summary>
	private VROne.VROneSDK vrOneSDK;
	
	/// <summary>
	/// Copy of the SDK's ImageShift, read at the start of each tween step.
	/// </summary>
	private float currentShift;
	/// <summary>
	/// Target shift chosen by the size row or set by loading. tweenImageShift moves the SDK value
	/// toward it, and SaveSettingsData writes this target rather than the current SDK value.
	/// </summary>
	private float newShift = 0f;
	
	/// <summary>
	/// Points at config.txt. LoadSettingsData sets it before opening the file, and the save path
	/// replaces it just before SaveSettingsData writes through it. Both build the same path, so
	/// load and save use the same file.
	/// </summary>
	private FileInfo file;
	
	// Use this for initialization
	void Start () {
		
		vrOneSDK = VROne.VROneSDK.sharedInstance;
		
		// Found by name, so the scene needs an object called VROneSDK that carries both correction
		// components read below.
		viewer = GameObject.Find("VROneSDK");
		BlackSmearCorrection blackSmear = viewer.GetComponent<BlackSmearCorrection>();
		BlackSmearCorrectionSetupZone blackSmearSetupZone = viewer.GetComponent<BlackSmearCorrectionSetupZone>();
		
		// Both components are switched off, then only the setup zone variant is switched back on.
		// For this screen, BlackSmearCorrection is off and BlackSmearCorrectionSetupZone is on.
		blackSmear.enabled = false;
		blackSmearSetupZone.enabled = false;
		
		blackSmearSetupZone.enabled = true;
		
		rightcam = GameObject.Find("VROneSDKEyeRight");
		
		// The pointer starts in its idle look until a save countdown begins.
		spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = pointer_off;
		
		// Order matters here. initSliders turns every button off first, so LoadSettingsData and
		// setDefaultShiftIPD only have to turn buttons on. The coroutine starts before loading,
		// but its first yield is WaitForEndOfFrame, so its body first runs at the end of this
		// frame.
		initSliders();
		StartCoroutine(AnimatePointer());
		LoadSettingsData();
		
				
	}
	
	/// <summary>
	/// Reads "shift;ipd" from config.txt, lights the matching buttons in both rows and applies both
	/// values to the SDK. Any exception lands in the catch, which applies the defaults instead.
	/// That covers opening the file, a missing second field, an unparsable number, or a button
	/// object that cannot be found.
	/// </summary>
	void LoadSettingsData(){
		try {
			
			file = new FileInfo (Application.persistentDataPath + "\\config.txt");
			// The file is opened before the Exists check below. File.OpenText throws when the file
			// is absent, so a missing file normally goes to the catch instead of the else branch.
			// Both paths end in setDefaultShiftIPD.
			StreamReader reader = File.OpenText(Application.persistentDataPath + "\\config.txt");
			
			if(file.Exists){
				debugText = "File exist";
				debugTextLog = debugText + "\r\n"+ debugTextLog;
				
				// The reader is closed right after the whole text is read; this is the only path
				// that closes it.
				string info = reader.ReadToEnd();
				reader.Close();
				
				loadedSettingsData = info;
				
				// Splitting on ";" gives the shift in parts[0] and the IPD in parts[1]. The second
				// part keeps the line break added by WriteLine, which float.Parse accepts as
				// trailing white space under its default number style. Anything after a second ";"
				// is ignored.
				string[] parts = loadedSettingsData.Split(new string[] {";"}, System.StringSplitOptions.None);
				
				
				// InvariantCulture matches the save side, so a dot is the decimal point whatever
				// the device's locale.
				float loadedShift = float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture);
				float loadedIPD = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
				
				
				// Every IPD button whose value the loaded IPD reaches is lit, the same cumulative
				// look a gaze pick gives. Example: 0.058 passes 0.05, 0.053, 0.056 and 0.058, so
				// ipd_btn1 to ipd_btn4 turn on and the rest stay off from initSliders. A value
				// under 0.05 lights none.
				if(loadedIPD >= 0.05f)
				{
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.053f)
				{
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.056f)
				{
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.058f)
				{
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.06f)
				{
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.062f)
				{
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.064f)
				{
					GameObject buttonContainer7 = GameObject.Find("ipd_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.066f)
				{
					GameObject buttonContainer8 = GameObject.Find("ipd_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.068f)
				{
					GameObject buttonContainer9 = GameObject.Find("ipd_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedIPD >= 0.07f)
				{
					GameObject buttonContainer10 = GameObject.Find("ipd_btn10");
					spriteRenderer = buttonContainer10.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				
				
				// The size row counts the other way, since larger shifts belong to lower buttons.
				// Example: a shift of 0.005 is at or under every threshold from 0.035 down to
				// 0.005, so size_btn1 to size_btn7 light. A shift above 0.035 lights none, and
				// -0.01 lights all ten.
				if(loadedShift <= 0.035f)
				{
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.030f)
				{
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.025f)
				{
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.020f)
				{
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.015f)
				{
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.010f)
				{
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.005f)
				{
					GameObject buttonContainer7 = GameObject.Find("size_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= 0.000f)
				{
					GameObject buttonContainer8 = GameObject.Find("size_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= -0.005f)
				{
					GameObject buttonContainer9 = GameObject.Find("size_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(loadedShift <= -0.010f)
				{
					GameObject buttonContainer10 = GameObject.Find("size_btn10");
					spriteRenderer = buttonContainer10.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				
				// The loaded shift goes straight to the SDK and also becomes the tween target.
				// tweenImageShift then has no gap to close, and the view starts at the saved
				// shift.
				VROne.VROneSDK.sharedInstance.ImageShift = loadedShift;
				newShift = loadedShift;
				
				VROne.VROneSDK.sharedInstance.IPD = loadedIPD;
				
				debugText = "Loaded data: " + loadedShift + " : " + loadedIPD;
				debugTextLog = debugText + "\r\n"+ debugTextLog;
				
			}else if(!file.Exists){
				// This branch is only reached when opening the file above did not throw.
				debugText = "File not exist";
				debugTextLog = debugText + "\r\n"+ debugTextLog;
				
				setDefaultShiftIPD();
			}
			
			
		}catch(System.Exception e) {
			
			// A failure part way through, after some buttons were already lit, also ends here.
			// setDefaultShiftIPD sets all twenty sprites explicitly, so a half-drawn row from the
			// failed load is overwritten.
			setDefaultShiftIPD();
			
		 	debugText = "Error: " + e;
			debugTextLog = debugText + "\r\n"+ debugTextLog;
		}
		
	}
	
	/// <summary>
	/// Defaults are shift 0 and IPD 0.064. The rows are lit as a gaze pick of size_btn8 (shift 0)
	/// and ipd_btn7 (IPD 0.064) would light them. The shift is written to both the SDK and newShift
	/// so the tween holds it where it is.
	/// </summary>
	void setDefaultShiftIPD(){
		
		VROne.VROneSDK.sharedInstance.ImageShift = 0.0f;
		newShift = 0f;
		
		VROne.VROneSDK.sharedInstance.IPD = 0.064f;
		
		// Unlike the gaze handlers, this sets every size sprite on or off itself instead of
		// relying on an earlier reset. That is why it can also repair rows left half-lit by a
		// failed load.
		GameObject size_buttonContainer1 = GameObject.Find("size_btn1");
		spriteRenderer = size_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer2 = GameObject.Find("size_btn2");
		spriteRenderer = size_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer3 = GameObject.Find("size_btn3");
		spriteRenderer = size_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer4 = GameObject.Find("size_btn4");
		spriteRenderer = size_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer5 = GameObject.Find("size_btn5");
		spriteRenderer = size_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer6 = GameObject.Find("size_btn6");
		spriteRenderer = size_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer7 = GameObject.Find("size_btn7");
		spriteRenderer = size_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject size_buttonContainer8 = GameObject.Find("size_btn8");
		spriteRenderer = size_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		// size_btn9 and size_btn10 stay off because their shifts, -0.005 and -0.01, lie beyond the
		// default of 0.
		GameObject size_buttonContainer9 = GameObject.Find("size_btn9");
		spriteRenderer = size_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer10 = GameObject.Find("size_btn10");
		spriteRenderer = size_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer1 = GameObject.Find("ipd_btn1");
		spriteRenderer = ipd_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer2 = GameObject.Find("ipd_btn2");
		spriteRenderer = ipd_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer3 = GameObject.Find("ipd_btn3");
		spriteRenderer = ipd_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer4 = GameObject.Find("ipd_btn4");
		spriteRenderer = ipd_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer5 = GameObject.Find("ipd_btn5");
		spriteRenderer = ipd_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer6 = GameObject.Find("ipd_btn6");
		spriteRenderer = ipd_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		GameObject ipd_buttonContainer7 = GameObject.Find("ipd_btn7");
		spriteRenderer = ipd_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_on;
		
		// ipd_btn8 to ipd_btn10 stay off, since 0.064 is below their values of 0.066, 0.068 and
		// 0.070.
		GameObject ipd_buttonContainer8 = GameObject.Find("ipd_btn8");
		spriteRenderer = ipd_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer9 = GameObject.Find("ipd_btn9");
		spriteRenderer = ipd_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer10 = GameObject.Find("ipd_btn10");
		spriteRenderer = ipd_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
	}
	
	/// <summary>
	/// Writes newShift and the SDK's IPD to the file held in the file field, then leaves this
	/// screen. The field must be set. The save path in AnimatePointer rebuilds it just before
	/// calling, so its Exists reflects the disk at that moment.
	/// </summary>
	void SaveSettingsData(){
		
		StreamWriter configFile;
		
		// An existing file is deleted and created again, so after a save the file holds just the
		// one "shift;ipd" line that LoadSettingsData expects.
		if(!file.Exists){
		 	configFile = file.CreateText();
		}else{
			file.Delete();
		 	configFile = file.CreateText();
		}
		
		
		// The value saved is the chosen size's shift, the tween's target, rounded to three
		// decimals, so a save during the tween keeps the chosen setting.
		float shift = Round(newShift, 3);
		
		// Written as "shift;ipd" with a dot as the decimal point, the format LoadSettingsData
		// splits on ";".
		configFile.WriteLine(shift.ToString(System.Globalization.CultureInfo.InvariantCulture) +";"+ VROne.VROneSDK.sharedInstance.IPD.ToString(System.Globalization.CultureInfo.InvariantCulture));
		// Closing flushes the written line to disk before the scene change below.
		configFile.Close();
		
		// Loads the scene at build index 3 once the settings are on disk.
		Application.LoadLevel(3);
	}
	
	
	/// <summary>
	/// Rounds to the given number of decimals by scaling up, rounding to a whole number and scaling
	/// back. Example: Round(0.0349999, 3) gives 34.9999, then 35, then 0.035. Mathf.Round sends
	/// exact halves to the even neighbour.
	/// </summary>
	float Round(float value, int digits){
		float mult = Mathf.Pow(10.0f, digits);
		return Mathf.Round(value * mult) / mult;
	}
	
	/// <summary>
	/// Loops for the life of the component, one pass per frame, acting on flags Update set earlier
	/// that frame. While the gaze is on a named collider it shrinks pointerRotation. On the save
	/// button the pointer spins by that shrinking amount, and when it falls to 1 or below the save
	/// runs. When the ray misses, it resets the countdown and hides the hand.
	/// </summary>
	IEnumerator AnimatePointer(){
		while(true){
			
			// Waiting for the end of the frame puts each pass after that frame's Update, so the
			// flags read below are current.
			yield return new WaitForEndOfFrame();
			
			if(isHitting){
				// The decay runs whenever the gaze is on any named collider, not only the save
				// button. A new save hit must therefore reset pointerRotation to 36.5, which
				// Update does.
				if (pointerRotation > 1) {
					
					// Starting from 36.5, it takes 39 frames to reach 1 or below (36.5 × 0.91^39 ≈
					// 0.92). The per-frame turns, from about 33.2 down to about 0.92, add up to
					// roughly 360 degrees, close to one full turn.
					pointerRotation = pointerRotation * 0.91f;
					
					if(save_isSelected){
						
						// Pointer's renderer is fetched again because the shared spriteRenderer
						// field may still hold a button's renderer from Update.
						spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						// A negative angle about the local z axis, added on top of the earlier
						// frames' turns. Update and the miss branch undo the total by resetting
						// localRotation.
						Pointer.transform.Rotate( 0,0,-pointerRotation, Space.Self );
						
					}else{
						
						spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_off;
					}
					
				} else if (pointerRotation <= 1) {
					
					// Once the countdown is spent, the pointer goes back to pointer_off whether or
					// not a save follows.
					spriteRenderer = Pointer.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = pointer_off;
					
					if(save_isSelected){
						
						// Cleared before saving, so the save runs once per countdown even though
						// this branch is reached every later frame while pointerRotation stays at
						// or below 1.
						save_isSelected = false;
						
						// A fresh FileInfo reports the file's current existence. The one made in
						// LoadSettingsData can describe the file as it was when that object first
						// checked.
						file = new FileInfo (Application.persistentDataPath + "\\config.txt");
						
						debugText = "Loading: " + file;
						debugTextLog = debugText + "\r\n"+ debugTextLog;
						
						
						// These branches only log. SaveSettingsData makes the same check and
						// handles both cases.
						if(!file.Exists){
							debugText = "Creating file";
							debugTextLog = debugText + "\r\n"+ debugTextLog;
							
						}else{
							debugText = "Exists. Saving to file";
							debugTextLog = debugText + "\r\n"+ debugTextLog;
							
						}
						
						SaveSettingsData();
						
						debugText = "Save Activated";
						debugTextLog = debugText + "\r\n"+ debugTextLog;
						
					}
					
				}
			}else{
				
				// A miss puts pointerRotation back to 36.5 and the pointer back to no rotation, so
				// the countdown starts over the next time the ray hits something. The hand moves
				// to (-500, -500, -500), out of view. The save flags are left as they were.
				pointerRotation = 36.5f;
				
				Pointer.transform.localRotation = Quaternion.identity;
				Hand.transform.position = new Vector3(-500, -500, -500);
			}
		}
	}
	
	/// <summary>
	/// Sets all twenty button sprites to button_off. Start calls it before loading, so the load
	/// only has to turn buttons on.
	/// </summary>
	void initSliders(){
		
		GameObject size_buttonContainer1 = GameObject.Find("size_btn1");
		spriteRenderer = size_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer2 = GameObject.Find("size_btn2");
		spriteRenderer = size_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer3 = GameObject.Find("size_btn3");
		spriteRenderer = size_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer4 = GameObject.Find("size_btn4");
		spriteRenderer = size_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer5 = GameObject.Find("size_btn5");
		spriteRenderer = size_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer6 = GameObject.Find("size_btn6");
		spriteRenderer = size_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer7 = GameObject.Find("size_btn7");
		spriteRenderer = size_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer8 = GameObject.Find("size_btn8");
		spriteRenderer = size_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer9 = GameObject.Find("size_btn9");
		spriteRenderer = size_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer10 = GameObject.Find("size_btn10");
		spriteRenderer = size_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		// The IPD row is cleared the same way as the size row above.
		GameObject ipd_buttonContainer1 = GameObject.Find("ipd_btn1");
		spriteRenderer = ipd_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer2 = GameObject.Find("ipd_btn2");
		spriteRenderer = ipd_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer3 = GameObject.Find("ipd_btn3");
		spriteRenderer = ipd_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer4 = GameObject.Find("ipd_btn4");
		spriteRenderer = ipd_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer5 = GameObject.Find("ipd_btn5");
		spriteRenderer = ipd_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer6 = GameObject.Find("ipd_btn6");
		spriteRenderer = ipd_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer7 = GameObject.Find("ipd_btn7");
		spriteRenderer = ipd_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer8 = GameObject.Find("ipd_btn8");
		spriteRenderer = ipd_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer9 = GameObject.Find("ipd_btn9");
		spriteRenderer = ipd_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer10 = GameObject.Find("ipd_btn10");
		spriteRenderer = ipd_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
	}
	
	/// <summary>
	/// Per-frame gaze handling. It pins the viewer, aligns this object with the right eye camera,
	/// and casts a ray up to 5 units along its forward axis. It acts on the name of the collider
	/// hit, then steps the shift tween. A choice is made just by looking and is applied again on
	/// every frame the gaze stays on a button.
	/// </summary>
	void Update () {
		
		// Escape quits the application from this screen.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.Quit();
		}
		viewer.transform.position = initViewerPosition;
		// This object takes the camera's full pose, so its forward axis is the gaze direction used
		// for the ray.
		this.transform.position = rightcam.transform.position;
		this.transform.rotation = rightcam.transform.rotation;
		
		OurPlayerRot = this.transform.rotation;
		
		rayPosition = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		
		ray = new Ray(rayPosition,this.transform.forward);
		
		RaycastHit hit;
		// Only colliders within 5 units count. A hit on a collider whose name matches none of the
		// checks below leaves isHitting and the hand as they were.
		if(Physics.Raycast(ray, out hit, 5))
		{
			
			// The screen background shows the hand and clears both save flags. This is the only
			// place save_isBlocked is released, so a second save needs the gaze to cross the
			// background first.
			if(hit.collider.name == "Settings Screen"){
				
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				isHitting = true;
				
				save_isSelected = false;
				save_isBlocked = false;
			}
			
			if(hit.collider.name == "save_btn"){
				
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				isHitting = true;
				
				// The latch makes the countdown start once per visit. The first frame on the
				// button sets both flags and resets the countdown and the pointer; later frames
				// only move the hand.
				if(!save_isBlocked){
					
					save_isSelected = true;
					save_isBlocked = true;
					pointerRotation = 36.5f;
					
					Pointer.transform.localRotation = Quaternion.identity;
				}
			}
			
			// For any size button, the whole row is cleared and then lit from size_btn1 up to the
			// one hit, and newShift is set. Nothing is written to the SDK here; the tween moves
			// ImageShift toward the new target.
			if(hit.collider.name == "size_btn1" ||
				hit.collider.name == "size_btn2" ||
				hit.collider.name == "size_btn3" ||
				hit.collider.name == "size_btn4" ||
				hit.collider.name == "size_btn5" ||
				hit.collider.name == "size_btn6" ||
				hit.collider.name == "size_btn7" ||
				hit.collider.name == "size_btn8" ||
				hit.collider.name == "size_btn9" ||
				hit.collider.name == "size_btn10"
			){
				
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				resetSizeButtons();
				
				
				// The shift drops 0.005 per button. size_btn1 is 0.035, and size_btn n is 0.035 −
				// 0.005 × (n − 1), so size_btn8 is 0 and size_btn10 is −0.01.
				if(hit.collider.name == "size_btn1"){
					newShift = 0.035f;
					
					GameObject buttonContainer = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "size_btn2"){
					newShift = 0.03f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn3"){
					newShift = 0.025f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn4"){
					newShift = 0.02f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn5"){
					newShift = 0.015f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "size_btn6"){
					newShift = 0.01f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn7"){
					newShift = 0.005f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("size_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn8"){
					newShift = 0f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("size_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("size_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn9"){
					newShift = -0.005f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("size_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("size_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer9 = GameObject.Find("size_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "size_btn10"){
					newShift = -0.01f;
					
					GameObject buttonContainer1 = GameObject.Find("size_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("size_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("size_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("size_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("size_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("size_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("size_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("size_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer9 = GameObject.Find("size_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer10 = GameObject.Find("size_btn10");
					spriteRenderer = buttonContainer10.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				
				// This branch leaves save_isSelected as it was. So the coroutine keeps shrinking
				// pointerRotation here, and a countdown already under way is not cancelled.
				isHitting = true;
			}
			
			// Unlike the size row, the chosen IPD is written to the SDK at once, with no tween.
			if(hit.collider.name == "ipd_btn1" ||
				hit.collider.name == "ipd_btn2" ||
				hit.collider.name == "ipd_btn3" ||
				hit.collider.name == "ipd_btn4" ||
				hit.collider.name == "ipd_btn5" ||
				hit.collider.name == "ipd_btn6" ||
				hit.collider.name == "ipd_btn7" ||
				hit.collider.name == "ipd_btn8" ||
				hit.collider.name == "ipd_btn9" ||
				hit.collider.name == "ipd_btn10" 
			){
				
				Hand.transform.position = hit.point;
				Hand.transform.rotation = OurPlayerRot;
				
				resetIPDButtons();
				
				
				// IPD values are 0.050, 0.053 and 0.056, then rise by 0.002 per button up to 0.070
				// at ipd_btn10. The same values are the thresholds LoadSettingsData uses to
				// relight the row.
				if(hit.collider.name == "ipd_btn1"){
					VROne.VROneSDK.sharedInstance.IPD = 0.050f;
					
					GameObject buttonContainer = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "ipd_btn2"){
					VROne.VROneSDK.sharedInstance.IPD = 0.053f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "ipd_btn3"){
					VROne.VROneSDK.sharedInstance.IPD = 0.056f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "ipd_btn4"){
					VROne.VROneSDK.sharedInstance.IPD = 0.058f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "ipd_btn5"){
					VROne.VROneSDK.sharedInstance.IPD = 0.06f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
				}
				if(hit.collider.name == "ipd_btn6"){
					VROne.VROneSDK.sharedInstance.IPD = 0.062f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "ipd_btn7"){
					VROne.VROneSDK.sharedInstance.IPD = 0.064f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("ipd_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "ipd_btn8"){
					VROne.VROneSDK.sharedInstance.IPD = 0.066f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("ipd_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("ipd_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "ipd_btn9"){
					VROne.VROneSDK.sharedInstance.IPD = 0.068f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("ipd_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("ipd_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer9 = GameObject.Find("ipd_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				if(hit.collider.name == "ipd_btn10"){
					VROne.VROneSDK.sharedInstance.IPD = 0.070f;
					
					GameObject buttonContainer1 = GameObject.Find("ipd_btn1");
					spriteRenderer = buttonContainer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer2 = GameObject.Find("ipd_btn2");
					spriteRenderer = buttonContainer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer3 = GameObject.Find("ipd_btn3");
					spriteRenderer = buttonContainer3.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer4 = GameObject.Find("ipd_btn4");
					spriteRenderer = buttonContainer4.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer5 = GameObject.Find("ipd_btn5");
					spriteRenderer = buttonContainer5.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer6 = GameObject.Find("ipd_btn6");
					spriteRenderer = buttonContainer6.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer7 = GameObject.Find("ipd_btn7");
					spriteRenderer = buttonContainer7.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer8 = GameObject.Find("ipd_btn8");
					spriteRenderer = buttonContainer8.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer9 = GameObject.Find("ipd_btn9");
					spriteRenderer = buttonContainer9.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					
					GameObject buttonContainer10 = GameObject.Find("ipd_btn10");
					spriteRenderer = buttonContainer10.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
				}
				
				// As with the size row, save_isSelected is untouched, so a running save countdown
				// continues while the gaze is on an IPD button.
				isHitting = true;
			}
			
		}else {
			
			// A miss clears isHitting. The coroutine then resets the pointer and hides the hand,
			// while the save flags keep their values.
			isHitting = false;
		}
		
		// The tween runs every frame whether or not anything was hit, so ImageShift keeps moving
		// toward newShift after the gaze leaves the buttons.
		tweenImageShift();
	}
	
	/// <summary>
	/// Moves the SDK's ImageShift a fraction t of the way to newShift. The current value is read
	/// back on each call, so the remaining gap shrinks by that fraction every frame. Example: 10 s
	/// after start at 0.016 s per frame, t = 10 × 0.016 × 0.05 = 0.008, so a shift of 0 heading to
	/// 0.035 moves to 0.00028.
	/// </summary>
	void tweenImageShift(){
		currentShift = VROne.VROneSDK.sharedInstance.ImageShift;
		
		// t grows with the time since start and with frame length. Mathf.Lerp clamps it at 1,
		// after which the shift lands on the target in one frame. At a steady 60 frames per second
		// that takes about 1200 s, so just after start the shift moves very slowly.
		float lerpPos = Mathf.Lerp(currentShift, newShift, Time.time * (Time.deltaTime * 0.05f));
		
		VROne.VROneSDK.sharedInstance.ImageShift = lerpPos;
		

	}
	
	/// <summary>
	/// Turns all ten size sprites off so the caller can relight the row from size_btn1 to the
	/// chosen button. Update calls it on every frame the gaze is on a size button.
	/// </summary>
	void resetSizeButtons(){
		GameObject size_buttonContainer1 = GameObject.Find("size_btn1");
		spriteRenderer = size_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer2 = GameObject.Find("size_btn2");
		spriteRenderer = size_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer3 = GameObject.Find("size_btn3");
		spriteRenderer = size_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer4 = GameObject.Find("size_btn4");
		spriteRenderer = size_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer5 = GameObject.Find("size_btn5");
		spriteRenderer = size_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer6 = GameObject.Find("size_btn6");
		spriteRenderer = size_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer7 = GameObject.Find("size_btn7");
		spriteRenderer = size_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer8 = GameObject.Find("size_btn8");
		spriteRenderer = size_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer9 = GameObject.Find("size_btn9");
		spriteRenderer = size_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject size_buttonContainer10 = GameObject.Find("size_btn10");
		spriteRenderer = size_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
	}
	
	/// <summary>
	/// Same clearing step for the IPD row, called before Update relights ipd_btn1 up to the chosen
	/// button.
	/// </summary>
	void resetIPDButtons(){
		GameObject ipd_buttonContainer1 = GameObject.Find("ipd_btn1");
		spriteRenderer = ipd_buttonContainer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer2 = GameObject.Find("ipd_btn2");
		spriteRenderer = ipd_buttonContainer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer3 = GameObject.Find("ipd_btn3");
		spriteRenderer = ipd_buttonContainer3.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer4 = GameObject.Find("ipd_btn4");
		spriteRenderer = ipd_buttonContainer4.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer5 = GameObject.Find("ipd_btn5");
		spriteRenderer = ipd_buttonContainer5.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer6 = GameObject.Find("ipd_btn6");
		spriteRenderer = ipd_buttonContainer6.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer7 = GameObject.Find("ipd_btn7");
		spriteRenderer = ipd_buttonContainer7.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer8 = GameObject.Find("ipd_btn8");
		spriteRenderer = ipd_buttonContainer8.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer9 = GameObject.Find("ipd_btn9");
		spriteRenderer = ipd_buttonContainer9.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
		
		GameObject ipd_buttonContainer10 = GameObject.Find("ipd_btn10");
		spriteRenderer = ipd_buttonContainer10.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = button_off;
	}
	/// <summary>
	/// Empty, so this component draws no immediate-mode GUI.
	/// </summary>
	void OnGUI() {
    }
}
