using System.IO;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Gaze-driven menu. A ray cast from this object's forward direction picks the computer and file
/// buttons, and a shrinking pointer spin confirms each pick. The first pick chooses a file and the
/// second chooses a 2D or 3D format.
/// </summary>
public class SelectionController : MonoBehaviour {
	public MediaPlayerCtrl MediaPlayer;
	
	private SpriteRenderer spriteRenderer;
	

	//Hand object GameObject
	public GameObject Hand1;

	//Computer object GameObject
	public GameObject Computer1;
	/// <summary>
	/// The scale saved in Start, which is restored whenever the computer is shown again. Hiding it
	/// sets the scale to zero.
	/// </summary>
	private Vector3 originalComputerSize;

	//Pointer object GameObject
	public GameObject Pointer1;
	public Sprite selected_off;
    public Sprite selected_on;
    public Sprite pointer_on;
    public Sprite pointer_off;
	/// <summary>
	/// Degrees the pointer turns on the next step. It is multiplied by 0.91 each frame while
	/// gazing, and the choice fires once it drops to 1 or below.
	/// </summary>
	private float pointerRotation = 36.5f;


	//file GameObject
    public GameObject file1_btn;
    public GameObject file2_btn;
    public GameObject file3_btn;
    public GameObject file4_btn;
    public GameObject file5_btn;
	


	//Posters
	public Sprite screen1;
	public Sprite screen2;	
	
	
	//Player rotation
	private Quaternion OurPlayerRot;	
	
	//Props to make the raycast!!!!
	private Vector3 rayPosition;
	private Ray ray;	
	private bool isHitting;
	
	//For Debugging
	private string debugText = "";
	private string debugTextLog = "";
	
	//time to turn off computer after it has been looked@
	private float turnOffComputerCountdown;

	
	// Flag for the computer
	private bool isComputerVisible;
	
	//count for the poster
	
	private float screenCount;
    


	//Variables for the selection of files by the user
    //names of the files
    List<string> fileNames;
    /// <summary>
    /// Holds at most the entries found directly under the storage root with a matching extension.
    /// Only the first five can be shown or picked.
    /// </summary>
    List<string> filteredfileNames; // for only avi,mp4,wmv,mkv
    //text of the files in the menu
    TextMesh file1_text;
    TextMesh file2_text;
    TextMesh file3_text;
    TextMesh file4_text;
    TextMesh file5_text;

	//file selection - for the file selection
	private bool file1_isSelected;
	private bool file2_isSelected;
	private bool file3_isSelected;
	private bool file4_isSelected;
	private bool file5_isSelected;
	
	
	//blockading the raycast in case some file is to act and show the user the interaction on the yellow light
	private bool file1_isBlocked;
	private bool file2_isBlocked;
	private bool file3_isBlocked;
	private bool file4_isBlocked;
	private bool file5_isBlocked;
	
	private bool file1_isShowingOn;
	private bool file2_isShowingOn;
	private bool file3_isShowingOn;
	private bool file4_isShowingOn;
	private bool file5_isShowingOn;



    //mode selection
    bool videoSelected = false;


	
	
	// Use this for initialization
	void Start ()
	{
        // Changes the texture of the pointer object to "pointer_off"
        spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = pointer_off;
		
		// Make the Computer disappear
		originalComputerSize = Computer1.gameObject.transform.localScale;
		// The computer starts hidden at zero scale. The first completed gaze at the trigger makes
		// it appear.
		Computer1.gameObject.transform.localScale = new Vector3(0,0,0);
        
        // Initiate the texts for the file names
        GameObject file1GameObj = GameObject.Find("file1_text");
        file1_text = file1GameObj.GetComponent<TextMesh>();
        // The placeholder text stays for every slot that initLoadData does not fill.
        file1_text.text = "< EMPTY >";

        GameObject file2GameObj = GameObject.Find("file2_text");
        file2_text = file2GameObj.GetComponent<TextMesh>();
        file2_text.text = "< EMPTY >";

        GameObject file3GameObj = GameObject.Find("file3_text");
        file3_text = file3GameObj.GetComponent<TextMesh>();
        file3_text.text = "< EMPTY >";

        GameObject file4GameObj = GameObject.Find("file4_text");
        file4_text = file4GameObj.GetComponent<TextMesh>();
        file4_text.text = "< EMPTY >";

        GameObject file5GameObj = GameObject.Find("file5_text");
        file5_text = file5GameObj.GetComponent<TextMesh>();
        file5_text.text = "< EMPTY >";

		//start the login in cicles on the display etc
		StartCoroutine(AnimatePointer());			
		// Both loops run until the object is destroyed. Each waits for the end of every frame
		// before doing its work.
		StartCoroutine(AnimateScreen());


        // load the file list from the phone storage
        initLoadData();

	} // Start() End
	



	
	// Display loop for the poster in the selection menu		
	private IEnumerator AnimateScreen()
	{
		
		// Alternates the computer sprite: screen1 from 1 second and screen2 at 2 seconds, when the
		// count returns to 0. This gives a 2-second cycle.
		while(true)
		{
			yield return new WaitForEndOfFrame();
			screenCount += Time.deltaTime;
			
			// Both checks can pass on the same frame; the later assignment of screen2 then wins.
			if (screenCount >= 1)
			{	
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen1;	
			}
			
			if (screenCount >= 2.0f)
			{
				
				spriteRenderer = Computer1.GetComponent<SpriteRenderer>();
				spriteRenderer.sprite = screen2;
				screenCount = 0;
			} //if		
			
		}//while
		
	}//IEnumerator --- End		
	
	
	//this method animates the pointer.
	// Small stone added to the end for pointing at the option chosen by the user.
	private IEnumerator AnimatePointer(){
	
		// Turns a sustained gaze into a confirmation. The pointer spins by a shrinking angle, and
		// once the angle is 1 or less the pending action runs.
		while(true)
		{
			yield return new WaitForEndOfFrame();
			
			if (isHitting) //if the user is clicking the option
			{
				
				// Starting at 36.5 and multiplying by 0.91, the angle reaches 1 or less after
				// about 38 frames.
				if (pointerRotation > 1)
				{
					
					pointerRotation = pointerRotation * 0.91f;
					
					
					// to the key pad to show the pre-selection of the option
					if(isComputerVisible == false) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
						
					} // isComputerVisible == false
					else if (file1_isSelected == true) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
					}
					else if (file2_isSelected == true) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
					}
					else if (file3_isSelected == true) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
					}
					else if (file4_isSelected == true) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
					}
					else if (file5_isSelected == true) {
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_on;						
						Pointer1.transform.Rotate(0, 0, -pointerRotation, Space.Self);						
					}
					else{
						// With the computer shown but no file selected, the pointer shows off and
						// does not turn.
						spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
						spriteRenderer.sprite = pointer_off;											
					} // else
					
				} // if (pointerRotation > 1) -- FIRST
				
				
				// Changes to reach out for files or a new file, that can appear as well
				
				else if (pointerRotation <= 1)						
				{
					spriteRenderer = Pointer1.GetComponent<SpriteRenderer>();
					spriteRenderer.sprite = pointer_off;
					
					// if the computer still not visible to the user --- it becomes visible
					if (isComputerVisible == false) {

						// Restores the saved scale to show the computer, and starts a 3-second
						// auto-hide countdown.
						Computer1.gameObject.transform.localScale = originalComputerSize;
						isComputerVisible = true;
                            
                        //Added a Timer to turn Off computer automatically
                        turnOffComputerCountdown = 3;
					    

                    } // if (isComputerVisible == false)
                    // if the computer was visible, than activate any answer of the user
                    else {

                        //rest the turnDown timer
                        turnOffComputerCountdown = 3;

                        /*---------------------------------last clicked off file------------------------------------*/
                        
						if (file1_isSelected == true)
						{
							// The showing-on flag is always false at this point, so the highlight
							// is redrawn on every confirmation.
							if(file1_isShowingOn == false)
							{
								//changes sprite selection
								spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_on;

                                spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                
                                file1_isShowingOn = false;
							
							} // if(file1_isShowingOn == false)
							
							// Initiates the procedure to play the selected file
							file1_isSelected = false;


                            // Initializing data
                            if (videoSelected)
                            {
                                //retrieving data loader ---  singleton
                                GameObject dataLoaderObj = GameObject.Find("Data Loader");
                                // getting Data Loader Script
                                DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                // DataLoader is looked up by the scene object name "Data Loader"
                                // at each use; renaming that object breaks this lookup.
                                dataLoader.movieType = "2D";

                                //Start Movie to Display
                                dataLoader.startMovie();

                                // Display file field in debugging
                                debugText = "Selected Video: " + dataLoader.movieFile + "Selected Type: " + dataLoader.movieType;  
                                // The newest entry is placed first in the log.
                                debugTextLog = debugText + "\r\n" + debugTextLog;

                                // After playback starts, the menu goes back to file mode and the
                                // file list is read again.
                                resetSelectionMenu();

                            } // if (videoSelected)
                            else
                            {


                                // With no file in this slot, the gaze does nothing apart from the
                                // highlight.
                                if (filteredfileNames.Count >= 1)
                                {

                                    //retrieving data loader ---  singleton
                                    GameObject dataLoaderObj = GameObject.Find("Data Loader");

                                    // getting Data Loader Script
                                    DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                    // Only the path is stored here; playback waits for the format
                                    // choice.
                                    dataLoader.movieFile = Path.GetFullPath(filteredfileNames[0]);

                                    // Switches the buttons to the format list. The next
                                    // confirmation on slots 1–3 starts the movie.
                                    initSelectVideoType();

                                } // if (filteredfileNames.Count >= 1)

                            } // else


                            //Logging Movie Selected...
                            debugText = "File 1";
							Debug.Log("File 1 Activated");
							
						} // if(file1_isSelected == true)

                        /*---------------------------------last clicked off file------------------------------------*/
                        if (file2_isSelected == true)
						{
							if(file2_isShowingOn == false)
							{
								//changes sprite selection
								spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_on;
                                spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
								
								file2_isShowingOn = false;
							
							} // if(file2_isShowingOn == false)
							
							// Initiates the procedure to play the selected file
							file2_isSelected = false;

                            // Initializing data
                            if (videoSelected)
                            {

                                //retrieving data loader ---  singleton
                                GameObject dataLoaderObj = GameObject.Find("Data Loader");
                                // getting Data Loader Script
                                DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                // Slot 2 in format mode selects side-by-side 3D.
                                dataLoader.movieType = "3DSBS";

                                //Start Movie to Display
                                dataLoader.startMovie();

                                // Display file field in debugging
                                debugText = "Selected Video: " + dataLoader.movieFile + "Selected Type: " + dataLoader.movieType;
                                debugTextLog = debugText + "\r\n" + debugTextLog;

                                resetSelectionMenu();

                            } // if (videoSelected)
                            else
                            {
                                // File mode: at least two entries are needed for slot 2.
                                if (filteredfileNames.Count >= 2)
                                {

                                    //retrieving data loader ---  singleton
                                    GameObject dataLoaderObj = GameObject.Find("Data Loader");

                                    // getting Data Loader Script
                                    DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                    dataLoader.movieFile = Path.GetFullPath(filteredfileNames[1]);

                                    initSelectVideoType();

                                } // if(filteredfileNames.Count >= 2)

                            } // else

                            //Logging Movie Selected...
                            debugText = "File 2";
							Debug.Log("File 2 Activated");
							
						} // if(file2_isSelected == true)

                        /*---------------------------------last clicked off file------------------------------------*/
                        if (file3_isSelected == true)
						{
							if(file3_isShowingOn == false)
							{
								//changes sprite selection
								spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_on;
                                spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
								
								file3_isShowingOn = false;
							
							} // if(file3_isShowingOn == false)
							
							// Initiates the procedure to play the selected file
							file3_isSelected = false;

                        
                            // Initializing data
                            if (videoSelected)
                            {

                                //retrieving data loader ---  singleton
                                GameObject dataLoaderObj = GameObject.Find("Data Loader");
                                // getting Data Loader Script
                                DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                // Slot 3 in format mode selects over-under 3D.
                                dataLoader.movieType = "3DOU";

                                //Start Movie to Display
                                dataLoader.startMovie();

                                // Display file field in debugging
                                debugText = "Selected Video: " + dataLoader.movieFile + "Selected Type: " + dataLoader.movieType;
                                debugTextLog = debugText + "\r\n" + debugTextLog;

                                resetSelectionMenu();

                            } // if (videoSelected)
                            else
                            {


                                // File mode: at least three entries are needed for slot 3.
                                if (filteredfileNames.Count >= 3)
                                {

                                    //retrieving data loader ---  singleton
                                    GameObject dataLoaderObj = GameObject.Find("Data Loader");

                                    // getting Data Loader Script
                                    DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                    dataLoader.movieFile = Path.GetFullPath(filteredfileNames[2]);

                                    initSelectVideoType();

                                } // if(filteredfileNames.Count >= 3)


                            } // else


                            //Logging Movie Selected...
                            debugText = "File 3";
							Debug.Log("File 3 Activated");
							
						} // if(file3_isSelected == true)

                        /*---------------------------------last clicked off file------------------------------------*/
                        if (file4_isSelected == true)
						{
							if(file4_isShowingOn == false)
							{
								//changes sprite selection
								spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_on;
                                spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
								
								file4_isShowingOn = false;
							
							} // if(file4_isShowingOn == false)
							
							// Initiates the procedure to play the selected file
							file4_isSelected = false;

                            // Slot 4 has no format meaning. In file mode it stores a file and
                            // enters format mode when a fourth entry exists; while formats are
                            // listed it keeps the chosen file.
                            if (!videoSelected && filteredfileNames.Count >= 4)
                            {

                                //retrieving data loader ---  singleton
                                GameObject dataLoaderObj = GameObject.Find("Data Loader");

                                // getting Data Loader Script
                                DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                dataLoader.movieFile = Path.GetFullPath(filteredfileNames[3]);

                                initSelectVideoType();

                            } // if(filteredfileNames.Count >= 4)



                            //Logging Movie Selected...
                            debugText = "File 4";
							Debug.Log("File 4 Activated");
							
							
						} // if(file4_isSelected == true)

                        /*---------------------------------last clicked off file------------------------------------*/
                        if (file5_isSelected == true)
						{
							if(file5_isShowingOn == false)
							{
								//changes sprite selection
								spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_off;
                                spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
								spriteRenderer.sprite = selected_on;
								
								file5_isShowingOn = false;
							
							} // if(file5_isShowingOn == false)
							
							file5_isSelected = false;

                            // Slot 5 behaves like slot 4 and needs at least five entries.
                            if (!videoSelected && filteredfileNames.Count >= 5)
                            {

                                //retrieving data loader ---  singleton
                                GameObject dataLoaderObj = GameObject.Find("Data Loader");

                                // getting Data Loader Script
                                DataLoader dataLoader = dataLoaderObj.GetComponent<DataLoader>();
                                dataLoader.movieFile = Path.GetFullPath(filteredfileNames[4]);

                                initSelectVideoType();

                            } // if(filteredfileNames.Count >= 5)


                            //Logging Movie Selected...
                            debugText = "File 5";
							Debug.Log("File 5 Activated");
							
						} // if(file5_isSelected == true)

						
					} // isComputerVisible == true
					
				} // if (pointerRotation <= 1)			
			
			} // if (isHitting)
			
			
			//if the user is not clicking anything in the computer
			else{
				
				// Looking away resets the spin, so a confirmation needs an unbroken gaze.
				pointerRotation = 36.5f;
				Pointer1.transform.localRotation = Quaternion.identity;
				// Moves the hand marker far out of view instead of disabling it.
				Hand1.transform.position = new Vector3(-500, -500, -500);
				
			} // else
			
			
			
	
				// Runs whether or not the user is gazing. Hits on the trigger or buttons reset the
				// countdown from Update, so only looking away or at other colliders lets it
				// expire.
				if(isComputerVisible) {
					
					turnOffComputerCountdown -= Time.deltaTime;
					
					if (turnOffComputerCountdown <= 0) {
						
						Computer1.gameObject.transform.localScale = new Vector3(0, 0, 0);
						isComputerVisible = false;					
					}				
				}
				

				
		} // While True
		
	} // IEnumerator AnimatePointer - END
	
	/// <summary>
	/// Enters format mode. It clears all selections, blocks every button until "selection_screen"
	/// is looked at again, and relabels slots 1–3 with the formats.
	/// </summary>
	private void initSelectVideoType()
    {	
		
		videoSelected = true;
		
		
		//file selection - for the file selection
		file1_isSelected = false;
		file2_isSelected = false;
		file3_isSelected = false;
		file4_isSelected = false;
		file5_isSelected = false;
		
		
		//blockading the raycast in case some file is to act and show the user the interaction on the yellow light
		file1_isBlocked = true;
		file2_isBlocked = true;
		file3_isBlocked = true;
		file4_isBlocked = true;
		file5_isBlocked = true;
		
		file1_isShowingOn = false;
		file2_isShowingOn = false;
		file3_isShowingOn = false;
		file4_isShowingOn = false;
		file5_isShowingOn = false;



        //changes sprite selection
        spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;


        file1_text.text = "2D MOVIE";
        file2_text.text = "3D MOVIE (SBS)";
        file3_text.text = "3D MOVIE (OU)";
        // Slots 4 and 5 are blanked but stay active.
        file4_text.text = "";
        file5_text.text = "";
		
	} // selecting mode
	
	/// <summary>
	/// Returns to file mode: all buttons are blocked, texts go back to the placeholder, and the
	/// storage list is reloaded.
	/// </summary>
	private void resetSelectionMenu()
    {

		videoSelected = false;

		//file selection - for the file selection
		file1_isSelected = false;
		file2_isSelected = false;
		file3_isSelected = false;
		file4_isSelected = false;
		file5_isSelected = false;
		
		
		//blockading the raycast in case some file is to act and show the user the interaction on the yellow light
		file1_isBlocked = true;
		file2_isBlocked = true;
		file3_isBlocked = true;
		file4_isBlocked = true;
		file5_isBlocked = true;
		
		file1_isShowingOn = false;
		file2_isShowingOn = false;
		file3_isShowingOn = false;
		file4_isShowingOn = false;
		file5_isShowingOn = false;



        //changes sprite selection
        spriteRenderer = file1_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file2_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file3_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file4_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;
        spriteRenderer = file5_btn.GetComponent<SpriteRenderer>();
		spriteRenderer.sprite = selected_off;


        file1_text.text = "< EMPTY >";
        file2_text.text = "< EMPTY >";
        file3_text.text = "< EMPTY >";
        file4_text.text = "< EMPTY >";
        file5_text.text = "< EMPTY >";

        // Updates the list of primary files on the android phone
        initLoadData();
	} // Reseting menu



    /* ------------------------------------------------------- Update files --------------------------------------------------------- */
    private void initLoadData()
    {

        // Only a missing directory is handled. On that path the file list is left empty.
        try
        {
            // path to the internal storage root
            fileNames = new List<string>(Directory.GetFileSystemEntries(Path.GetFullPath(new string(new char[] { '/', 's', 'd', 'c', 'a', 'r', 'd' }))));
            // A debug count of every entry found, including those the filter then drops.
            debugText = (fileNames.Count).ToString();

            // filtering all files for the right extensions
            filteredfileNames = new List<string>();
            for (int i = 0; i < fileNames.Count; i++)
            {
                string extension = Path.GetExtension(fileNames[i]);

                // The extension match is exact, so only fully lower-case or fully upper-case forms
                // pass. For example, ".Mp4" is rejected.
                if (extension == new string(new char[] { '.', 'a', 'v', 'i' }) ||
                    extension == new string(new char[] { '.', 'A', 'V', 'I' }) ||
                    extension == new string(new char[] { '.', 'm', 'p', '4' }) ||
                    extension == new string(new char[] { '.', 'M', 'P', '4' }) ||
                    extension == new string(new char[] { '.', 'w', 'm', 'v' }) ||
                    extension == new string(new char[] { '.', 'W', 'M', 'V' }) ||
					extension == new string(new char[] { '.', 'm', 'k', 'v' }) ||
					extension == new string(new char[] { '.', 'M', 'K', 'V' })
                )
                {
                    filteredfileNames.Add(fileNames[i]);
                }

            } // for

            // update names in menu
            for (int i = 0; i < filteredfileNames.Count; i++)
            {
                // Entries past the fifth are kept in the list but never shown.
                if (i == 0)
                {
                    file1_text.text = refinePath(Path.GetFileName(filteredfileNames[i]));
                }
                if (i == 1)
                {
                    file2_text.text = refinePath(Path.GetFileName(filteredfileNames[i]));
                }
                if (i == 2)
                {
                    file3_text.text = refinePath(Path.GetFileName(filteredfileNames[i]));
                }
                if (i == 3)
                {
                    file4_text.text = refinePath(Path.GetFileName(filteredfileNames[i]));
                }
                if (i == 4)
                {
                    file5_text.text = refinePath(Path.GetFileName(filteredfileNames[i]));
                }

            } // for

        }
        catch (DirectoryNotFoundException)
        {
            // A missing folder lists no files, so every slot keeps "< EMPTY >".
            filteredfileNames = new List<string>();
            debugText = "Directory not found";
        }

    } // initialize loading data

    /// <summary>
    /// Fits a name onto a button. It keeps the first 13 characters and upper-cases them; for
    /// example, "holiday_video.mp4" becomes "HOLIDAY_VIDEO".
    /// </summary>
    public string refinePath(string path)
    {
        string returnString = string.Empty;

        if (path.Length >= 13)
        {
            returnString = path.Substring(0, 13).ToUpper();
        }
        else
        {
            returnString = path.ToUpper();
        }

        return returnString;
    } // returns the file name cut to 13 characters, in upper case


    // Update is called once per frame
    void Update ()
	{
		/****** PLAYER MOVEMENT ******/
		OurPlayerRot = transform.rotation;
		
		
		/*------------- Part to clicking on objects in the scene using the reticule ---------------------*/
		/*------------- From Here The Code Is Only a Raycast Hit to the Collider of the Object of Interest------------------*/
		rayPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		// The ray starts at this object and points where it faces, so head direction does the
		// aiming.
		ray = new Ray(rayPosition, transform.forward);
		RaycastHit hit;
		
		
		/*-------------------------------------------- Hit Code -------------------------------------------------*/
		
		if (Physics.Raycast(ray, out hit, 5.0f))
		{		
			isHitting = false;
			
			//When the user is hitting the screen, to make the program knows the login interaction
			if(hit.collider.name == "PopcornCube")
			{
				
				// The hand marker sits on the hit point and follows the head rotation.
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				//time starts to count the login if the user is still hitting the screen
				isHitting = true;
				
				
			} // if(hit.collider.name == "PopcornCube")
			
			// When the user hits the Computer, it forces the computer to be visible and interactable by the user, after a while,
			// the computer should disappear again
			if(hit.collider.name == "selection_screen")
			{
				
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
				// Each frame spent on a menu collider restarts the 3-second auto-hide.
				turnOffComputerCountdown = 3;				
				isHitting = true;

                //everything unblocked again
                file1_isSelected = false;
                // Looking at the screen background is the only place buttons are unblocked, so the
                // user must glance off a button before it can be chosen again.
                file1_isBlocked = false;
                file2_isSelected = false;
                file2_isBlocked = false;
                file3_isSelected = false;
                file3_isBlocked = false;
                file4_isSelected = false;
                file4_isBlocked = false;
                file5_isSelected = false;
                file5_isBlocked = false;
				
			} // if(hit.collider.name == "selection_screen")
			
			
			//file 1 interaction detection
			if(hit.collider.name == "file1_but")
			{


                Hand1.transform.position = hit.point;
                Hand1.transform.rotation = OurPlayerRot;
                turnOffComputerCountdown = 3;				
				isHitting = true;

                //load the file 1
                if (file1_isBlocked == false)
                {
                    file1_isSelected = true;
                    // Blocking right after selecting stops the button from re-selecting itself on
                    // every frame of the same gaze.
                    file1_isBlocked = true;


                    //reset the pointer properties
                    pointerRotation = 36.5f;
                    // Restarting the spin makes each new selection need its own full gaze before
                    // it fires.
                    Pointer1.transform.localRotation = Quaternion.identity;
				} // if(file1_isBlocked ...)
				
			} // if(hit.collider.name == "file1_but")
			
			
			
			//file 2 interaction detection
			if(hit.collider.name == "file2_but")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
                turnOffComputerCountdown = 3;	
				isHitting = true;

				//load the file 2
				if(file2_isBlocked == false)
				{
					file2_isSelected = true;
					file2_isBlocked = true;					
					
                    //reset the pointer properties
                    pointerRotation = 36.5f;
                    Pointer1.transform.localRotation = Quaternion.identity;
				} // if(file2_isBlocked ...)
				
			} // if(hit.collider.name == "file2_but")
			
			
			
			//file 3 interaction detection
			if(hit.collider.name == "file3_but")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
                turnOffComputerCountdown = 3;	
				isHitting = true;

                //load the file 3
                if (file3_isBlocked == false)
                {
                    file3_isSelected = true;
                    file3_isBlocked = true;

                    //reset pointer properties
                    pointerRotation = 36.5f;
                    Pointer1.transform.localRotation = Quaternion.identity;
				} // if(file3_isBlocked ...)
				
			} // if(hit.collider.name == "file3_but")
			
			
			
			//file 4 interaction detection
			if(hit.collider.name == "file4_but")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
                turnOffComputerCountdown = 3;	
				isHitting = true;

                //load the file 4
                if (file4_isBlocked == false)
                {
                    file4_isSelected = true;
                    file4_isBlocked = true;

                    //reset pointer properties
                    pointerRotation = 36.5f;
                    Pointer1.transform.localRotation = Quaternion.identity;
				} // if(file4_isBlocked ...)
				
			} // if(hit.collider.name == "file4_but")
			
			
			//file 5 interaction detection
			if(hit.collider.name == "file5_but")
			{
				Hand1.transform.position = hit.point;
				Hand1.transform.rotation = OurPlayerRot;
                turnOffComputerCountdown = 3;	
				isHitting = true;

                //load the file 5
                if (file5_isBlocked == false)
                {
                    file5_isSelected = true;
                    file5_isBlocked = true;

                    //reset pointer properties
                    pointerRotation = 36.5f;
                    Pointer1.transform.localRotation = Quaternion.identity;
				} // if(file5_isBlocked ...)
				
			} // if(hit.collider.name == "file5_but")
			
			
			
			
			
			
		} // if (Physics.Raycast(ray, out hit, 5.0f))	
		else
		{
			// Nothing within 5 units ends the gaze, as does a hit on an unrelated collider.
			isHitting = false;		
		}

        
        
    } // Update



    void OnGUI()
    {

    }
	
	
} // Classe
