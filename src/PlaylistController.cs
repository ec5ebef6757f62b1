/*
 * Runs a gaze-driven menu: each physics step casts a ray forward from this object and reacts to
 * the named collider it hits, keeping a hand marker at the hit point while that collider is the
 * screen or a button. Gazing at three power buttons in order turns the machine on. Each press must
 * come within the shared countdown of the one before. Two seconds later the power buttons are
 * removed and loadFiles fills up to four movie slots from the movies folder. Completing a slot's
 * own three-button row hands its file name to the Data Container and ends the scene through the
 * fade sphere.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Needs an AudioSource on its own GameObject for the one-shot clips. It finds every button, the
/// screen, the audio objects, the Data Container and the fade sphere by exact name at run time, so
/// renaming any of them in the scene breaks the lookup.
/// </summary>
public class PlaylistController : MonoBehaviour {
	/// <summary>
	/// Labels for the four movie slots. They are blank until power-up, then "&lt;EMPTY&gt;" unless
	/// loadFiles puts a file name there, and the third button of each row checks that text before
	/// starting a movie.
	/// </summary>
	public TextMesh movie1_text;
	public TextMesh movie2_text;
	public TextMesh movie3_text;
	public TextMesh movie4_text;

	public AudioClip bgSound;
	/// <summary>
	/// beep plays for the first two steps of any row; select plays for a completed movie row and
	/// for the finished power-up.
	/// </summary>
	public AudioClip beep;
	public AudioClip select;
	public AudioClip select2;
	public AudioClip welcome;
	public AudioClip selectmovie;

	/// <summary>
	/// Prefab for the gaze marker: showHand keeps one copy in HandClone and moves it, and
	/// FixedUpdate destroys it when the gaze leaves the screen and buttons.
	/// </summary>
	public GameObject Hand;
	private GameObject HandClone;

	public GameObject Computer;
	public GameObject TunnelLights;
	/// <summary>
	/// Taken from TunnelLights in Start, where it plays the start clip; it switches to the running
	/// clip when power-up completes.
	/// </summary>
	private Animator TunnelAnimator;
	private bool isHitting = false;
	private Vector3 originalComputerSize;

	/// <summary>
	/// ml_screen replaces the screen image at power-up. button_on marks the first two steps of a
	/// row, button_all all three buttons of a completed row, and button_off restores a group when
	/// its countdown runs out.
	/// </summary>
	public Sprite ml_screen;
	public Sprite button_on;
	public Sprite button_off;
	public Sprite button_all;

	/// <summary>
	/// Scratch reference reused by every sprite change; it carries nothing between uses.
	/// </summary>
	private SpriteRenderer spriteRenderer;

	/// <summary>
	/// Per-row progress flags: a button's flag can be set only when the ones before it in its row
	/// are set and the ones after are not, so each row is a strict first, second, third sequence.
	/// </summary>
	private bool power_btn1_isSelected = false;
	private bool power_btn2_isSelected = false;
	private bool power_btn3_isSelected = false;

	private bool movie1_btn1_isSelected = false;
	private bool movie1_btn2_isSelected = false;
	private bool movie1_btn3_isSelected = false;

	private bool movie2_btn1_isSelected = false;
	private bool movie2_btn2_isSelected = false;
	private bool movie2_btn3_isSelected = false;

	private bool movie3_btn1_isSelected = false;
	private bool movie3_btn2_isSelected = false;
	private bool movie3_btn3_isSelected = false;

	private bool movie4_btn1_isSelected = false;
	private bool movie4_btn2_isSelected = false;
	private bool movie4_btn3_isSelected = false;

	/// <summary>
	/// Set by the third power button and cleared once the two-second power-up delay has run.
	/// </summary>
	private bool isPowerOn = false;

	/// <summary>
	/// One timer shared by the power row and all four movie rows. Each first or second step sets it
	/// to 3 seconds and a completed row to 1 second. It counts down only while some row's first
	/// flag is set, and reaching zero clears that whole group. A new step on any movie row
	/// therefore also extends the deadline for the other rows.
	/// </summary>
	private float selectButtonsCountdown = -1f;
	/// <summary>
	/// Seconds since power-on. It is not reset because the power row can complete only once: its
	/// buttons are deactivated afterwards.
	/// </summary>
	private float powerUpCountdown = 0f;

	private AudioSource as_bgsound;
	/// <summary>
	/// Looping voice source on the audio_welcome object: it plays the welcome clip from Start,
	/// switches to selectmovie at power-up and stops when a movie is chosen.
	/// </summary>
	private AudioSource as_welcome;

	/// <summary>
	/// Bare names of the accepted video files. The list is null until loadFiles runs at power-up,
	/// and index k feeds slot k+1.
	/// </summary>
	private List<string> fileNames;
	private bool isMovie1Selected = false;
	private bool isMovie2Selected = false;
	private bool isMovie3Selected = false;
	private bool isMovie4Selected = false;
	private float playMovie1Countdown = 0f;
	private float playMovie2Countdown = 0f;
	private float playMovie3Countdown = 0f;
	private float playMovie4Countdown = 0f;

	GameObject fileBrowser;

	void Start() {
		fileBrowser = GameObject.Find("File Browser");
		// Hidden by scaling to zero rather than deactivating, so GameObject.Find, which returns
		// only active objects, can still find it at power-up.
		fileBrowser.gameObject.transform.localScale = new Vector3(0, 0, 0);

		originalComputerSize	= Computer.gameObject.transform.localScale;
		TunnelAnimator = TunnelLights.GetComponent<Animator>();
		TunnelAnimator.Play("tunnel_lights_start");

		movie1_text.text = string.Empty;
		movie2_text.text = string.Empty;
		movie3_text.text = string.Empty;
		movie4_text.text = string.Empty;

		// All twelve movie buttons start invisible and without colliders, so the ray cannot select
		// them before power-up. They stay active, so the power-up code can still find them by
		// name.
		GameObject go = GameObject.Find("movie1_btn1");
		go.renderer.enabled = false;
		go.collider.enabled = false;

		GameObject go2 = GameObject.Find("movie1_btn2");
		go2.renderer.enabled = false;
		go2.collider.enabled = false;

		GameObject go3 = GameObject.Find("movie1_btn3");
		go3.renderer.enabled = false;
		go3.collider.enabled = false;

		GameObject go4 = GameObject.Find("movie2_btn1");
		go4.renderer.enabled = false;
		go4.collider.enabled = false;

		GameObject go5 = GameObject.Find("movie2_btn2");
		go5.renderer.enabled = false;
		go5.collider.enabled = false;

		GameObject go6 = GameObject.Find("movie2_btn3");
		go6.renderer.enabled = false;
		go6.collider.enabled = false;

		GameObject go7 = GameObject.Find("movie3_btn1");
		go7.renderer.enabled = false;
		go7.collider.enabled = false;

		GameObject go8 = GameObject.Find("movie3_btn2");
		go8.renderer.enabled = false;
		go8.collider.enabled = false;

		GameObject go9 = GameObject.Find("movie3_btn3");
		go9.renderer.enabled = false;
		go9.collider.enabled = false;

		GameObject go10 = GameObject.Find("movie4_btn1");
		go10.renderer.enabled = false;
		go10.collider.enabled = false;

		GameObject go11 = GameObject.Find("movie4_btn2");
		go11.renderer.enabled = false;
		go11.collider.enabled = false;

		GameObject go12 = GameObject.Find("movie4_btn3");
		go12.renderer.enabled = false;
		go12.collider.enabled = false;

		// The welcome voice loops at 0.6 volume on its own source, while this object's source, set
		// to 0.7, plays the one-shot beeps and selects.
		GameObject go13 = GameObject.Find("audio_welcome");
		as_welcome = go13.GetComponent<AudioSource>();
		as_welcome.audio.clip = welcome;
		as_welcome.audio.loop = true;
		as_welcome.audio.volume = .6f;
		as_welcome.audio.Play();

		audio.volume = .7f;
	}

	void FixedUpdate () {
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		// The ray starts 0.1 units along world x from this object and follows its forward axis;
		// hits count only within 10 units.
		Vector3 pos = new Vector3(transform.position.x-.1f, transform.position.y, transform.position.z);
		Ray ray = new Ray(pos, transform.forward);
		// Debug.DrawRay draws just the unit direction vector, so the yellow line is 1 unit long
		// although the cast reaches 10; it is drawn green below while the screen or a button is
		// hit.
		Debug.DrawRay(ray.origin, transform.TransformDirection(Vector3.forward), Color.yellow);
		RaycastHit _hit;

		// isHitting is cleared on every step and set again only by a hit on the screen or a
		// button, so the hand cursor goes when the gaze moves onto any other collider.
		if(Physics.Raycast (ray, out _hit, 10f)) {
			isHitting = false;

			if(_hit.collider.name == "OVRPlayerController Menu") {
				// Turning this collider off means later rays no longer stop on it.
				_hit.collider.GetComponent<Collider>().enabled = false;
			}

			// SCREEN
			if(_hit.collider.name == "pl_screen") {
				showHand(_hit);
				isHitting = true;
			}

			// POWER BUTTON BUTTONS
			if(_hit.collider.name == "power_btn1" || _hit.collider.name == "power_btn2" || _hit.collider.name == "power_btn3") {
				showHand(_hit);
				// Only the first button can start a row, and only when nothing in the row is set.
				// Gazing at a lit button again does nothing, because every branch requires its own
				// flag to still be false.
				if(_hit.collider.name == "power_btn1" && !power_btn1_isSelected && !power_btn2_isSelected && !power_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					power_btn1_isSelected = true;
					// Opens a 3-second window to reach the next button. For example, gazing at
					// power_btn2 at 2.5 s lights it and restarts the window; if nothing follows,
					// at 5.5 s the reset block turns all three off.
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "power_btn2" && power_btn1_isSelected && !power_btn2_isSelected && !power_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					power_btn2_isSelected = true;
					selectButtonsCountdown = 3;
				}
				// Completing the row only arms the power-up; the menu switch happens two seconds
				// later in the isPowerOn block.
				if(_hit.collider.name == "power_btn3" && power_btn1_isSelected && power_btn2_isSelected && !power_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					GameObject go = GameObject.Find("power_btn1");
					spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;

					GameObject go2 = GameObject.Find("power_btn2");
					spriteRenderer = go2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;

					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					power_btn3_isSelected = true;

					// With a 1-second countdown, the reset block turns all three buttons back to
					// button_off and clears their flags about a second before the power-up block
					// removes them.
					selectButtonsCountdown = 1f;

					isPowerOn = true;
				}

				isHitting = true;
			}

			// MOVIE 1 BUTTONS
			if(_hit.collider.name == "movie1_btn1" || _hit.collider.name == "movie1_btn2" || _hit.collider.name == "movie1_btn3") {
				showHand(_hit);
				// Same three-step sequence as the power row, but the third step plays select and
				// can start a movie.
				if(_hit.collider.name == "movie1_btn1" && !movie1_btn1_isSelected && !movie1_btn2_isSelected && !movie1_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie1_btn1_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie1_btn2" && movie1_btn1_isSelected && !movie1_btn2_isSelected && !movie1_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();

					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie1_btn2_isSelected = true;
					selectButtonsCountdown = 3f;
				}

				if(_hit.collider.name == "movie1_btn3" && movie1_btn1_isSelected && movie1_btn2_isSelected && !movie1_btn3_isSelected) {
					audio.clip = select;
					audio.loop = false;
					audio.Play();

					GameObject go = GameObject.Find("movie1_btn1");
					spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					GameObject go2 = GameObject.Find("movie1_btn2");
					spriteRenderer = go2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					movie1_btn3_isSelected = true;

					selectButtonsCountdown = 1f;

					// The slot text guards the fileNames index: a slot keeps "<EMPTY>" when
					// loadFiles found fewer files than its position. A completed row on an empty
					// slot still lights up and then times out without starting anything.
					if(movie1_text.text != "<EMPTY>") {
						// Hides the browser, silences both voice sources, stores the file name in
						// the Data Container and calls EndScene, leaving the scene change to
						// ScreenFadeInOut.
						fileBrowser.gameObject.transform.localScale = new Vector3(0, 0, 0);
						GameObject go3 = GameObject.Find("audio_intro");
						AudioSource as_intro = go3.GetComponent<AudioSource>();
						as_intro.Stop();
						as_welcome.audio.Stop();
						GameObject go4 = GameObject.Find("Data Container");
						DataContainer data_container = go4.GetComponent<DataContainer>();
						// movieFile receives only the file name, without the ./movies folder.
						data_container.movieFile = fileNames[0];
						GameObject go5 = GameObject.Find("fadeSphere");
						ScreenFadeInOut screenFade = go5.GetComponent<ScreenFadeInOut>();
						screenFade.EndScene();

					}
				}

				isHitting = true;
			}

			// MOVIE 2 BUTTONS
			if(_hit.collider.name == "movie2_btn1" || _hit.collider.name == "movie2_btn2" || _hit.collider.name == "movie2_btn3") {
				showHand(_hit);
				if(_hit.collider.name == "movie2_btn1" && !movie2_btn1_isSelected && !movie2_btn2_isSelected && !movie2_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie2_btn1_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie2_btn2" && movie2_btn1_isSelected && !movie2_btn2_isSelected && !movie2_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();

					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie2_btn2_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie2_btn3" && movie2_btn1_isSelected && movie2_btn2_isSelected && !movie2_btn3_isSelected) {
					audio.clip = select;
					audio.loop = false;
					audio.Play();
					
					GameObject go = GameObject.Find("movie2_btn1");
					spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					GameObject go2 = GameObject.Find("movie2_btn2");
					spriteRenderer = go2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					movie2_btn3_isSelected = true;

					selectButtonsCountdown = 1f;

					// Slot 2 maps to fileNames[1]; the four rows differ only in this index and
					// their label.
					if(movie2_text.text != "<EMPTY>") {
						fileBrowser.gameObject.transform.localScale = new Vector3(0, 0, 0);
						GameObject go3 = GameObject.Find("audio_intro");
						AudioSource as_intro = go3.GetComponent<AudioSource>();
						as_intro.Stop();
						as_welcome.audio.Stop();
						GameObject go4 = GameObject.Find("Data Container");
						DataContainer data_container = go4.GetComponent<DataContainer>();
						data_container.movieFile = fileNames[1];
						GameObject go5 = GameObject.Find("fadeSphere");
						ScreenFadeInOut screenFade = go5.GetComponent<ScreenFadeInOut>();
						screenFade.EndScene();
					}
				}

				isHitting = true;
			}

			// MOVIE 3 BUTTONS
			if(_hit.collider.name == "movie3_btn1" || _hit.collider.name == "movie3_btn2" || _hit.collider.name == "movie3_btn3") {
				showHand(_hit);
				if(_hit.collider.name == "movie3_btn1" && !movie3_btn1_isSelected && !movie3_btn2_isSelected && !movie3_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie3_btn1_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie3_btn2" && movie3_btn1_isSelected && !movie3_btn2_isSelected && !movie3_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();

					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie3_btn2_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie3_btn3" && movie3_btn1_isSelected && movie3_btn2_isSelected && !movie3_btn3_isSelected) {
					audio.clip = select;
					audio.loop = false;
					audio.Play();
					
					GameObject go = GameObject.Find("movie3_btn1");
					spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					GameObject go2 = GameObject.Find("movie3_btn2");
					spriteRenderer = go2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					movie3_btn3_isSelected = true;

					selectButtonsCountdown = 1f;

					if(movie3_text.text != "<EMPTY>") {
						fileBrowser.gameObject.transform.localScale = new Vector3(0, 0, 0);
						GameObject go3 = GameObject.Find("audio_intro");
						AudioSource as_intro = go3.GetComponent<AudioSource>();
						as_intro.Stop();
						as_welcome.audio.Stop();
						GameObject go4 = GameObject.Find("Data Container");
						DataContainer data_container = go4.GetComponent<DataContainer>();
						data_container.movieFile = fileNames[2];
						GameObject go5 = GameObject.Find("fadeSphere");
						ScreenFadeInOut screenFade = go5.GetComponent<ScreenFadeInOut>();
						screenFade.EndScene();
					}
				}

				isHitting = true;
			}

			// MOVIE 4 BUTTONS
			if(_hit.collider.name == "movie4_btn1" || _hit.collider.name == "movie4_btn2" || _hit.collider.name == "movie4_btn3") {
				showHand(_hit);
				if(_hit.collider.name == "movie4_btn1" && !movie4_btn1_isSelected && !movie4_btn2_isSelected && !movie4_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie4_btn1_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie4_btn2" && movie4_btn1_isSelected && !movie4_btn2_isSelected && !movie4_btn3_isSelected) {
					audio.clip = beep;
					audio.loop = false;
					audio.Play();

					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_on;
					movie4_btn2_isSelected = true;
					selectButtonsCountdown = 3f;
				}
				if(_hit.collider.name == "movie4_btn3" && movie4_btn1_isSelected && movie4_btn2_isSelected && !movie4_btn3_isSelected) {
					audio.clip = select;
					audio.loop = false;
					audio.Play();
					
					GameObject go = GameObject.Find("movie4_btn1");
					spriteRenderer = go.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					GameObject go2 = GameObject.Find("movie4_btn2");
					spriteRenderer = go2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					
					spriteRenderer = _hit.collider.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = button_all;
					movie4_btn3_isSelected = true;

					selectButtonsCountdown = 1f;

					if(movie4_text.text != "<EMPTY>") {
						fileBrowser.gameObject.transform.localScale = new Vector3(0, 0, 0);
						GameObject go3 = GameObject.Find("audio_intro");
						AudioSource as_intro = go3.GetComponent<AudioSource>();
						as_intro.Stop();
						as_welcome.audio.Stop();
						GameObject go4 = GameObject.Find("Data Container");
						DataContainer data_container = go4.GetComponent<DataContainer>();
						data_container.movieFile = fileNames[3];
						GameObject go5 = GameObject.Find("fadeSphere");
						ScreenFadeInOut screenFade = go5.GetComponent<ScreenFadeInOut>();
						screenFade.EndScene();
					}
				}

				isHitting = true;
			}
		} else {
			isHitting = false;
		}

		if(isPowerOn){
			// Inside FixedUpdate, Time.deltaTime gives the fixed step, so this sums elapsed game
			// time. With a 0.02 s step, the block below runs after roughly 100 steps.
			powerUpCountdown += Time.deltaTime;
			if(powerUpCountdown >= 2f) {
				as_welcome.audio.Stop();
				as_welcome.audio.clip = selectmovie;
				as_welcome.audio.loop = true;
				as_welcome.audio.Play();

				audio.clip = select;
				audio.loop = false;
				audio.Play();
				TunnelAnimator.Play("tunnel_lights_ani");
				
				// Deactivated power buttons stop taking ray hits and can no longer be found by
				// name.
				GameObject go = GameObject.Find("power_btn1");
				go.SetActive(false);
				GameObject go2 = GameObject.Find("power_btn2");
				go2.SetActive(false);
				GameObject go3 = GameObject.Find("power_btn3");
				go3.SetActive(false);
				// A first power button gazed at again after the sequence is dropped with the
				// buttons, so the reset block below never looks for them.
				power_btn1_isSelected = false;

				GameObject go1 = GameObject.Find("pl_screen");
				spriteRenderer = go1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = ml_screen;

				// Writing "<EMPTY>" before loadFiles means slots without a file keep this marker,
				// which the third movie buttons test before indexing fileNames.
				movie1_text.text = "<EMPTY>";
				movie2_text.text = "<EMPTY>";
				movie3_text.text = "<EMPTY>";
				movie4_text.text = "<EMPTY>";

				// Must run before the movie buttons are enabled below, so that fileNames is filled
				// before any movie row can complete.
				loadFiles();

				GameObject go6 = GameObject.Find("movie1_btn1");
				go6.renderer.enabled = true;
				go6.collider.enabled = true;

				GameObject go7 = GameObject.Find("movie1_btn2");
				go7.renderer.enabled = true;
				go7.collider.enabled = true;

				GameObject go8 = GameObject.Find("movie1_btn3");
				go8.renderer.enabled = true;
				go8.collider.enabled = true;

				GameObject go9 = GameObject.Find("movie2_btn1");
				go9.renderer.enabled = true;
				go9.collider.enabled = true;

				GameObject go10 = GameObject.Find("movie2_btn2");
				go10.renderer.enabled = true;
				go10.collider.enabled = true;

				GameObject go11 = GameObject.Find("movie2_btn3");
				go11.renderer.enabled = true;
				go11.collider.enabled = true;

				GameObject go12 = GameObject.Find("movie3_btn1");
				go12.renderer.enabled = true;
				go12.collider.enabled = true;

				GameObject go13 = GameObject.Find("movie3_btn2");
				go13.renderer.enabled = true;
				go13.collider.enabled = true;

				GameObject go14 = GameObject.Find("movie3_btn3");
				go14.renderer.enabled = true;
				go14.collider.enabled = true;

				GameObject go15 = GameObject.Find("movie4_btn1");
				go15.renderer.enabled = true;
				go15.collider.enabled = true;

				GameObject go16 = GameObject.Find("movie4_btn2");
				go16.renderer.enabled = true;
				go16.collider.enabled = true;

				GameObject go17 = GameObject.Find("movie4_btn3");
				go17.renderer.enabled = true;
				go17.collider.enabled = true;

				// Looked up again and scaled back to full size to show the browser.
				fileBrowser = GameObject.Find("File Browser");
				fileBrowser.gameObject.transform.localScale = new Vector3(1, 1, 1);

				// Clearing the flag makes this block run only once.
				isPowerOn = false;
			}
		}

		if(isHitting) {
			Debug.DrawRay(ray.origin, transform.TransformDirection(Vector3.forward), Color.green);
		} else {
			// Runs on a plain miss or on any collider other than the screen and buttons; the
			// marker is removed at the end of the frame.
			Destroy(HandClone);
		}

		// The power row's timeout runs only while its first flag is set, so after a reset the
		// countdown holds its last value until a new first step sets it to 3 again.
		if(power_btn1_isSelected) {
			selectButtonsCountdown -= Time.deltaTime;
			if(selectButtonsCountdown <= 0) {
				GameObject go = GameObject.Find("power_btn1");
				spriteRenderer = go.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				power_btn1_isSelected = false;
				
				GameObject go2 = GameObject.Find("power_btn2");
				spriteRenderer = go2.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				power_btn2_isSelected = false;
				
				GameObject go3 = GameObject.Find("power_btn3");
				spriteRenderer = go3.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				power_btn3_isSelected = false;
			}
		}

		// Any movie row's first flag keeps the shared countdown running. When it expires, all
		// twelve flags and sprites are cleared together, not just the row that was in progress.
		if(movie1_btn1_isSelected || movie2_btn1_isSelected || movie3_btn1_isSelected || movie4_btn1_isSelected) {
			selectButtonsCountdown -= Time.deltaTime;
			if(selectButtonsCountdown <= 0) {
				GameObject go = GameObject.Find("movie1_btn1");
				spriteRenderer = go.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie1_btn1_isSelected = false;
				
				GameObject go2 = GameObject.Find("movie1_btn2");
				spriteRenderer = go2.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie1_btn2_isSelected = false;
				
				GameObject go3 = GameObject.Find("movie1_btn3");
				spriteRenderer = go3.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie1_btn3_isSelected = false;

				GameObject go4 = GameObject.Find("movie2_btn1");
				spriteRenderer = go4.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie2_btn1_isSelected = false;
				
				GameObject go5 = GameObject.Find("movie2_btn2");
				spriteRenderer = go5.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie2_btn2_isSelected = false;
				
				GameObject go6 = GameObject.Find("movie2_btn3");
				spriteRenderer = go6.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie2_btn3_isSelected = false;

				GameObject go7 = GameObject.Find("movie3_btn1");
				spriteRenderer = go7.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie3_btn1_isSelected = false;
				
				GameObject go8 = GameObject.Find("movie3_btn2");
				spriteRenderer = go8.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie3_btn2_isSelected = false;
				
				GameObject go9 = GameObject.Find("movie3_btn3");
				spriteRenderer = go9.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie3_btn3_isSelected = false;

				GameObject go10 = GameObject.Find("movie4_btn1");
				spriteRenderer = go10.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie4_btn1_isSelected = false;
				
				GameObject go11 = GameObject.Find("movie4_btn2");
				spriteRenderer = go11.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie4_btn2_isSelected = false;
				
				GameObject go12 = GameObject.Find("movie4_btn3");
				spriteRenderer = go12.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = button_off;
				movie4_btn3_isSelected = false;
			}
		}
	}

	/// <summary>
	/// Lists ./movies relative to the process working directory, keeps files with one of seven
	/// video extensions, reduces them to bare names and labels the first four slots.
	/// </summary>
	private void loadFiles() {
		// A missing folder lists no files, so every slot keeps "<EMPTY>".
		fileNames = new List<string>(Directory.Exists("./movies") ? Directory.GetFiles("./movies") : new string[0]);

		List<string> _new = new List<string>();
		for(int i=0;i<fileNames.Count;i++) {
			string extension = Path.GetExtension(fileNames[i]);
			// Extensions must match exactly in lower or upper case, so a mixed-case ".Mp4" is
			// skipped. Path.GetExtension includes the dot and returns only the last extension, so
			// "a.b.mkv" is kept.
			if(extension == ".avi" || extension == ".AVI" 
			   || extension == ".mp4" || extension == ".MP4"
			   || extension == ".wmv" || extension == ".WMV"
			   || extension == ".mpeg" || extension == ".MPEG"
			   || extension == ".mov" || extension == ".MOV"
			   || extension == ".mpg" || extension == ".MPG"
			   || extension == ".mkv" || extension == ".MKV") {

				_new.Add(fileNames[i]);
			}
		}

		// Files beyond the fourth stay in the list but are never shown or selectable.
		fileNames = _new;

		for(int i=0;i<fileNames.Count;i++) {
			// Every entry, not only the first four, loses its folder part here.
			fileNames[i] = Path.GetFileName(fileNames[i]);
			if(i==0) {
				// Labels show at most 13 characters in upper case. "holiday_video.mp4" becomes
				// "HOLIDAY_VIDEO", while "clip.mp4" keeps its extension as "CLIP.MP4".
				if (fileNames[i].Length >= 13) {
					movie1_text.text = fileNames[i].Substring(0, 13).ToUpper();
				} else {
					movie1_text.text = fileNames[i].ToUpper();
				}
			}
			if(i==1) {
				if (fileNames[i].Length >= 13) {
					movie2_text.text = fileNames[i].Substring(0, 13).ToUpper();
				} else {
					movie2_text.text = fileNames[i].ToUpper();
				}
			}
			if(i==2) {
				if (fileNames[i].Length >= 13) {
					movie3_text.text = fileNames[i].Substring(0, 13).ToUpper();
				} else {
					movie3_text.text = fileNames[i].ToUpper();
				}
			}
			if(i==3) {
				if (fileNames[i].Length >= 13) {
					movie4_text.text = fileNames[i].Substring(0, 13).ToUpper();
				} else {
					movie4_text.text = fileNames[i].ToUpper();
				}
			}
		}
	}

	/// <summary>
	/// Keeps a single marker, creating it at the first hit point and afterwards only moving it.
	/// </summary>
	private void showHand(RaycastHit _hit) {
		// Unity's object test is false both before the first copy exists and after Destroy has
		// taken effect, so either case instantiates a new copy.
		if(!HandClone) {
			HandClone = Instantiate(Hand, _hit.point, Quaternion.identity) as GameObject;
		} else {
			HandClone.transform.position = _hit.point;
		}
	}
}
