/*
 * Any menu callback attaches the recenter prefab to the shared cursor.
 */
using UnityEngine;

namespace VROne
{
	public class CursorAttachment : MenuCallback
	{
		public GameObject recenterPrefab;

		public override void ReceiveMenuCallback(params string[] info)
		{
			VRCursor.instance.AttachIcon(recenterPrefab);
		}
	}
}
