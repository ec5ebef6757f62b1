using UnityEngine;

/// <summary>
/// Defines an AbstractClass MenuCallback which must always implement a ReceiveMenuCallback(params string[] info) Method.
/// This function is called by the MenuItem when an Object was clicked.
/// The MenuItem can either be a PlaneWithText (Mesh and Collider object) or everything that has a simple Collider attached.
/// The ReceiveMenuCallback(params string[] info) is called after the hover and exit callback has been called and a click action was detected. <br/>
/// 
/// MenuCallbacks can have multiple parameters which will be pased by the params string[] variable. 
/// If a MenuCondition is attached, the MenuConditions TestCondition function will be called first if the returned value is MenuState.Show the MenuItem will be showed
/// and only if the return value is MenuState.Show the the MenuCallback will be called.
/// It is the same with the hover and click functions of a MenuItem they will only execute, if the condition returned MenuState.Show
/// </summary>
public abstract class MenuCallback : MonoBehaviour {
	/// <summary>
	/// Receives the menu callback if a MenuItem is clicked.
	/// </summary>
	/// <param name="info"> The parameter of this function can be defined by the String[] given to each MenuItem.</param>
	public abstract void ReceiveMenuCallback(params string[] info);
}
