/// <summary>
/// Reports whether a GameObject is active in the scene hierarchy.
/// </summary>
public static class GameObjectExtensions
{
	public static bool GetActive(this UnityEngine.GameObject target)
	{
		return target.activeInHierarchy;
	}
}
