using UnityEngine;

public class TextinFront : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Renderer r = gameObject.GetComponent<Renderer>();
		// The renderer draws by the order of the "text" sorting layer against the other layers.
		r.sortingLayerName = "text";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
