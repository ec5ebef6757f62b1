/*
 * Starts the movie picked in an earlier scene, then keeps the headset's image shift and IPD at
 * values read from a config file. Awake runs first and reads the path and type from the persisted
 * "Data Container" object, then calls startMovie. Start turns on black smear correction and loads
 * the shift and IPD settings. Every frame, Update pins the viewer to a fixed position and writes
 * the loaded settings back into the SDK if they have drifted. Status messages are collected in
 * debugTextLog along the way.
 */
using UnityEngine;
using VROne;
using System.IO;
using System;

public class DataLoader : MonoBehaviour {


    public MediaPlayerCtrl MediaPlayer;
    public GameObject Head;
    public GameObject CinemaScreen_Left;
    public GameObject CinemaScreen_Right;

    public string movieFile;
    public string movieType;

    GameObject viewer;
    /// <summary>
    /// The VROneSDK object is moved back to this world position every frame in Update, which undoes
    /// any movement of it.
    /// </summary>
    Vector3 initViewerPosition = new Vector3(-1.26884f, 2.308321f, -4.733445f);
    FileInfo file;
    string loadedSettingsData = null;
    /// <summary>
    /// These are target values that tweenImageShift copies back into the SDK whenever the SDK's own
    /// values differ from them.
    /// </summary>
    float setShift;
    float setIPD;

    GameObject subtitleComputerObj; 
    private SubtitleController subtitleController;

    string debugText = string.Empty;
    /// <summary>
    /// Each new message is prepended with a CRLF, so the newest entry is always at the top.
    /// </summary>
    string debugTextLog = string.Empty;

    void Awake() {
        try {
            // If the container object is not found, the GetComponent call throws. The catch below
            // then logs the error, and no movie starts.
            GameObject dataContainer = GameObject.Find("Data Container");
            DataContainer data = dataContainer.GetComponent<DataContainer>();
            Debug.Log(data.movieFile);

            if (dataContainer != null && data.movieFile != String.Empty) {
                movieFile = data.movieFile;
                movieType = data.movieType;
                startMovie();
            }

        } catch (Exception e) {
            debugText = "Error: " + e;
            debugTextLog = debugText + "\r\n" + debugTextLog;
        }
    }
    
    void Start() {

        debugText = "Starting";
        debugTextLog = debugText + "\r\n" + debugTextLog;

        // Update uses this reference every frame, so it must be found here in Start.
        viewer = GameObject.Find("VROneSDK");

        //Load Black smear correction
        BlackSmearCorrection blackSmearCorrection = viewer.GetComponent<BlackSmearCorrection>();
        BlackSmearCorrectionSetupZone blackSmearCorrectionSetupZone = viewer.GetComponent<BlackSmearCorrectionSetupZone>();
        // Both components are switched off, and then only BlackSmearCorrection is turned back on.
        // The setup zone stays disabled.
        blackSmearCorrection.enabled = false;
        blackSmearCorrectionSetupZone.enabled = false;
        blackSmearCorrection.enabled = true;
        
        LoadSettingsData();

    }

    void Update() {

        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();

        viewer.transform.position = initViewerPosition;

        tweenImageShift();
    }

    void tweenImageShift() {

        // This is an exact float comparison. For example, if the SDK's IPD becomes 0.07 while
        // setIPD is 0.064, the next frame restores 0.064 and logs a message.
        if (VROneSDK.sharedInstance.ImageShift != setShift || VROneSDK.sharedInstance.IPD != setIPD) {
            VROneSDK.sharedInstance.ImageShift = setShift;
            VROneSDK.sharedInstance.IPD = setIPD;

            debugText = "Loaded Shift and IPD applied";
            debugTextLog = debugText + "\r\n" + debugTextLog;
        }

    }

    void LoadSettingsData() {

        try {
            file = new System.IO.FileInfo(Application.persistentDataPath + "\\config.txt");

            // OpenText throws if the file is missing. That throw lands in the catch, which applies
            // the defaults.
            StreamReader funcIn_Config = System.IO.File.OpenText(Application.persistentDataPath + "\\config.txt");

            if (file.Exists) {
                debugText = "File exist";
                debugTextLog = debugText + "\r\n" + debugTextLog;

                String strIn_Config = funcIn_Config.ReadToEnd();
                funcIn_Config.Close();

                loadedSettingsData = strIn_Config;

                // Expected format is "shift;ipd", with a dot as the decimal point whatever the
                // device's locale. For example, "0.01;0.064" gives shift 0.01 and IPD 0.064. A
                // missing field or an unparsable number throws and falls back to the defaults.
                string[] splitConfigData = loadedSettingsData.Split(new string[] { ";" }, StringSplitOptions.None);

                // Only the first two fields are read, and any later fields are ignored.
                setShift = float.Parse(splitConfigData[0], System.Globalization.CultureInfo.InvariantCulture);
                setIPD = float.Parse(splitConfigData[1], System.Globalization.CultureInfo.InvariantCulture);

                VROneSDK.sharedInstance.ImageShift = setShift;
                VROneSDK.sharedInstance.IPD = setIPD;

                debugText = "Loaded data: " + setShift + " : " + setIPD;
                debugTextLog = debugText + "\r\n" + debugTextLog;
            }
            else if (!file.Exists) {
                debugText = "File not exist";
                debugTextLog = debugText + "\r\n" + debugTextLog;
                setDefaultShiftIPD();
            }

        } catch (Exception) {

            // A missing file, a missing field or an unparsable number all end up here.
            setDefaultShiftIPD();
        }
    }

    /// <summary>
    /// Sets both the SDK values and the target values, so tweenImageShift keeps the defaults in
    /// place instead of overwriting them.
    /// </summary>
    void setDefaultShiftIPD() {

        VROneSDK.sharedInstance.ImageShift = 0f;
        setShift = 0f;

        VROneSDK.sharedInstance.IPD = 0.064f;
        setIPD = 0.064f;

    }

    public void startMovie() {

        MediaPlayer.UnLoad();

        MenuController2 controller = Head.GetComponent<MenuController2>();
        controller.ResetEverything();

        MediaPlayer.Load("file://" + movieFile);
        MediaPlayer.Play();

        // In 2D mode, each eye's screen shows the full frame.
        if (movieType == "2D") {
            CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, 1);
            CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);

            CinemaScreen_Right.renderer.material.mainTextureScale = new Vector2(1, 1);
            CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);

        } else if (movieType == "3DSBS") {
            // In side-by-side mode, each screen samples half of the width. With scale 0.5 and
            // offset 0.5, the right screen gets u 0.5 to 1, and the left screen gets u 0 to 0.5.
            CinemaScreen_Right.renderer.material.mainTextureScale = new Vector2(0.5f, 1);
            CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);

            CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(0.5f, 1);
            CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
            
        } else if (movieType == "3DOU") {
            // In over-under mode, the left screen takes the top half, from v 0.5 to 1. The right
            // screen takes the bottom half, from v 0 to 0.5. Any unrecognised type leaves the
            // current UVs as they are.
            CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, 0.5f);
            CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0.5f);

            CinemaScreen_Right.renderer.material.mainTextureScale = new Vector2(1, 0.5f);
            CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);

        }

        debugText = "Playing: " + movieFile + " in " + movieType;
        debugTextLog = debugText + "\r\n" + debugTextLog;

    }

    void OnGUI() {
        
    }

}
