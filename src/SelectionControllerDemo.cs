/*
 * Drives a gaze pointer: each frame Update casts a ray up to 5 units along this object's forward
 * axis, parks Hand1 on recognised colliders and sets shared flags that two endless coroutines read
 * after each frame. AnimatePointer spins the pointer in shrinking steps while the gaze holds, and
 * when a step falls to 1 or below it shows Computer1 or, if the upgrade button was armed, opens a
 * store page once. Computer1 hides 3 seconds after the countdown was last reset. AnimateScreen
 * swaps two screen sprites about once a second.
 */
using UnityEngine;
using System.Collections;

public class SelectionControllerDemo : MonoBehaviour
{
	
	public GameObject Hand1;
	public GameObject Computer1;
	public GameObject Pointer1;

	public Sprite pointer_on;
	public Sprite pointer_off;
	public Sprite screen1;
	public Sprite screen2;

	private SpriteRenderer spriteRenderer;

	/// <summary>
	/// Multiplied by 0.91 each hitting frame, so from 36.5 it takes 39 frames to reach about 0.92,
	/// and the next frame takes the trigger branch.
	/// </summary>
	private float pointerRotation = 36.5f; //Default sprite dir
	private Vector3 originalComputerSize;
	private Quaternion OurPlayerRot;
	private Vector3 rayPosition;
	private Ray ray;
	private bool isHitting;
	private float turnOffComputerCountdown;
	private bool isComputerVisible;

	private float screenCount;

	private bool upgrade_isSelected;
	private bool upgrade_isBlocked;
	private bool upgrade_isShowingOn;

	private string debugText;


	void Start()
	{
		spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = pointer_off;

		// Saved before zeroing the scale, because showing the computer later means restoring this
		// value.
		originalComputerSize = Computer1.gameObject.transform.localScale;

		//Hide computer scene UI
		Computer1.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);

		StartCoroutine(AnimatePointer());
		StartCoroutine(AnimateScreen());
	}

	IEnumerator AnimateScreen()
	{
		while(true) {
			yield return new WaitForEndOfFrame();
			screenCount += Time.deltaTime;
			if (screenCount >= 1f) {
				// This reassigns the shared spriteRenderer field to Computer1's renderer, which is
				// why AnimatePointer fetches Pointer1's renderer again before each sprite change.
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen1;
			}
			// Screen2 is set and the count restarts at 0, so it stays up until the count reaches 1
			// again and screen1 returns.
			if (screenCount >= 2f) {
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen2;
				screenCount = 0f;
			}
		}
	}

	IEnumerator AnimatePointer() 
	{
		while (true) {
			yield return new WaitForEndOfFrame();

			if (isHitting) {
				Debug.DrawRay (ray.origin, transform.TransformDirection (Vector3.forward), Color.green);
				
				if (pointerRotation > 1f) {
					
					pointerRotation = pointerRotation * 0.91f;

					// Once the computer is showing, the pointer keeps spinning only while the
					// upgrade button is armed.
					if (isComputerVisible == false) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer> ();
						spriteRenderer.sprite = pointer_on;
						Pointer1.transform.Rotate (0f, 0f, -pointerRotation, Space.Self);
					}

					else if (upgrade_isSelected) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer> ();
						spriteRenderer.sprite = pointer_on;
						Pointer1.transform.Rotate (0f, 0f, -pointerRotation, Space.Self);
					} else {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer> ();
						spriteRenderer.sprite = pointer_off;
					}
				} else if (pointerRotation <= 1f) {
					
					spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = pointer_off;
				
					if (isComputerVisible == false) {

						Computer1.gameObject.transform.localScale = originalComputerSize;
						isComputerVisible = true;
						// Each frame that completes the spin also resets the countdown, so the
						// computer stays up while the gaze holds.
						turnOffComputerCountdown = 3f;

					} else {
						turnOffComputerCountdown = 3f;
						if (upgrade_isSelected) {
						
							// Cleared first so the page opens once per arming, while
							// upgrade_isBlocked stays set until the gaze reaches selection_screen.
							upgrade_isSelected = false;

							Application.OpenURL ("market://details?id=com.zenvotra.cineveo");
							debugText = "Open URL";
							Debug.Log ("Open URL");						
						}
					}
				}
			} else {
				// Losing the gaze restarts the spin from the default angle and moves the hand far
				// off-screen.
				pointerRotation = 36.5f;
				Pointer1.transform.localRotation = Quaternion.identity;
				Hand1.transform.position = new Vector3(-500f, -500f, -500f);
			}

			if (isComputerVisible) {
			
				turnOffComputerCountdown -= Time.deltaTime;

				if (turnOffComputerCountdown <= 0f) {
					Computer1.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
					isComputerVisible = false;
				}
			}
			
		}
	}

	void Update ()
	{
		OurPlayerRot = transform.rotation;

		
		rayPosition = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		
		ray = new Ray (rayPosition, transform.forward);
		Debug.DrawRay (ray.origin, transform.TransformDirection (Vector3.forward), Color.yellow);

		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit, 5f)) {
			// Any other collider within range counts as no hit.
			isHitting = false;

			//Hit 2D banner
			if (hit.collider.name == "PopcornCube") {
							
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				isHitting = true;
			}

			//Hit computer settings
			if (hit.collider.name == "selection_screen") {
				
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				
				turnOffComputerCountdown = 3f;
				isHitting = true;
				upgrade_isSelected = false;
				upgrade_isBlocked = false;
			}

			//Hit upgrade
			if (hit.collider.name == "upgrade_but") {

				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				
				turnOffComputerCountdown = 3f;
				isHitting = true;

				//Pressable once
				if (!upgrade_isBlocked) {
					upgrade_isSelected = true;
					upgrade_isBlocked = true;
					
					pointerRotation = 36.5f; //Default sprite dir
					Pointer1.transform.localRotation = Quaternion.identity;
				}
			}


		} else {
			isHitting = false;
		}
	}

	void OnGUI()
	{
	}
}
