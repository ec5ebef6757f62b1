// Stand-in for the VR One SDK's gaze cursor (VRCursor): the shared instance, and icons attached to
// it as children.
using UnityEngine;

public class VRCursor : MonoBehaviour
{
	public static VRCursor instance;

	void Awake() { instance = this; }

	public GameObject AttachIcon(GameObject prefab)
	{
		var icon = (GameObject)Instantiate(prefab, transform.position, transform.rotation);
		icon.transform.parent = transform;
		return icon;
	}
}
