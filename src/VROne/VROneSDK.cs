/*
 * Holds app-wide VR settings. Most properties forward to the VROneSDKHead found among its
 * children, while frame rate and sleep map to Unity's Application and Screen settings. Start
 * applies the defaults: 100 fps, no sleep, VR on, distortion off and stereo on. Developer mode and
 * the LUT name are re-applied by cycling isVROneEnabled off and on.
 */
using UnityEngine;

namespace VROne
{
	public class VROneSDK : MonoBehaviour
	{
		public const float VROneSDKDefaultIPD = 0.065f;

		static VROneSDK _sharedInstance;

		/// <summary>
		/// Found lazily by a scene search and then cached.
		/// </summary>
		public static VROneSDK sharedInstance 
		{
			get 
			{
				if (_sharedInstance == null) 
				{
					_sharedInstance = FindObjectOfType<VROneSDK>();
				}

				return _sharedInstance;
			}
		}

		VROneSDKHead _head;
		bool _developerMode;

		public float IPD
		{
			get { return head.IPD; }
			set { head.IPD = value; }
		}

		public float ImageShift
		{
			get { return head.ImageShift; }
			set { head.ImageShift = value; }
		}

		public bool isVROneEnabled
		{
			get { return head.isVROneEnabled; }
			set
			{
				head.isVROneEnabled = value;
			}
		}

		public bool isDistortionEnabled
		{
			get { return head.isDistortionEnabled; }
			set{ head.isDistortionEnabled = value; }
		}

		public bool runsInStereMode
		{
			get { return IPD > 0; }
			// Stereo means a positive IPD, so turning it on sets the 0.065 default and turning it
			// off sets 0; nothing happens if it is already in that mode.
			set { if (value != runsInStereMode) head.IPD = value ? VROneSDKDefaultIPD : 0; }
		}

		public bool neverSleep
		{
			get { return Screen.sleepTimeout == SleepTimeout.NeverSleep; }
			set { Screen.sleepTimeout = value ? SleepTimeout.NeverSleep : SleepTimeout.SystemSetting; }
		}

		public int targetFrameRate
		{
			get { return Application.targetFrameRate; }
			set { Application.targetFrameRate = value; }
		}

		public VROneSDKHead head
		{
			get
			{
				if (!_head) _head = GetComponentInChildren<VROneSDKHead>();

				return _head;
			}
		}

		public bool developerMode
		{
			get { return _developerMode; }
			set
			{
				if (_developerMode != value)
				{
					_developerMode = value;
					isVROneEnabled = false;
					isVROneEnabled = true;
				}
			}
		}

		string _documentsLUTName;

		public string documentsLUTName
		{
			// Kept and returned only in developer mode; otherwise the getter gives null and the
			// setter is ignored.
			get { return developerMode ? _documentsLUTName : null; }
			set
			{
				if (developerMode)
				{
					_documentsLUTName = value;
					isVROneEnabled = false;
					isVROneEnabled = true;
				}
			}
		}

		void Awake()
		{
			DontDestroyOnLoad(sharedInstance);
		}

		void Start()
		{
			targetFrameRate = 100;
			neverSleep = true;
			isVROneEnabled = true;
			isDistortionEnabled = false;
			runsInStereMode = true;
			
		}
	}
}
