// Stand-in for the VR One SDK's head (VROneSDKHead): plain; it keeps the settings the scripts give
// it, and the view's being switched off or on is printed.
using UnityEngine;

public class VROneSDKHead : MonoBehaviour
{
	public float IPD;
	public float ImageShift;
	public bool isDistortionEnabled = true;
	bool _enabled;

	public bool isVROneEnabled
	{
		get { return _enabled; }
		set
		{
			if (_enabled == value) return;
			_enabled = value;
			Debug.Log("VR One view " + (value ? "on" : "off"));
		}
	}
}
