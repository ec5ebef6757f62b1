using UnityEngine;

/// <summary>
/// Slowly rolls the surrounding scenery.
/// </summary>
public class RotateUniverse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Turns half a degree per second about the local z axis only.
		transform.Rotate(0, 0, Time.deltaTime * 0.5f);
	}
}
