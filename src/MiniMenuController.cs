/*
 * Runs a gaze-driven mini menu. Each frame, Update casts a 5-unit ray along this object's forward
 * axis and, by the hit collider's name, moves the Hand2 marker and marks a pause, play, chairs or
 * rotation button as selected. The AnimatePointer coroutine spins Pointer2 with a shrinking step
 * while the gaze holds. When the step falls to 1 or below, it either shows the Computer2 panel or
 * runs the selected button's action and clears its flag. Computer2 is shown by restoring its saved
 * scale and hidden by scaling it to zero once a 3-second timer runs out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiniMenuController : MonoBehaviour 
{	
	/// <summary>
	/// Degrees Pointer2 turns per frame while the gaze holds. AnimatePointer shrinks it and treats
	/// 1 or below as a completed selection; each new button selection, and each frame without a
	/// hit, sets it back to 36.5.
	/// </summary>
	private float pointerRotation = 36.5f;

	public MediaPlayerCtrl MediaPlayer;
	private bool disableHitDetect = false;

	public GameObject Hand2;
	public GameObject Computer2;
	public GameObject Pointer2;
	public GameObject Pause_btn;
	public GameObject Play_btn;
	public GameObject Chairs_btn;
	public GameObject Rotation_btn;

	public Sprite pointer_on;
	public Sprite pointer_off;

	public Sprite pause_off;
	public Sprite pause_on;
	public Sprite play_off;
	public Sprite play_on;
	public Sprite chairs_on;
	public Sprite chairs_off;
	public Sprite rotation_off;
	public Sprite reset_3;
	public Sprite reset_2;
	public Sprite reset_1;

	/// <summary>
	/// Captured in Start before Computer2 is collapsed; restoring this scale is how the panel is
	/// shown.
	/// </summary>
	Vector3 originalComputerSize;
	private Quaternion OurPlayerRot;

	private bool isHitting = false;
	private bool isComputerVisible;
	/// <summary>
	/// Seconds left before Computer2 is hidden; panel and button hits in Update, and each frame of
	/// a completed spin, set it back to 3.
	/// </summary>
	private float turnOffComputerCountdown;

	private Ray ray;
	private Vector3 rayPosition;

	private SpriteRenderer spriteRenderer;
	
	/// <summary>
	/// Seconds left on the chairs reset; ResetCountdown picks the reset_3, reset_2 or reset_1
	/// sprite from the whole-second band it falls in.
	/// </summary>
	float resetCountdownTime = 0f;
	IEnumerator resetRoutine; 

	float resetRotationCountdownTime = 0f;
	IEnumerator resetRotationRoutine; 

	/// <summary>
	/// Each button has a selected flag, set by Update and consumed by AnimatePointer, and a blocked
	/// flag that stops the same button being reselected until the gaze reaches
	/// mini_computer_screen, so one look fires one action.
	/// </summary>
	private bool pause_isSelected = false;
	private bool pause_isBlocked = false;
	/// <summary>
	/// play_isShowingOn records whether the play sprite is the lit one; pause and play only swap
	/// sprites when it differs from the requested state.
	/// </summary>
	private bool play_isShowingOn = false;
	private bool play_isSelected = false;
	private bool play_isBlocked = false;
	private bool chairs_isShowingOn = false;
	private bool chairs_isSelected = false;
	private bool chairs_isBlocked = false;
	private bool rotation_isShowingOn = false;
	private bool rotation_isSelected = false;
	private bool rotation_isBlocked = false;

	private string debugText;
	private string debugTextLog;

	void Start () 
	{
		spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = pointer_off;

		spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = play_on;
		play_isShowingOn = true;
		
		spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = chairs_on;
		chairs_isShowingOn = true;

		spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = rotation_off;
		rotation_isShowingOn = true;

		// The scale must be stored before it is zeroed, or the panel could never be shown again.
		originalComputerSize = Computer2.gameObject.transform.localScale;
		Computer2.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);

		StartCoroutine(AnimatePointer());

	}
	
	/// <summary>
	/// Resumes at the end of every frame, after Update has set isHitting and the selection flags.
	/// While the gaze holds, each pass multiplies pointerRotation by 0.91 and turns Pointer2 by the
	/// result. Starting from 36.5, it takes 39 passes to reach about 0.92, so a selection completes
	/// on the 40th frame of steady gaze.
	/// </summary>
	IEnumerator AnimatePointer()
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();	

			if(isHitting == true)
			{
				
				Debug.DrawRay(ray.origin, transform.TransformDirection(Vector3.forward), Color.green);

				if(pointerRotation > 1f)
				{
					pointerRotation = pointerRotation * 0.91f;

					// With the panel hidden, any menu hit spins the pointer, so a long enough look
					// opens the panel; with the panel shown, it spins only for a selected button.
					if(isComputerVisible == false)
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						Pointer2.transform.Rotate(0, 0, -pointerRotation, Space.Self);
					}
					// Pause Button
					else if(pause_isSelected == true)
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						Pointer2.transform.Rotate(0, 0, -pointerRotation, Space.Self);
					}
					// Play Button
					else if(play_isSelected == true)
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						Pointer2.transform.Rotate(0, 0, -pointerRotation, Space.Self);
					}
					// Chairs Button
					else if(chairs_isSelected == true)
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						Pointer2.transform.Rotate(0, 0, -pointerRotation, Space.Self);
					}	
					// Rotation Button
					else if(rotation_isSelected == true)
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;
						
						Pointer2.transform.Rotate(0, 0, -pointerRotation, Space.Self);
					}		
					else
					{
						spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_off;
					}    
				}
				else if(pointerRotation <= 1f)
				{
					spriteRenderer = Pointer2.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = pointer_off;

					if(isComputerVisible == false)
					{
						Computer2.gameObject.transform.localScale = originalComputerSize;
						isComputerVisible = true;
						turnOffComputerCountdown = 3f;
					}
					else
					{
						turnOffComputerCountdown = 3f;

						// Pause Button
						if(pause_isSelected == true)
						{
							// Replace with on
							if(play_isShowingOn == true)
							{
								spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = play_off;
								spriteRenderer = Pause_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = pause_on;
								play_isShowingOn = false;
							}
							
							pause_isSelected = false;
							MediaPlayer.Pause();
							debugText = "Pause";
							Debug.Log("Pause Activated");
						}
						
						// Play Button
						if(play_isSelected == true)
						{
							if(play_isShowingOn == false)
							{
								spriteRenderer = Play_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = play_on;
								
								spriteRenderer = Pause_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = pause_off;
								
								play_isShowingOn = true;
							}
							
							play_isSelected = false;
							MediaPlayer.Play();
							debugText = "Play";
							Debug.Log("Play Activated");
						}
						
						// Chairs Button
						if(chairs_isSelected == true)
						{
							// Reset in 3 seconds
							resetCountdownTime = 3f; 
							// The reference is kept so ResetCountdown can stop itself with
							// StopCoroutine, and so a second click stops the running one.
							if(resetRoutine != null) StopCoroutine(resetRoutine);
							resetRoutine = ResetCountdown();
							StartCoroutine(resetRoutine);  						
							Debug.Log("Start Reset Countdown");	
							chairs_isSelected = false;
						}
						
						// Rotation Button
						if(rotation_isSelected == true)
						{
							VROne.VrHeadTracking.instance.UnBlockView(); 
							Computer2.gameObject.transform.localScale = new Vector3(0, 0, 0);
							isComputerVisible = false;
							GameObject mini_panel = GameObject.Find("mini_panel");
							mini_panel.SetActive(false);
							Debug.Log("Rotation Activated");	
							rotation_isSelected = false;
						}

					}
				}				
			}
			// Not Hitting
			else if(isHitting == false)
			{
				// Looking away cancels a spin in progress; the next hit starts again from 36.5
				// degrees with an unturned pointer.
				pointerRotation = 36.5f;
				Pointer2.transform.localRotation = Quaternion.identity;
				Hand2.transform.position = new Vector3 (-500, -500, -500);
			}
			
			// The hide timer runs whether or not the gaze is on the menu, so the panel closes
			// about 3 seconds after the refreshes stop.
			if(isComputerVisible == true)
			{
				turnOffComputerCountdown -= Time.deltaTime;
				if( turnOffComputerCountdown <= 0f)
				{
					Computer2.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
					isComputerVisible = false;
				}
			}		

		}
	}   

	/// <summary>
	/// Counts resetCountdownTime down once per frame and shows the matching digit on Chairs_btn;
	/// for example, 2.4 seconds left shows reset_2. At zero or below, it restores chairs_on, stops
	/// itself through resetRoutine so the view reset runs once, and calls ResetView.
	/// </summary>
	IEnumerator ResetCountdown() 
	{
		while (true) 
		{
			yield return new WaitForEndOfFrame();	
			
			resetCountdownTime -= Time.deltaTime;
			
			if(resetCountdownTime <= 3f && resetCountdownTime > 2f)
			{
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_3;
			}
			else if(resetCountdownTime <= 2f && resetCountdownTime > 1f)
			{
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_2;
			}
			else if(resetCountdownTime <= 1f && resetCountdownTime > 0f)
			{
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_1;
			}
			else if(resetCountdownTime <= 0f)
			{
				spriteRenderer = Chairs_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = chairs_on;
				StopCoroutine(resetRoutine);
				VROne.VrHeadTracking.instance.ResetView();
				Debug.Log("Reset Now");	
			}
		}
	}
	
	/// <summary>
	/// Same countdown pattern for Rotation_btn, ending in the same teardown the rotation button
	/// runs. It stops itself through resetRotationRoutine, so that field must hold this coroutine's
	/// enumerator when it is started.
	/// </summary>
	IEnumerator ResetRotationCountdown() 
	{
		while (true) 
		{
			yield return new WaitForEndOfFrame();	
			
			resetRotationCountdownTime -= Time.deltaTime;
			
			if(resetRotationCountdownTime <= 3f && resetRotationCountdownTime > 2f)
			{
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_3;
			}
			else if(resetRotationCountdownTime <= 2f && resetRotationCountdownTime > 1f)
			{
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_2;
			}
			else if(resetRotationCountdownTime <= 1f && resetRotationCountdownTime > 0f)
			{
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = reset_1;
			}
			else if(resetRotationCountdownTime <= 0f)
			{
				spriteRenderer = Rotation_btn.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = rotation_off;
				StopCoroutine(resetRotationRoutine);
				VROne.VrHeadTracking.instance.UnBlockView(); 
				Computer2.gameObject.transform.localScale = new Vector3(0, 0, 0);
				isComputerVisible = false;
				GameObject mini_panel = GameObject.Find("mini_panel");
				mini_panel.SetActive(false);
				debugText = "Rotation Blocked";
				debugTextLog = debugText + "\r\n" + debugTextLog;	
			}
		}
	}

	/// <summary>
	/// Runs before the end-of-frame pass of AnimatePointer, so the flags set here are seen in the
	/// same frame.
	/// </summary>
	void Update () 
	{ 
		OurPlayerRot = transform.rotation;
		
		rayPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		ray = new Ray(rayPosition, transform.forward);			
		RaycastHit hit;

		// Range is 5 units. A hit on a collider with another name clears isHitting.
		if(Physics.Raycast(ray, out hit, 5f))
		{
			isHitting = false;
			// Mini Panel
			if(hit.collider.name == "BallCube")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				isHitting = true;
			}
			
			// Mini Computer Screen
			if(hit.collider.name == "mini_computer_screen")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3f;
				isHitting = true;

				play_isSelected = false;
				play_isBlocked = false;

				pause_isSelected = false;
				pause_isBlocked = false;
				
				chairs_isSelected = false;
				chairs_isBlocked = false;	

				rotation_isSelected = false;
				rotation_isBlocked = false;	
			}
			
			// Pause button
			if(hit.collider.name == "pause2_but")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3f;
				isHitting = true;
				
				// Only the first frame of a look selects; later frames on the same button are
				// ignored until it is unblocked, and selecting restarts the spin, so the action
				// needs a full dwell.
				if(pause_isBlocked == false)
				{
					pause_isSelected = true;	
					pause_isBlocked = true;  
					pointerRotation = 36.5f;  
					Pointer2.transform.localRotation = Quaternion.identity;
				} 						
			}
			
			// Play button
			if(hit.collider.name == "play2_but")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3f;
				isHitting = true;
				
				if(play_isBlocked == false)
				{
					play_isSelected = true;	
					play_isBlocked = true;  
					pointerRotation = 36.5f;  
					Pointer2.transform.localRotation = Quaternion.identity;
				} 						
			}				
			
			// Chairs button
			if(hit.collider.name == "chairs2_but")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3f;
				isHitting = true;
				
				if(chairs_isBlocked == false)
				{
					chairs_isSelected = true;	
					chairs_isBlocked = true;  
					pointerRotation = 36.5f;  
					Pointer2.transform.localRotation = Quaternion.identity;
				} 						
			}
			
			// Rotation button
			if(hit.collider.name == "rotation2_but")
			{
				Hand2.transform.position = hit.point;
				Hand2.transform.rotation = OurPlayerRot;
				turnOffComputerCountdown = 3f;
				isHitting = true;
				
				if(rotation_isBlocked == false)
				{
					rotation_isSelected = true;	
					rotation_isBlocked = true;  
					pointerRotation = 36.5f;  
					Pointer2.transform.localRotation = Quaternion.identity;
				} 						
			}						
		}			
		else
		{
			isHitting = false;
		}
	}    
	private void OnGUI()
	{
	}
}
