/*
 * Menu condition that shows its item only when the named Android app can be launched, hiding it
 * otherwise.
 */
using UnityEngine;
using AppLauncher;

public class OpenUrlTest : MenuCondition
{
	public override MenuState TestCondition (params string[] info)
	{
		bool canOpen = AndroidAppLauncher.CanLaunchApp( "de.zenlelio.mmd.vronemedia");
		
		if ( canOpen )
			return MenuState.Show;

		return MenuState.Hidden;
	}
}
