/*
 * Loads the chosen movie into an AVPro Windows Media player and lays out two cinema screen objects
 * to show it, changing their mesh, position, scale and texture tiling when keys are pressed. Start
 * sets the filename, records the left screen's starting world position and launches GetMovieSize,
 * which after a frame sizes both screens to the movie's aspect ratio and puts the right screen
 * where the left one is. Update then polls the keyboard once per frame. The static ScreenMode
 * string chooses between a "squared" and a "curved" layout, S flips it, and F1 to F5 reapply the
 * current layout with a different crop of the video texture.
 */
using UnityEngine;
using System.Collections;

public class ChangeScreenSize : MonoBehaviour {
	
	/// <summary>
	/// Movie component whose MovieInstance supplies the AspectRatio used to size both screens, and
	/// whose filename Start overwrites when a Data Container exists.
	/// </summary>
	[SerializeField] public AVProWindowsMediaMovie _movie;
	/// <summary>
	/// The two screens always receive the same position, scale and mesh from this class; they
	/// differ only in texture scale and offset under F2 to F5.
	/// </summary>
	public GameObject CinemaScreen_Left;
	public GameObject CinemaScreen_Right;
	/// <summary>
	/// These two objects only supply meshes: the S key reads their MeshFilter meshes and assigns
	/// them to both screens.
	/// </summary>
	public GameObject CinemaScreenSquared;
	public GameObject CinemaScreenCurved;
	/// <summary>
	/// Static, so one value is shared by every instance and is not reset when this component is
	/// created again after a scene load. Code compares it only against "curved" and "squared"; any
	/// other value makes S do nothing and leaves the F keys without their scale step.
	/// </summary>
	public static string ScreenMode = "squared";
	
	Mesh curvedMesh;
	Mesh squaredMesh;
	
	GameObject screenLeftObject;
	GameObject screenRightObject;

	/// <summary>
	/// World position of the left screen, taken in Start before any layout change; every layout
	/// resets both screens to it before applying its own offset.
	/// </summary>
	Vector3 defaultScreenPosition;
	/// <summary>
	/// Uniform base scale of a screen in the "squared" layout before the height is divided by the
	/// aspect ratio; for a 16:9 movie the result is about (19.1253, 10.76, 19.1253).
	/// </summary>
	float defaultScreenScale = 19.1253f;
	
	string videoMode = "F1";
	
	
	// Use this for initialization
	void Start () 
	{
		// The playlist leaves only the chosen file's name in the Data Container; the movie opens it
		// from its folder, ./movies.
		GameObject dataContainer = GameObject.Find("Data Container");
		// Without a Data Container object the movie keeps the filename it already has and Start
		// does not call LoadMovie.
		if(dataContainer != null)
		{
			_movie._filename = dataContainer.GetComponent<DataContainer>().movieFile;
			_movie.LoadMovie(true);
		}

		// Captured before GetMovieSize runs, so it is the position set in the scene, not the one
		// after the right screen is moved.
		defaultScreenPosition = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y, CinemaScreen_Left.transform.position.z);

		// Sizing runs in a coroutine so that AspectRatio is read only after the frame ends, not
		// during Start.
		StartCoroutine(GetMovieSize());
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Fetched every frame; only the S and F key branches read its AspectRatio, dividing each
		// screen's height by it so that height equals width divided by the ratio.
		AVProWindowsMedia moviePlayer = _movie.MovieInstance;
		
		
		// Only one key is handled per frame: the else-if chain checks Backspace, Escape, S, then
		// F1 to F5, so a later key pressed in the same frame as an earlier one is ignored.
		if(Input.GetKeyDown(KeyCode.Backspace))
		{	
			// The multiplayer connection is closed before level 0 is loaded.
			MultiplayerConnection.KillConnection();
			Application.LoadLevel(0);
		}//end if

		else if(Input.GetKeyDown(KeyCode.Escape))
		{			
				Application.Quit();
		}//end else if
		
		else if (Input.GetKeyDown(KeyCode.S))
		{	
			screenLeftObject = CinemaScreen_Left;
			screenRightObject = CinemaScreen_Right;
			
			// Both template meshes are read again on each S press before either is assigned.
			squaredMesh = CinemaScreenSquared.GetComponent<MeshFilter>().mesh;
			curvedMesh = CinemaScreenCurved.GetComponent<MeshFilter>().mesh;
			
			// Runs when the mode is "curved", switches it to "squared" and applies the same
			// default-position, 19.1253-based layout that F1 uses for "squared", with the mesh
			// taken from CinemaScreenCurved.
			if(ScreenMode == "curved")
			{
				Debug.Log("Curved Mode");
				
				ScreenMode = "squared";

				screenLeftObject.GetComponent<MeshFilter>().mesh = curvedMesh;
				screenRightObject.GetComponent<MeshFilter>().mesh = curvedMesh;
				
				
				// Switching the mode always falls back to the full-frame crop that F1 uses:
				// texture scale (1, 1) and offset (0, 0) on both screens.
				videoMode = "F1";
				CinemaScreen_Left.transform.position = defaultScreenPosition;
				CinemaScreen_Right.transform.position = defaultScreenPosition;
				CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, 1);
				CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
				CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(1, 1);
				CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);				
				

				// The scale is first set uniform and then the height is divided, so the result
				// does not depend on the scale the screens had before.
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				Debug.Log("Square Mode");
	
				// Runs when the mode is "squared", switches it to "curved" and applies the curved
				// layout that F1 to F5 use, with the mesh taken from CinemaScreenSquared.
				ScreenMode = "curved";
				
				screenLeftObject.GetComponent<MeshFilter>().mesh = squaredMesh;
				screenRightObject.GetComponent<MeshFilter>().mesh = squaredMesh;
				
				
				videoMode = "F1";
				CinemaScreen_Left.transform.position = defaultScreenPosition;
				CinemaScreen_Right.transform.position = defaultScreenPosition;
				
				// Curved layout position: the default position lowered by 0.6, with world z fixed
				// at 7.6.
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
				
				CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, 1);
				CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
				
				CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(1, 1);
				CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);

				
				
				
				
				
				
				// Curved screens are 21 wide and 0.01 deep; after the next division a 16:9 movie
				// gives a height of about 11.81.
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
			}//end else if)
		}
		
		
		else if (Input.GetKeyDown(KeyCode.F1))
		{
			Debug.Log("Pressed F1");
			
			// F1 shows the whole video frame on both screens and rebuilds the current layout from
			// the defaults.
			videoMode = "F1";
			
			CinemaScreen_Left.transform.position = defaultScreenPosition;
			CinemaScreen_Right.transform.position = defaultScreenPosition;
			CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, 1);
			CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
			CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(1, 1);
			CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);
			
			if(ScreenMode == "curved")
			{				
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
							
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
			}//end else if)
		}//end if
		
		
		else if (Input.GetKeyDown(KeyCode.F2))
		{
			Debug.Log("Pressed F2");
			
			videoMode = "F2";
			
			CinemaScreen_Left.transform.position = defaultScreenPosition;
			CinemaScreen_Right.transform.position = defaultScreenPosition;
			// F2 crops each screen to half the texture height at full width: the left one shows v
			// from 0.5 to 1, the right one v from 0 to 0.5.
			CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, .5f);
			CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
			CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(1, .5f);
			CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);
			
			if(ScreenMode == "curved")
			{
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
			}//end else if
		}//end else if
		
		else if (Input.GetKeyDown(KeyCode.F3))
		{
			Debug.Log("Pressed F3");
			
			videoMode = "F3";
			
			CinemaScreen_Left.transform.position = defaultScreenPosition;
			CinemaScreen_Right.transform.position = defaultScreenPosition;
			// Same vertical half-crop as F2; F3 differs only in the extra height step below.
			CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(1, .5f);
			CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0.5f);
			CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(1, .5f);
			CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0, 0);
			
			if(ScreenMode == "curved")
			{
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				
				// Multiplying by AspectRatio / 2 cancels the earlier division, so the height
				// becomes half the width whatever the movie; in the curved layout that is 21 / 2 =
				// 10.5.
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y * (moviePlayer.AspectRatio / 2), 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y * (moviePlayer.AspectRatio / 2), 0.01f);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
				
				// The same cancellation in the squared layout gives a height of 19.1253 / 2, about
				// 9.56.
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y * (moviePlayer.AspectRatio / 2), CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y * (moviePlayer.AspectRatio / 2), CinemaScreen_Right.transform.localScale.z);
			}//end else if
		}//end else if
		
		else if (Input.GetKeyDown(KeyCode.F4))
		{
			Debug.Log("Pressed F4");
			
			videoMode = "F4";
			
			CinemaScreen_Left.transform.position = defaultScreenPosition;
			CinemaScreen_Right.transform.position = defaultScreenPosition;
			// F4 crops each screen to half the texture width at full height: the left one shows u
			// from 0 to 0.5, the right one u from 0.5 to 1.
			CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(.5f, 1);
			CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
			CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(.5f, 1);
			CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
			
			if(ScreenMode == "curved")
			{
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
			}//end else if
		}//end else if
		
		else if (Input.GetKeyDown(KeyCode.F5))
		{
			Debug.Log("Pressed F5");
			
			videoMode = "F5";
			
			CinemaScreen_Left.transform.position = defaultScreenPosition;
			CinemaScreen_Right.transform.position = defaultScreenPosition;
			// Same horizontal half-crop as F4; F5 differs only in the extra height step below.
			CinemaScreen_Right.renderer.material.mainTextureScale =  new Vector2(.5f, 1);
			CinemaScreen_Right.renderer.material.mainTextureOffset = new Vector2(0.5f, 0);
			CinemaScreen_Left.renderer.material.mainTextureScale = new Vector2(.5f, 1);
			CinemaScreen_Left.renderer.material.mainTextureOffset = new Vector2(0, 0);
			
			if(ScreenMode == "curved")
			{
				CinemaScreen_Left.transform.position = new Vector3(CinemaScreen_Left.transform.position.x, CinemaScreen_Left.transform.position.y - 0.6f, 7.6f);
				CinemaScreen_Right.transform.position = new Vector3(CinemaScreen_Right.transform.position.x, CinemaScreen_Right.transform.position.y - 0.6f, 7.6f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(21.0f, 21.0f, 0.01f);
				
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, 0.01f);
				
				// As in F3, the height ends at half the width, so the curved screens become 21 by
				// 10.5.
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y * (moviePlayer.AspectRatio / 2), 0.01f);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y * (moviePlayer.AspectRatio / 2), 0.01f);
			}//end if
			
			else if(ScreenMode == "squared")
			{
				CinemaScreen_Left.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Right.transform.localScale = new Vector3(defaultScreenScale, defaultScreenScale, defaultScreenScale);
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
				
				// Squared result matches F3: height 19.1253 / 2, about 9.56.
				CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y * (moviePlayer.AspectRatio / 2), CinemaScreen_Left.transform.localScale.z);
				CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y * (moviePlayer.AspectRatio / 2), CinemaScreen_Right.transform.localScale.z);
			}//end else if
		}//end else if
	}//end Update
	
	
	/// <summary>
	/// Gives both screens their first aspect-ratio sizing and places the right one at the left
	/// one's local position. Unlike the key handlers it divides the scale set in the scene instead
	/// of resetting to a fixed base; it runs once from Start, and running it again would divide the
	/// height a second time.
	/// </summary>
	IEnumerator GetMovieSize()
	{
		// Wait for one frame, so _movie is assigned correctly
		yield return new WaitForEndOfFrame();
		
		AVProWindowsMedia moviePlayer = _movie.MovieInstance;
		
		// For an aspect ratio of 2, a scene height of 20 becomes 10, while width and depth stay as
		// set in the scene.
		CinemaScreen_Left.transform.localScale = new Vector3(CinemaScreen_Left.transform.localScale.x, CinemaScreen_Left.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Left.transform.localScale.z);		
		CinemaScreen_Right.transform.localScale = new Vector3(CinemaScreen_Right.transform.localScale.x, CinemaScreen_Right.transform.localScale.y / moviePlayer.AspectRatio, CinemaScreen_Right.transform.localScale.z);
		
		// Local position is copied rather than world position, so the two screens coincide only if
		// they share the same parent.
		CinemaScreen_Right.transform.localPosition = new Vector3(CinemaScreen_Left.transform.localPosition.x, CinemaScreen_Left.transform.localPosition.y, CinemaScreen_Left.transform.localPosition.z);
	}//end IEnumerator
}
