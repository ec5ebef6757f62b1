/*
 * Waits about three seconds of frame time after the object wakes, then resets the VR head-tracking
 * view once.
 */
using UnityEngine;
using VROne;

public class AutoResetTheme : MonoBehaviour { 

    bool isReset = false;
    float resetCountdown = 3f;
    
    // Use this for initialization
    void Awake () {
		
		Debug.Log("Start Orientation Reset");
	}
	
    void Start() {
    }

	// Update is called once per frame
	void Update () {

        resetCountdown -= Time.deltaTime;

        // The isReset flag limits this to a single reset, even though the countdown keeps falling
        // below zero on later frames.
        if (resetCountdown <= 0f && isReset == false) {
            isReset = true;
            Debug.Log("Auto Orientation Reset");
            VrHeadTracking.instance.ResetView();
		}
	}
}
