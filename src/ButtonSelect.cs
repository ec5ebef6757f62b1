using UnityEngine;

/// <summary>
/// Casts a gaze ray from the camera each physics step, highlights a "MenuButton" within 3 units,
/// and places a hand marker at the hit point.
/// </summary>
public class ButtonSelect : MonoBehaviour {

	public GameObject Hand;
	public int ButtonSelected;
	private GameObject prevHit;	
	private GameObject cloneit;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void FixedUpdate () {
				
		
		//Camera/Character Hand Raycast
		
		Ray ray = camera.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0));
		
		RaycastHit hit;
		
		bool check = false;

		Debug.DrawRay(ray.origin, ray.direction * 3, Color.yellow);

				//Checks to see if the ray hits anyting
				if(Physics.Raycast(ray, out hit, 3) && hit.collider.name == "MenuButton"){
			
				//Checks if the object hit is the Menu Button
				if(hit.collider.name == "MenuButton")
				{
					
						Debug.Log("Hit Button");
				
				//Draws the ray to see if it is actually working
				Debug.DrawRay(ray.origin, ray.direction * 3, Color.green);
				
				//Change color to red
				hit.collider.renderer.material.color = Color.red;
				
				//Change shader to glow
				hit.collider.renderer.material.shader = Shader.Find ("Self-Illumin/Diffuse");
					
				//Restores the last button when the gaze moves straight onto another one
				if (prevHit && prevHit != hit.collider.gameObject)
				{
				prevHit.renderer.material.color = Color.white;
				prevHit.renderer.material.shader = Shader.Find ("Diffuse");
				}
					
				//Gets the hit object
				prevHit = hit.collider.gameObject;
				
				// Cleared on every hit so the next miss restores the last highlighted button.
				check = false;
				
				//Clones the Hand
				if (cloneit){
				// Only one hand marker exists at a time; the old one is destroyed before a new one
				// is made.
				Destroy(cloneit.gameObject);
				}
								
				// The marker is tilted 40 degrees from the camera pitch so it faces the viewer.
				cloneit = Instantiate(Hand, new Vector3(hit.point.x,hit.point.y,hit.point.z), Quaternion.Euler( new Vector3(camera.transform.eulerAngles.x - 40, camera.transform.eulerAngles.y, camera.transform.eulerAngles.z))) as GameObject;					
			}
			}
			
				//Else compares the hit to the last hit and makes the change back
				else {
					
					//Restores the last hit object if the ray hits no menu button
					if (prevHit && !check)
					{
						
					Debug.Log("Is Rigid");
						
					//Changes color
					prevHit.renderer.material.color = Color.white;
					
					//Changes the shader
					prevHit.renderer.material.shader = Shader.Find ("Diffuse");
					// Set after the restore, but the flag is local and reset every step.
					check = true;
					}
					
					
					//Destroys the cloned Hand
					if(cloneit){
					Destroy (cloneit.gameObject);
					}
				}
			}

}
