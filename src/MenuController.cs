/*
 * Runs a gaze-driven world-space menu: every frame a 5-unit ray is cast along this object's
 * forward direction, and the name of the collider it hits decides what happens. Gazing at the cube
 * shows the computer panel. The panel shrinks back to zero scale three seconds after the gaze
 * leaves every menu object. The pause and reset rows need their three buttons gazed at in order,
 * the audio row lights every button up to the one gazed at, and the volume bar rescales a slider
 * after a short dwell. Timers are float countdowns that the hit branches re-arm and the end of
 * Update decrements by Time.deltaTime.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Depends on scene objects looked up by name at runtime, such as volume_bar, volume_slider,
/// computer_screen and each button. GameObject.Find returns null when a name is missing, and the
/// member access that follows would then throw.
/// </summary>
public class MenuController : MonoBehaviour
{

    //============================================
    // PlayerRot static variable
    //============================================

    public static Quaternion OurPlayerRot;

    // Use this for initialization
    void Awake()
    {
    }

    /// <summary>
    /// Reads the slider's full width and the computer's scale before shrinking them, because both
    /// values are taken from the current transform and could not be recovered afterwards.
    /// </summary>
    void Start()
    {
        volumeBar = GameObject.Find("volume_bar");
        // The small insets pull the usable range inward from the collider edges, by 0.005 on the
        // left and 0.009 on the right.
        volumeBarMinX = volumeBar.collider.bounds.min.x + .005f;
        volumeBarMaxX = volumeBar.collider.bounds.max.x - .009f;
        // This is min minus max, so it is negative when the bar runs along +x. For example, with
        // min 0 and max 1 it is -1.
        volumeBarDistance = volumeBarMinX - volumeBarMaxX;

        volumeSlider = GameObject.Find("volume_slider");
        // The slider's x scale at 100 percent, which later scales the gaze fraction.
        volumeSliderMaxScaleX = volumeSlider.gameObject.transform.localScale.x;
        // Starts almost empty in x and keeps its y and z scale.
        volumeSlider.gameObject.transform.localScale = new Vector3(0.01f, volumeSlider.gameObject.transform.localScale.y, volumeSlider.gameObject.transform.localScale.z);

        originalComputerSize = Computer.gameObject.transform.localScale;
        // Hidden by zero scale; Update shows it again by assigning the saved scale.
        Computer.gameObject.transform.localScale = new Vector3(0, 0, 0);

        // The coroutine's loop never exits, so it runs for as long as this component is enabled.
        StartCoroutine(AnimateComputer());

        // All five audio buttons start lit.
        setStartVolume();
    }

    /// <summary>
    /// Alternates the computer_screen sprite on a cycle of about two seconds. At a counter of 0.5
    /// only the first test passes, so screen1 shows. At 1.5 screen1 is assigned and then
    /// overwritten by screen2 in the same pass. Once the counter passes 2, it drops back to 0. The
    /// loop keeps running while the panel is hidden and looks up computer_screen by name on each
    /// pass.
    /// </summary>
    IEnumerator AnimateComputer()
    {
        while (true)
        {
            // Resumes once per frame, after rendering.
            yield return new WaitForEndOfFrame();
            computerAniCounter += Time.deltaTime;
            if ((computerAniCounter > 0))
            {
                GameObject computer = GameObject.Find("computer_screen");
                spriteRenderer = computer.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = screen1;
            }
            if ((computerAniCounter > 1))
            {
                GameObject computer = GameObject.Find("computer_screen");
                spriteRenderer = computer.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = screen2;
            }
            // Resetting to 0 throws away the overshoot past 2, so each cycle runs up to one frame
            // longer than two seconds.
            if ((computerAniCounter > 2))
            {
                computerAniCounter = 0;
            }
        }
    }

    /// <summary>
    /// Every hit branch only sets flags and re-arms timers. The timer blocks after the raycast then
    /// count those timers down in the same frame, so their order relative to the hit tests matters.
    /// </summary>
    void Update()
    {

        //==================================================
        // Store current player rotation in PlayerRot
        //==================================================
        OurPlayerRot = transform.rotation;


        //==================================================
        // Rotate the pointer GameObject
        //==================================================
        Pointer.transform.Rotate(0, 0, Time.deltaTime * 50);


        if (movieReady)
        {
        }

        // ---- Start of raycast setups ---- 

        Ray _raycast = new Ray(transform.position, transform.forward);

        // Drawn only in the Scene view. Its direction is a unit vector, so the line is one unit
        // long, not the full five-unit test distance.
        Debug.DrawRay(_raycast.origin,transform.TransformDirection(Vector3.forward),Color.yellow);

        RaycastHit _hit;
        // Check distance to target and display info if hitting the Menu Cube or Computer
        if (Physics.Raycast(_raycast, out _hit, 5))
        {
            // Cleared first, so a hit on an object whose name matches none of the branches below
            // counts as a miss, and the hand is destroyed.
            isHitting = false;

            // Both paths re-arm the three-second countdown, so the panel stays open for as long as
            // the gaze rests on any menu object.
            if (_hit.collider.name == "MenuCube")
            {
                showHand(_hit);

                if (!isComputerVisible)
                {
                    // Restores the scale saved in Start.
                    Computer.gameObject.transform.localScale = originalComputerSize;
                    isComputerVisible = true;
                    turnOffComputerCountdown = 3;
                }
                else
                {
                    turnOffComputerCountdown = 3;
                }

                isHitting = true;
            }

            // Clearing the volume flag here cancels a pending slider update when the gaze slides
            // off the bar onto the screen.
            if (_hit.collider.name == "computer_screen")
            {
                showHand(_hit);

                turnOffComputerCountdown = 3;
                isHitting = true;
                isHittingVolume = false;
            }

            if (_hit.collider.name == "volume_bar")
            {
                showHand(_hit);

                // Example: min 0, max 1 and a hit at x 0.25 give -0.25 here. Dividing by the
                // distance of -1 gives a fraction of 0.25.
                float moveDistanceX = volumeBarMinX - _hit.point.x;
                // The fraction is not clamped, so a hit outside the inset range gives a value
                // below 0 or above 1.
                volumeBarPercentageHit = moveDistanceX / volumeBarDistance;
                // Written to the log on every frame the bar is hit.
                Debug.Log("Bar MinX=" + volumeBarMinX + "|Bar MaxX=" + volumeBarMaxX + "|Bar Dif=" + volumeBarDistance + "|Move Dif X=" + moveDistanceX + "|Move Perc X=" + volumeBarPercentageHit);
                
                // Only the target scale is computed here; the dwell block below applies it.
                volumeSliderPercentage = volumeSliderMaxScaleX * volumeBarPercentageHit;
                
                // The first frame on the bar starts the 0.25 s delay; later frames keep it running.
                // The slider is rescaled once the delay runs out while the volume flag is still
                // set, to the latest gaze point.
                if (!isHittingVolume)
                    volumeActivateCountdown = 0.25f;
                isHittingVolume = true;
                turnOffComputerCountdown = 3;
                isHitting = true;
            }

            // The three buttons must be gazed at in order. Each step is taken only if every
            // earlier button is selected and no later one is.
            if ((_hit.collider.name == "pause_but1") || (_hit.collider.name == "pause_but2") || (_hit.collider.name == "pause_but3"))
            {
                showHand(_hit);

                // Gazing again at a button that is already selected passes none of these tests, so
                // the selection timer is not refreshed.
                if ((_hit.collider.name == "pause_but1") && (!pause_but1_isSelected) && (!pause_but2_isSelected) && (!pause_but3_isSelected))
                {
                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_on;
                    pause_but1_isSelected = true;
                    selectButtonsCountdown = 3;
                }
                if ((_hit.collider.name == "pause_but2") && (pause_but1_isSelected) && (!pause_but2_isSelected) && (!pause_but3_isSelected))
                {
                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_on;
                    pause_but2_isSelected = true;
                    selectButtonsCountdown = 3;
                }
                // Completing the row turns all three buttons to button_all and cuts the timer to
                // one second, so the row clears shortly afterwards.
                if ((_hit.collider.name == "pause_but3") && (pause_but1_isSelected) && (pause_but2_isSelected) && (!pause_but3_isSelected))
                {
                    GameObject but1 = GameObject.Find("pause_but1");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;

                    GameObject but2 = GameObject.Find("pause_but2");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;

                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;
                    pause_but3_isSelected = true;
                    selectButtonsCountdown = 1;
                }

                turnOffComputerCountdown = 3;
                isHitting = true;
            }
            // Follows the same ordered three-step rule as the pause row and shares its timer.
            if ((_hit.collider.name == "reset_but1") || (_hit.collider.name == "reset_but2") || (_hit.collider.name == "reset_but3"))
            {
                showHand(_hit);

                if ((_hit.collider.name == "reset_but1") && (!reset_but1_isSelected) && (!reset_but2_isSelected) && (!reset_but3_isSelected))
                {
                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_on;
                    reset_but1_isSelected = true;
                    selectButtonsCountdown = 3;
                }
                if ((_hit.collider.name == "reset_but2") && (reset_but1_isSelected) && (!reset_but2_isSelected) && (!reset_but3_isSelected))
                {
                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_on;
                    reset_but2_isSelected = true;
                    selectButtonsCountdown = 3;
                }
                if ((_hit.collider.name == "reset_but3") && (reset_but1_isSelected) && (reset_but2_isSelected) && (!reset_but3_isSelected))
                {
                    GameObject but1 = GameObject.Find("reset_but1");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;

                    GameObject but2 = GameObject.Find("reset_but2");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;

                    spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = button_all;
                    reset_but3_isSelected = true;
                    selectButtonsCountdown = 1;

                    // Completing this row also shows reset_alert on reset_btn for three seconds,
                    // timed by its own countdown.
                    isHittingReset = true;
                    resetCountdown = 3;

                    GameObject resetBtn = GameObject.Find("reset_btn");
                    spriteRenderer = resetBtn.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = reset_alert;
                }

                turnOffComputerCountdown = 3;
                isHitting = true;
            }

            // Gazing at any audio button lights every button from 0 up to and including that one.
            if ((_hit.collider.name == "audio_0_btn") || (_hit.collider.name == "audio_25_btn") || (_hit.collider.name == "audio_50_btn") | (_hit.collider.name == "audio_75_btn") | (_hit.collider.name == "audio_100_btn"))
            {
                showHand(_hit);

                // Turning all five off first lets a lower choice darken the higher buttons. For
                // example, audio_50_btn leaves 0, 25 and 50 on and 75 and 100 off. This runs again
                // on every frame the gaze stays on the button.
                resetAudioButtons();

                if ((_hit.collider.name == "audio_0_btn"))
                {
                    GameObject but1 = GameObject.Find("audio_0_btn");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                }
                if ((_hit.collider.name == "audio_25_btn"))
                {
                    GameObject but1 = GameObject.Find("audio_0_btn");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but2 = GameObject.Find("audio_25_btn");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;
                }
                if ((_hit.collider.name == "audio_50_btn"))
                {
                    GameObject but1 = GameObject.Find("audio_0_btn");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but2 = GameObject.Find("audio_25_btn");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but3 = GameObject.Find("audio_50_btn");
                    spriteRenderer = but3.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;
                }

                if ((_hit.collider.name == "audio_75_btn"))
                {
                    GameObject but1 = GameObject.Find("audio_0_btn");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but2 = GameObject.Find("audio_25_btn");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but3 = GameObject.Find("audio_50_btn");
                    spriteRenderer = but3.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but4 = GameObject.Find("audio_75_btn");
                    spriteRenderer = but4.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;
                }

                if ((_hit.collider.name == "audio_100_btn"))
                {
                    GameObject but1 = GameObject.Find("audio_0_btn");
                    spriteRenderer = but1.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but2 = GameObject.Find("audio_25_btn");
                    spriteRenderer = but2.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but3 = GameObject.Find("audio_50_btn");
                    spriteRenderer = but3.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but4 = GameObject.Find("audio_75_btn");
                    spriteRenderer = but4.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;

                    GameObject but5 = GameObject.Find("audio_100_btn");
                    spriteRenderer = but5.GetComponent<SpriteRenderer>();
                    spriteRenderer.sprite = audio_btn_on;
                }

                turnOffComputerCountdown = 3;
                isHitting = true;
            }

        }
        else
        {
            // A miss also cancels a pending volume change, and the next hit on the bar starts the
            // 0.25 second dwell again.
            isHitting = false;
            isHittingVolume = false;
        }

        // Puts the normal reset sprite back on reset_btn three seconds after the reset row is
        // completed.
        if (isHittingReset)
        {
            resetCountdown -= Time.deltaTime;
            if (resetCountdown <= 0)
            {
                GameObject resetBtn = GameObject.Find("reset_btn");
                spriteRenderer = resetBtn.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = reset;

                isHittingReset = false;
            }
        }

        if (isHittingVolume)
        {
            volumeActivateCountdown -= Time.deltaTime;

            // Example: the first frame on the bar arms 0.25 s. After about 0.25 s of continued
            // gaze the slider takes the latest target scale.
            if ((volumeActivateCountdown <= 0) && (isHittingVolume))
            {
                volumeSlider.gameObject.transform.localScale = new Vector3(volumeSliderPercentage, volumeSlider.gameObject.transform.localScale.y, volumeSlider.gameObject.transform.localScale.z);
                // Clearing the flag makes continued gaze re-arm the dwell on the next frame, so
                // the slider follows the gaze in steps of about a quarter second.
                isHittingVolume = false;
            }
        }

        if (isHitting)
        {
            Debug.DrawRay(_raycast.origin,transform.TransformDirection(Vector3.forward),Color.green);

            // Uses the rotation stored at the top of this same Update, so the hand faces the way
            // this object does.
            HandClone.transform.rotation = OurPlayerRot;
        }
        else
        {
            // The hand is destroyed when the ray hits nothing or an object that is not part of
            // the menu.
            Destroy(HandClone); // Destroy Pointer
        }


        if (isComputerVisible)
        {
            // A menu hit has already set this to 3 earlier in the frame, so it only runs down once
            // the gaze leaves. The panel hides about three seconds after the last menu hit.
            turnOffComputerCountdown -= Time.deltaTime;
            if (turnOffComputerCountdown <= 0)
            {
                Computer.gameObject.transform.localScale = new Vector3(0, 0, 0);
                isComputerVisible = false;
            }
        }

        // A started row always has its first button selected, so checking only the two first flags
        // covers every partly or fully selected row. Both rows share one timer and clear together.
        // For example, pause_but1 at t=0 and reset_but1 at t=1 leave both rows selected until
        // about t=4.
        if (pause_but1_isSelected || reset_but1_isSelected)
        {
            selectButtonsCountdown -= Time.deltaTime;
            if (selectButtonsCountdown <= 0)
            {
                GameObject but1 = GameObject.Find("pause_but1");
                spriteRenderer = but1.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                pause_but1_isSelected = false;

                GameObject but2 = GameObject.Find("pause_but2");
                spriteRenderer = but2.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                pause_but2_isSelected = false;

                GameObject but3 = GameObject.Find("pause_but3");
                spriteRenderer = but3.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                pause_but3_isSelected = false;

                GameObject but4 = GameObject.Find("reset_but1");
                spriteRenderer = but4.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                reset_but1_isSelected = false;

                GameObject but5 = GameObject.Find("reset_but2");
                spriteRenderer = but5.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                reset_but2_isSelected = false;

                GameObject but6 = GameObject.Find("reset_but3");
                spriteRenderer = but6.GetComponent<SpriteRenderer>();
                spriteRenderer.sprite = button_off;
                reset_but3_isSelected = false;

                pauseCompleted = false;
            }
        }
    }

    /// <summary>
    /// Lights all five audio buttons. It runs once from Start.
    /// </summary>
    void setStartVolume()
    {

        GameObject but1 = GameObject.Find("audio_0_btn");
        spriteRenderer = but1.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_on;

        GameObject but2 = GameObject.Find("audio_25_btn");
        spriteRenderer = but2.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_on;

        GameObject but3 = GameObject.Find("audio_50_btn");
        spriteRenderer = but3.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_on;

        GameObject but4 = GameObject.Find("audio_75_btn");
        spriteRenderer = but4.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_on;

        GameObject but5 = GameObject.Find("audio_100_btn");
        spriteRenderer = but5.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_on;
    }

    /// <summary>
    /// Turns all five audio buttons off, so the caller can light the chosen prefix.
    /// </summary>
    void resetAudioButtons()
    {

        GameObject but1 = GameObject.Find("audio_0_btn");
        spriteRenderer = but1.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_off;

        GameObject but2 = GameObject.Find("audio_25_btn");
        spriteRenderer = but2.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_off;

        GameObject but3 = GameObject.Find("audio_50_btn");
        spriteRenderer = but3.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_off;

        GameObject but4 = GameObject.Find("audio_75_btn");
        spriteRenderer = but4.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_off;

        GameObject but5 = GameObject.Find("audio_100_btn");
        spriteRenderer = but5.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = audio_btn_off;
    }

    /// <summary>
    /// Keeps a single hand marker at the current hit point. It is created on the first hit and
    /// afterwards only moved.
    /// </summary>
    void showHand(RaycastHit _hit)
    {
        // Unity's bool conversion is false for a destroyed object as well as for null, so a new
        // hand is created after Update destroys the old one.
        if (!HandClone)
        {
            // The clone starts with the rotation stored at the start of this frame.
            HandClone = Instantiate(Hand, _hit.point, OurPlayerRot) as GameObject;
        }
        else
        {
            HandClone.transform.position = _hit.point;
        }
    }

    public enum ColourFormat
    {
        RGBA32,
        YCbCr_SD,
        YCbCr_HD
    }
    public GameObject Pointer; // a boxed pointer
    public TextMesh timeText; // Text mesh object

    public GameObject Hand; // handpointer for the menu selection
    /// <summary>
    /// The live hand instance: showHand creates or moves it, and Update rotates it or destroys it.
    /// </summary>
    GameObject HandClone;

    public GameObject Computer; // the computer O gameobject
    bool isHitting;
    /// <summary>
    /// The computer's scale as authored, captured before Start hides it.
    /// </summary>
    Vector3 originalComputerSize;
    bool isComputerVisible;
    /// <summary>
    /// Seconds left before the panel hides. Every menu hit sets it back to 3.
    /// </summary>
    float turnOffComputerCountdown;

    public Sprite screen1; // display_01 for yt screen 1
    public Sprite screen2; // display_02 for yt screen 2
    public Sprite screen3; // display_03 for yt screen 3

    public Sprite play; // ypause button play
    public Sprite pause; // youtube pause button

    public Sprite button_on; // pause all buttons ON
    public Sprite button_off; // pause all buttons OFF
    public Sprite button_all; // pause all buttons CHECK
    /// <summary>
    /// Within each row these become true in order 1, 2, 3. The timer block in Update clears all six
    /// together.
    /// </summary>
    bool pause_but1_isSelected;
    bool pause_but2_isSelected;
    bool pause_but3_isSelected;
    bool reset_but1_isSelected;
    bool reset_but2_isSelected;
    bool reset_but3_isSelected;
    /// <summary>
    /// Shared by the pause and reset rows: 3 seconds after a first or second step, 1 second after
    /// completion.
    /// </summary>
    float selectButtonsCountdown;
    bool pauseCompleted;

    public Sprite reset; // reset pause buttons
    public Sprite reset_alert; // reset button alert

    public Sprite audio_btn_on; // audio button ON
    public Sprite audio_btn_off; // audio button OFF     

    /// <summary>
    /// A scratch field overwritten on every sprite change. It holds only the most recently touched
    /// renderer.
    /// </summary>
    SpriteRenderer spriteRenderer;


    GameObject volumeBar;
    GameObject volumeSlider;
    /// <summary>
    /// The left end of the usable bar range in world x, fixed in Start.
    /// </summary>
    float volumeBarMinX;
    float volumeBarMaxX;
    float volumeSliderMaxScaleX;
    /// <summary>
    /// Negative when max is greater than min; the percentage calculation divides by it.
    /// </summary>
    float volumeBarDistance;
    /// <summary>
    /// The gaze position as a fraction of the usable range; it is not clamped.
    /// </summary>
    float volumeBarPercentageHit;
    /// <summary>
    /// True while a volume change is waiting out its dwell. It is cleared on a miss, on the
    /// computer screen, or once the change is applied.
    /// </summary>
    bool isHittingVolume;
    /// <summary>
    /// Dwell time left before the slider is rescaled, set to 0.25 s when the gaze first reaches the
    /// bar.
    /// </summary>
    float volumeActivateCountdown;
    /// <summary>
    /// The target x scale: the full width times the gaze fraction.
    /// </summary>
    float volumeSliderPercentage;


    //================================================================
    // View properties
    //================================================================

    public string _folder = "./movies/";
    public string _filename = "movie5.avi";

    public bool _loop = false;
    public bool _useAudioDelay = false;
    public bool _useAudioMixer = false;
    public bool _useDisplaySync = false;
    public bool _editorPreview = false;

    //================================================================
    // Playblack properties
    //================================================================
    public ColourFormat _colourFormat = ColourFormat.YCbCr_HD;

    public bool _loadOnStart = true;
    public bool _playOnStart = true;
    public float _volume = 1.0f;


    //================================================================
    // States
    //================================================================
    bool movieReady = false;
    /// <summary>
    /// Seconds into the current screen animation cycle, advanced by the coroutine.
    /// </summary>
    float computerAniCounter;


    /// <summary>
    /// True while reset_btn shows the alert sprite.
    /// </summary>
    bool isHittingReset;
    /// <summary>
    /// Seconds left on the alert, set to 3 when the reset row is completed.
    /// </summary>
    float resetCountdown;

}
