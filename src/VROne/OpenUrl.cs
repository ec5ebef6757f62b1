using UnityEngine;
using AppLauncher;

namespace VROne
{
	/// <summary>
	/// Simple test to open an URL.
	/// </summary>
	public class OpenUrl : MenuCallback
	{
		/// <summary>
		/// Raises the menu callback event.
		/// </summary>
		/// <param name="info">Info.</param>
		public override void ReceiveMenuCallback (params string[] info)
		{
			// Launches the companion media app; OpenUrlTest must test the same package name.
			AndroidAppLauncher.LaunchApp ("de.zenlelio.mmd.vronemedia");	
		}
	}
}
