/*
 * Sends the app version, screen size and device model to a server once at startup, then lets OnGUI
 * react to the outcome. A string status shared between the coroutine and OnGUI drives the screen:
 * a reply of OK loads the androidMenu scene, ERROR shows update and exit buttons, and a network
 * error shows an exit button. Each screen has a small and a large layout, chosen by screen height.
 * Escape quits the app from any state.
 */
using UnityEngine;
using System.Collections;

public class VersionCheck : MonoBehaviour
{		
		const string URL = "http://www.zenvotralabs.com/androidapp/freeversioncheck.php";
		const string appVersion = "2.1.6";
		/// <summary>
		/// Moves from none to checking, then to complete or error. OnGUI compares these exact
		/// strings, so a changed spelling leaves the screen blank.
		/// </summary>
		private string checkStatus = "none";
		
		/// <summary>
		/// Read once when the component is created. OnGUI uses the small layout when this is 800 or
		/// less, and the large layout otherwise.
		/// </summary>
		int screenResolution = Screen.height;
		private string debugText = string.Empty;
		private string debugTextLog = string.Empty;

		WWW w;

		private string device;

		private string screen;
		
		private IEnumerator versionCheckerRoutine;

		private IEnumerator waitDownloadRoutine;
		private bool initLoadLevel;

		private string expPath ;

		private bool downloadStarted;

		void Start(){
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			device = SystemInfo.deviceModel;

			// Height comes first, then width: a 1080 by 1920 screen gives "1080+1920".
			screen = Screen.height.ToString()+"+"+Screen.width.ToString();

			initDeviceCheck();

		}

		void initDeviceCheck(){
			
			versionCheckerRoutine = versionChecker();
			
			StartCoroutine(versionCheckerRoutine);
		}
		
		//version checker coroutine
		IEnumerator versionChecker(){
			
			yield return new WaitForEndOfFrame();
			
			WWWForm form = new WWWForm();
			form.AddField("av", appVersion);
			form.AddField("screen", screen);
			form.AddField("device", device);
			
			debugText= appVersion +" - "+ screen +" - "+ device;
			// New entries are prepended, so the newest line comes first in the log.
			debugTextLog = debugText  + "\r\n"+ debugTextLog;
			
			w = new WWW(URL, form);
			checkStatus = "checking";
			// The coroutine resumes only after the request finishes, whether it succeeded or
			// failed.
			yield return w;
			
			//wait for check response
			if (!string.IsNullOrEmpty(w.error)) {
				Debug.Log(w.error);
				checkStatus = "error";
			} 
			else {
				Debug.Log(w.data);
				checkStatus = "complete";
				
			}
		}
		
		void Update() {
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
		
		/// <summary>
		/// Runs at least once per frame, possibly more. Because of that, every branch must be
		/// repeatable, except the scene load, which is guarded below.
		/// </summary>
		void OnGUI(){
			
			//show checking
			if(checkStatus == "checking"){
				
			}
			//show result
			else if(checkStatus == "complete"){
				
				//enable app: update and scan
				if(w.data == "OK" && !initLoadLevel){
					// initLoadLevel makes the scene load happen once, even though OnGUI keeps
					// being called until the new level replaces this one.
					StopCoroutine(versionCheckerRoutine);
					initLoadLevel=true;
					Application.LoadLevel("androidMenu");
				}
				
				//disable app: show error, update and exit
				if(w.data == "ERROR"){			
					
					if(screenResolution<=800){
						// The label and button font sizes are set together. The small layout uses
						// half the sizes and offsets of the large one.
						GUI.skin.button.fontSize= GUI.skin.label.fontSize= 25;
						GUI.Label(new Rect(30, 30, 800, 90), "A new CINEVEO app update is now available!");
						
						if(GUI.Button(new Rect(30,130,250,80),"Update Now")){
							Application.OpenURL("market://details?id=com.zenvotra.cineveovr");
						}
						
						if(GUI.Button(new Rect(350,130,250,80),"Exit App")){
							Application.Quit();
						}
					}
					else{
						GUI.skin.button.fontSize= GUI.skin.label.fontSize= 50;
						GUI.Label(new Rect(30, 30, 1600, 90), "A new CINEVEO app update is now available!");
						
						if(GUI.Button(new Rect(30,200,500,160),"Update Now")){
							Application.OpenURL("market://details?id=com.zenvotra.cineveovr");
						}
						
						if(GUI.Button(new Rect(650,200,500,160),"Exit App")){
							Application.Quit();
						}		
					}

				}
				
			}
			
			//version check error
			else if(checkStatus == "error"){	
				
				if(screenResolution<=800){
					GUI.skin.button.fontSize= GUI.skin.label.fontSize= 25;
					GUI.Label(new Rect(30, 30, 800, 90), "CINEVEO license check failed! No internet connection.");
					
					if(GUI.Button(new Rect(30,130,250,80),"Exit App")){
						Application.Quit();
					}
				}
				else{
					GUI.skin.button.fontSize= GUI.skin.label.fontSize= 50;
					GUI.Label(new Rect(30, 30, 1600, 90), "CINEVEO license check failed! No internet connection.");
					
					if(GUI.Button(new Rect(30,200,500,160),"Exit App")){
						Application.Quit();
					}
				}
			}
		}
}
