// Stand-in for the VR One SDK's Android head tracking (HeadTrackingAndroid): the phone's orientation
// sensor, which returns what the player's `look` set.
using UnityEngine;

public static class HeadTrackingAndroid
{
	public static Quaternion orientation = Quaternion.identity;
	public static void Initialize() { }
	public static Quaternion GetQuaternionUpdate() { return orientation; }
}
