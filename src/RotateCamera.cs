/*
 * Spins this object about its local Y axis at 3.2 degrees per second.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void Update () 
	{
		this.transform.Rotate(0f,Time.deltaTime*3.2f,0f);
	}
}
