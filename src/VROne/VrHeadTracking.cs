using UnityEngine;

namespace VROne
{
	public class VrHeadTracking : MonoBehaviour {	
		
		public bool resetViewOnTouch = false;
		public static VrHeadTracking instance;
		string debugText = "";
		string debugTextLog = "";
		
		Quaternion initialRotation = Quaternion.identity;

		void Start()
		{			
			instance = this;
			//The camera should be up to ceiling and have a 90 degree rotation
			initialRotation = Quaternion.Euler(new Vector3(-90, 0, 0));

			HeadTrackingAndroid.Initialize();
			ResetView();
		}
		
		public static void killInstance(){
			instance = null;
		}

		
		public void ResetView()
		{
			recenter = true;
		}

		private Quaternion blockedRotation;
		private bool recenter = false;
		private bool blockRotation = false;
		public void BlockView()
		{
			blockRotation = true;
		}

		public void UnBlockView()
		{
			blockRotation = false;
		}
		
		void OnGUI()
		{
		}
		
		// Update is called once per frame
		void Update () {
			Quaternion rawQuaternion = HeadTrackingAndroid.GetQuaternionUpdate();
			
			//Head tracking with Cardboard
			if(!blockRotation){
				// The rotation is relative to initialRotation, so recentering makes the current
				// pose look straight ahead.
				transform.rotation = Quaternion.Inverse(initialRotation) * rawQuaternion;
			}
			else if(blockRotation){
				transform.rotation = Quaternion.Inverse(initialRotation) * Quaternion.Euler(new Vector3(rawQuaternion.eulerAngles.x, rawQuaternion.eulerAngles.y, rawQuaternion.eulerAngles.z));
				// Horizontal lock: yaw is forced to 0 so turning left or right doesn't move the
				// view. Pitch and roll still follow.
				transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x,0,transform.rotation.eulerAngles.z));
			}
			debugText = "x:"+this.transform.rotation.eulerAngles.x+" y:"+this.transform.rotation.eulerAngles.y+" z:"+this.transform.rotation.eulerAngles.z;
			debugTextLog = debugText;
			if (recenter || (resetViewOnTouch && Input.touchCount > 0))
			{
				//Set the initial rotation to where the user is facing the moment he or she touches the screen
				initialRotation = rawQuaternion;

				recenter = false;
			}
		}
	}
}
