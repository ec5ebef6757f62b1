using UnityEngine;

/// <summary>
/// Drives a full-screen overlay that fades from opaque to clear on scene start and back to black
/// before loading scene 1. The state string is only ever "start", "end" or "idle".
/// </summary>
public class ScreenFadeInOut : MonoBehaviour {

	float fadeInSpeed = 1.0f;
	float fadeOutSpeed = 2.0f;
	string sceneStarting = "start";
		
	void Awake () {
		
		//Sets the sorting layer name to the FadeInter, above all other objects
		Renderer rend = gameObject.GetComponent<Renderer>();
		// The overlay must draw above everything else, so the sorting layer "fadeInOut" must exist
		// in the project.
		rend.sortingLayerName = "fadeInOut";
		Debug.Log("Star Fade");
	}


	//Checks if the player picks the start or end state of the fade
	void Update(){
		if (sceneStarting == "start"){
			StartScene();
		}
		
		else if (sceneStarting == "end"){
			FadeToBlack();
		}
	}
	
	//Lerping the FadInter overlay to clear, making it act as a fade in
	void FadeToClear(){
		// Lerping by speed times deltaTime moves a fixed fraction of the remaining gap each frame,
		// so alpha nears zero but never lands on it exactly.
		renderer.material.color = Color.Lerp(renderer.material.color, Color.clear, fadeInSpeed * Time.deltaTime);	
	}
	
	//Lerping the screen to black
	
	void FadeToBlack(){

		//fade to black after a certain process then load next scene

		renderer.material.color = Color.Lerp(renderer.material.color, Color.black, fadeOutSpeed * Time.deltaTime);

		
		// Black is only approached asymptotically, so a threshold stands in for fully opaque.
		if(renderer.material.color.a >= 0.995f){
			//Stops the fade
			sceneStarting = "idle";
			// The state is set to idle first so the level load is requested only once.
			Application.LoadLevel(1);
		}
		
	}
	
	void StartScene(){
		
		//Function for when the fade script is on start, argument for the FadeToClear function
		FadeToClear();
		
		//If the scene is cleared, turns off the renderer and picks idle on the scene
		if (renderer.material.color.a <= 0.0001f){
			renderer.material.color = Color.clear;
			renderer.enabled = false;
			sceneStarting = "idle";
		}
	}
	
	/// <summary>
	/// The renderer was disabled at the end of the fade-in, so it must be re-enabled before fading
	/// out can show anything.
	/// </summary>
	public void EndScene(){

		//Turns on the renderer and starts fading to black
		renderer.enabled = true;
		sceneStarting = "end";
	}
}
