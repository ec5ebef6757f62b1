/*
 * Animates five spheres in turn as a repeating wave: each frame a counter advances by 0.07, and
 * each one-unit window of that counter shrinks one sphere's x and z scale while growing the next
 * one's. When the counter passes 6, all five spheres are reset to a uniform scale of 2.54 and the
 * cycle restarts.
 */
using UnityEngine;

public class MenuSphereAni : MonoBehaviour {
	
	
	public GameObject sphere1;
	public GameObject sphere2;
	public GameObject sphere3;
	public GameObject sphere4;
	public GameObject sphere5;
	private float t;
	private float t2;
	private float scaleX;
	private float scaleY;
	private float scaleZ;
	private float timePast;
	private bool isBig;
	private bool is2Big;
	private bool isScaleSet;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The step is per frame, not per second, so the wave's speed follows the frame rate; a
		// full cycle takes 86 frames, since 0.07 × 86 = 6.02 is the first value above 6.
		timePast += .07f;
		float scale = .04f;
		
		
			// Each window lasts 14 or 15 frames (1 / 0.07 ≈ 14.3), so at 0.04 per frame a sphere's
			// x and z rise by about 0.56 to 0.6 and may shrink a different number of times than
			// they grew.
			if(timePast > 0 && timePast <= 1){
				sphere1.transform.localScale = new Vector3(sphere1.transform.localScale.x + scale, sphere1.transform.localScale.y, sphere1.transform.localScale.z + scale);
		}
		else if(timePast > 1 && timePast <= 2){
				sphere1.transform.localScale = new Vector3(sphere1.transform.localScale.x - scale, sphere1.transform.localScale.y, sphere1.transform.localScale.z - scale);
				sphere2.transform.localScale = new Vector3(sphere2.transform.localScale.x + scale, sphere2.transform.localScale.y, sphere2.transform.localScale.z + scale);		
		}
		else if(timePast > 2 && timePast <= 3){	
				sphere2.transform.localScale = new Vector3(sphere2.transform.localScale.x - scale, sphere2.transform.localScale.y, sphere2.transform.localScale.z - scale);
				sphere3.transform.localScale = new Vector3(sphere3.transform.localScale.x + scale, sphere3.transform.localScale.y, sphere3.transform.localScale.z + scale);		
		}
		else if(timePast > 3 && timePast <= 4){	
				sphere3.transform.localScale = new Vector3(sphere3.transform.localScale.x - scale, sphere3.transform.localScale.y, sphere3.transform.localScale.z - scale);
				sphere4.transform.localScale = new Vector3(sphere4.transform.localScale.x + scale, sphere4.transform.localScale.y, sphere4.transform.localScale.z + scale);		
		}
		else if(timePast > 4 && timePast <= 5){	
				sphere4.transform.localScale = new Vector3(sphere4.transform.localScale.x - scale, sphere4.transform.localScale.y, sphere4.transform.localScale.z - scale);		
				sphere5.transform.localScale = new Vector3(sphere5.transform.localScale.x + scale, sphere5.transform.localScale.y, sphere5.transform.localScale.z + scale);
		}
		else if(timePast > 5 && timePast <= 6){
				sphere5.transform.localScale = new Vector3(sphere5.transform.localScale.x - scale, sphere5.transform.localScale.y, sphere5.transform.localScale.z - scale);		
		}
		else if(timePast > 6){
				// The reset removes any drift left by uneven grow and shrink counts, and also sets
				// y, which the wave never changes, to 2.54.
				timePast = 0;
				sphere1.transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);
				sphere2.transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);				
				sphere3.transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);				
				sphere4.transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);				
				sphere5.transform.localScale = new Vector3(2.54f, 2.54f, 2.54f);	
		}
	}
}
