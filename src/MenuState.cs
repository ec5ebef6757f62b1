using UnityEngine;

/// <summary>
/// Defines the possible MenuStates of MenuConditions which control the state and type of  MenuItems
/// <see cref="MenuCondition"/>
/// </summary>
public enum MenuState {
	Hidden,
	Show,
	/// <summary>
	/// The item is shown, but callback, hover and click run only on Show.
	/// </summary>
	ShowSecondState
}
