using UnityEngine;

/// <summary>
/// Defines an AbstractClass MenuCondition which must always implement a TestCondition(params string[] info) Method.
/// This function will test a specific MenuItem if it should be displayed or not.
/// So the MenuCondition and MenuCallback must always be attached to the same GameObject. <br/>
/// This condition test can be anything but if for example an other WebView is already opened, the MenuCondition could return MenuState.Hidden
/// so that this MenuItem will be no displayed. The MenuCondition can also have 3 different states.<br/>
/// These states can be Hidden, Show and ShowSecondState. There can be some MenuItems which will ask a WebService for some text it wants to display.
/// If this web service has not finished till this MenuItem should be displayed, you can use the ShowSecondState to display a Loading... Message.
/// The MenuItem will only call its MenuCallback and the hover and click functions when its MenuCondition returned MenuState.Show
/// </summary>
public abstract class MenuCondition : MonoBehaviour {
	
	/// <summary>
	/// Tests the condition specified in an concrete implementation
	/// </summary>
	/// <returns>The condition.</returns>
	/// <param name="info">The parameter of this function can be defined by the String[] given to each MenuItem.</param>
	public abstract MenuState TestCondition(params string[] info);
}
