using UnityEngine;

/// <summary>
/// Spins the menu sphere continuously.
/// </summary>
public class RotateMenuSphere : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 25 degrees per second about each axis, scaled by deltaTime so the speed does not
		// depend on frame rate.
		transform.Rotate(Time.deltaTime*25.0f, Time.deltaTime*25.0f, Time.deltaTime*25.0f);			
	}
}
