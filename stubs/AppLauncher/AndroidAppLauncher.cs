// Stand-in for the Android app launcher plug-in (AppLauncher.AndroidAppLauncher): the phone's
// installed apps are none until the player installs one; a launch is printed.
using System.Collections.Generic;
using UnityEngine;

namespace AppLauncher
{
	public static class AndroidAppLauncher
	{
		public static readonly HashSet<string> installed = new HashSet<string>();

		public static bool CanLaunchApp(string packageName) { return installed.Contains(packageName); }

		public static void LaunchApp(string packageName)
		{
			if (CanLaunchApp(packageName)) Engine.Print("LaunchApp " + packageName);
		}
	}
}
