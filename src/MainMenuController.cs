/*
 * Runs a touch-driven main menu: when a touch begins on Android, CheckTouch casts a ray from
 * MainCamera and picks an action by the name of the collider it hits. Most actions play a beep and
 * then do one of three things: slide the camera 11 units with iTween, open an external page and
 * quit, or fade picture and music out before loading a scene or quitting. The blockTween flag is
 * shared by every action. It is set when an action starts, and later touches do nothing until
 * iTweenComplete clears it. Tween completion callbacks are sent by name to the MenuButtons object.
 */
using UnityEngine;

/*
 * This is the base class for most applications. MonoBehaviour instances can be attached to Unity game objects to add executable functionality.
 * The MonoBehaviour class inherits from the Behaviour class to add the concept of enabled state.
 */
public class MainMenuController : MonoBehaviour {

    /// <summary>
    /// Static handle to the instance set in Awake; if several instances wake, the last one to wake
    /// is kept.
    /// </summary>
    public static MainMenuController Instance;

    public Camera MainCamera;
    public GameObject MenuButtons;

    /// <summary>
    /// These players are unloaded in both fade-complete methods before a new scene loads. The help,
    /// cinema and options screens are also rewound to 0 each time they are shown.
    /// </summary>
    public MediaPlayerCtrlSingle BackgroundMovie;
    public MediaPlayerCtrlSingle MenuMovie;
    public MediaPlayerCtrlSingle HelpScreen;
    public MediaPlayerCtrlSingle LoadCinemaScreen;
    public MediaPlayerCtrlSingle LoadOptionsScreen;

    public AudioClip music;
    public AudioClip beep;

    private AudioSource as_beep;
    private AudioSource as_music;

    /// <summary>
    /// True while a menu action is in progress. Every branch in CheckTouch checks it before acting,
    /// and only iTweenComplete sets it back to false.
    /// </summary>
    private bool blockTween = false;

    /// <summary>
    /// Looked up again by name on every touch that shows an ad, rather than cached in Start.
    /// </summary>
    private GameObject AdMob;
    private GoogleMobileAdsDemoScript googleMobileAdsDemoScript;

    /// <summary>
    /// Holds the latest action message, while debugTextLog prepends each new message with CRLF so
    /// the newest entry comes first.
    /// </summary>
    string debugText = "";
    string debugTextLog = "";

    /*
     * Awake is called when the script instance is being loaded.
     */
    void Awake()
    {
        Instance = this;
    }
    /*
     * Start is called just before any of the Update methods is called the first time.
     * Like the Awake function, Start is called exactly once in the lifetime of the script.
     * However, Awake is called when the script object is initialised, 
     * regardless of whether or not the script is enabled. 
     * Start may not be called on the same frame as Awake if the script is not enabled at initialisation time.
    */
    void Start () {
        // Keeps the device screen from dimming or locking while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Fade between levels.
        iTween.CameraFadeAdd();
        // The scene starts half faded and clears over 7 seconds.
        iTween.CameraFadeFrom(iTween.Hash("amount", 0.5, "time", 7, "delay", 0));

        // Grab the beep and background music audio sources.
        GameObject beepSound = GameObject.Find ("Beep Sound 2");
        // Assumes an object named "Beep Sound 2" exists; otherwise Find returns null and this line
        // throws.
        as_beep = beepSound.GetComponent<AudioSource> ();
        as_beep.audio.clip = beep;
        as_beep.audio.loop = false;
        // Non-looping, so each Play in CheckTouch gives a single beep.
        as_beep.audio.volume = 0.1F;
                
        GameObject backgroundMusic = GameObject.Find ("Background Music 2");
        as_music = backgroundMusic.GetComponent<AudioSource> ();
        as_music.audio.clip = music;
        as_music.audio.loop = true;
        as_music.audio.volume = 0.1F;
        // The music loops from scene start. The fades in CheckTouch find this same object again by
        // name to lower its volume.
        as_music.audio.Play ();     
    }
	
	/*
	 * Every frame that the script instance is enabled, Update is called just before animations are
     * evaluated and before physics is processed.It also runs OnAnimatorMove.
	 */
	void Update () {

		// Exit the app if the back key is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On Android the back key arrives as KeyCode.Escape.
            Application.Quit();
        }
		
        // Check for touch on the menu items and execute actions accordingly
        if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0) {
            // Only the first touch counts, and only in its Began phase, so a held finger fires
            // once.
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                CheckTouch(Input.GetTouch(0).position, "began");
            }
        }

    }

    /*
     * Cast a ray and Check if item is hit
     */
    void CheckTouch(Vector3 pos, string phase)
    {
        // MainCamera is the camera that the tweens move, so the ray follows wherever the menu
        // currently points.
        Ray ray = MainCamera.ScreenPointToRay(pos);
        RaycastHit hit;

        // Now go find what it is hitting
        if (Physics.Raycast(ray, out hit))
        {
            // Update always passes "began", so this is true for every call made from there.
            bool began = (phase == "began");
            
           if (hit.collider.name == "cinema_btn" && began) {
                debugText = "Hit Cinema";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    AdMob = GameObject.Find("AdMob");
                    googleMobileAdsDemoScript = AdMob.GetComponent<GoogleMobileAdsDemoScript> ();
                    googleMobileAdsDemoScript.ShowAd ();
                    // Places the cinema screen 10 units down, within the area the camera reaches
                    // after its 11-unit downward slide.
                    LoadCinemaScreen.transform.position = new Vector3 (0.0f, -10.0f, -4.323739f);
                    LoadCinemaScreen.Play ();								
                    // Rewinds to the start so a repeated visit plays from the beginning.
                    LoadCinemaScreen.SeekTo (0);					
                    // Slides the camera down 11 units. When the slide finishes, "iTweenComplete"
                    // is sent to MenuButtons.
                    iTween.MoveBy (MainCamera.gameObject, iTween.Hash ("y", -11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
                    iTween.CameraFadeAdd();
                    // Waits 5 seconds, then fades to black over 2, so the screen is black about 7
                    // seconds after the touch; loadMovieFadeOutComplete is then sent to
                    // MenuButtons.
                    iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 2, "delay", 5, "oncompletetarget", MenuButtons, "oncomplete", "loadMovieFadeOutComplete"));
                    GameObject backgroundMusic = GameObject.Find ("Background Music 2");
                    // Uses the same delay and time as the camera fade, so the music reaches
                    // silence at the same moment the picture turns black.
                    iTween.AudioTo(backgroundMusic, iTween.Hash("volume", 0, "time", 2, "delay", 5));
                    blockTween = true;
                }
            } else if (hit.collider.name == "play_btn" && began) {
                debugText = "Hit Play";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    AdMob = GameObject.Find("AdMob");
                    googleMobileAdsDemoScript = AdMob.GetComponent<GoogleMobileAdsDemoScript> ();
                    googleMobileAdsDemoScript.ShowAd ();
                    // Play only slides the camera 11 units left. It loads no scene and does no
                    // fade, so the flag clears once the slide ends.
                    iTween.MoveBy(MainCamera.gameObject, iTween.Hash("x", -11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
                    blockTween = true;
                }
            } else if (hit.collider.name == "options_btn" && began) {
                debugText = "Hit Options";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    AdMob = GameObject.Find("AdMob");
                    googleMobileAdsDemoScript = AdMob.GetComponent<GoogleMobileAdsDemoScript> ();
                    googleMobileAdsDemoScript.ShowAd ();
                    LoadOptionsScreen.Play();						
                    LoadOptionsScreen.SeekTo (0);
                    iTween.MoveBy (MainCamera.gameObject, iTween.Hash ("y", -11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
                    iTween.CameraFadeAdd();
                    // Same timing as the cinema branch, but the callback is
                    // loadOptionsFadeOutComplete, which loads a different scene.
                    iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 2, "delay", 5, "oncompletetarget", MenuButtons, "oncomplete", "loadOptionsFadeOutComplete"));
                    GameObject backgroundMusic = GameObject.Find ("Background Music 2");
                    iTween.AudioTo(backgroundMusic, iTween.Hash("volume", 0, "time", 2, "delay", 5));
                    blockTween = true;
                }
            } else if (hit.collider.name == "help_btn" && began) {
                debugText = "Hit Help";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    HelpScreen.Play();
                    HelpScreen.SeekTo (0);
                    // Help moves the camera up 11 units, and help_back_btn moves it down 11, so
                    // the pair returns the camera to where it started.
                    iTween.MoveBy(MainCamera.gameObject, iTween.Hash("y", 11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
                    blockTween = true;
                }
            } else if (hit.collider.name == "help_back_btn" && began) {
                debugText = "Hit Help Back";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    iTween.MoveBy(MainCamera.gameObject, iTween.Hash("y", -11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
                    blockTween = true;
                }
            } else if (hit.collider.name == "help_rate_btn" && began) {
                debugText = "Hit Rate";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    // Opens the store page and then quits at once. The flag is set first so no
                    // other action can start before the app exits.
                    Application.OpenURL ("market://details?id=com.example.cineveovr");
                    blockTween = true;
                    Application.Quit();
                }
            } else if (hit.collider.name == "help_guide_btn" && began) {
                debugText = "Hit Guide";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    Application.OpenURL ("http://www.vr-movies.example/guide.html");
                    blockTween = true;
                    Application.Quit();
                }
            } else if ((hit.collider.name == "drivein1_btn" || hit.collider.name == "drivein2_btn") && began) {
                debugText = "Hit Drive In";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    Application.OpenURL ("http://www.vr-movies.example/cineveo_vr_cinema_android.html");
                    blockTween = true;
                    Application.Quit();
                }
            } else if ((hit.collider.name == "ocean1_btn" || hit.collider.name == "ocean2_btn") && began) {
                debugText = "Hit Ocean";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    Application.OpenURL ("http://www.vr-movies.example/cineveo_vr_cinema_android.html");
                    blockTween = true;
                    Application.Quit();
                }
            } else if (hit.collider.name == "quit_btn" && began) {
                debugText = "Hit Quit";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                if (!blockTween) {
                    as_beep.audio.Play ();
                    iTween.CameraFadeAdd();
                    // Quit fades to black over 2 seconds with no delay, and cameraFadeOutComplete
                    // then exits the app.
                    iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 2, "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "cameraFadeOutComplete"));
                    GameObject backgroundMusic = GameObject.Find ("Background Music 2");
       				iTween.AudioTo(backgroundMusic, iTween.Hash("volume", 0, "time", 2, "delay", 0));
                    blockTween = true;
                }
            }
        }
    }

    /*
     * When the load options fade out completes
     */
    void loadOptionsFadeOutComplete() {  
        debugText = "Load Options Fade Out Completed";
        debugTextLog = debugText + "\r\n" + debugTextLog;
        // Every media player is unloaded before the scene change, in the same order in both
        // fade-complete methods.
        BackgroundMovie.UnLoad ();
        MenuMovie.UnLoad ();
        LoadOptionsScreen.UnLoad ();
        HelpScreen.UnLoad ();
        LoadCinemaScreen.UnLoad ();
        // Loads the scene at build index 2.
        Application.LoadLevel (2);
    }

    /// <summary>
    /// Repeats the cinema branch's slide, fade and music fade. It does not beep, show an ad,
    /// reposition the screen or set blockTween.
    /// </summary>
    public void initLoadMovie() {
        LoadCinemaScreen.Play ();								
        LoadCinemaScreen.SeekTo (0);					
        iTween.MoveBy (MainCamera.gameObject, iTween.Hash ("y", -11, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0, "oncompletetarget", MenuButtons, "oncomplete", "iTweenComplete"));
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(iTween.Hash("amount", 1, "time", 2, "delay", 5, "oncompletetarget", MenuButtons, "oncomplete", "loadMovieFadeOutComplete"));
        GameObject backgroundMusic = GameObject.Find ("Background Music 2");
        iTween.AudioTo(backgroundMusic, iTween.Hash("volume", 0, "time", 2, "delay", 5));
    }

    /*
     * When the load Movie fade out completes
     */
    void loadMovieFadeOutComplete() {      
        debugText = "Load Movie Fade Out Completed";
        debugTextLog = debugText + "\r\n" + debugTextLog;
        BackgroundMovie.UnLoad ();
        MenuMovie.UnLoad ();
        LoadOptionsScreen.UnLoad ();
        HelpScreen.UnLoad ();
        LoadCinemaScreen.UnLoad ();
        // Loads the scene at build index 3, the cinema path's target.
        Application.LoadLevel (3);
    }

    /*
     * When the camera fade out completes
     */
    public void cameraFadeOutComplete() {
      
        debugText = "Camera Fade Out Completed";
        debugTextLog = debugText + "\r\n" + debugTextLog;
        // Reached only after the quit fade has made the screen fully black.
        Application.Quit();
    }     

    /*
     * When any iTween for tweening the camera completes
     */
    public void iTweenComplete() {
      
        debugText = "Some Tween Completed";
        debugTextLog = debugText + "\r\n" + debugTextLog;
        // Lets CheckTouch accept the next menu touch. Any tween that names this callback
        // re-enables the menu.
        blockTween = false;
    }

    /*
     * OnGUI is called for rendering and handling GUI events.
     */
    void OnGUI() {
    }

}
