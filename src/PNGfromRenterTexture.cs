using UnityEngine;

/// <summary>
/// Samples the film's render texture every half second and eases the audience light, dynamic light,
/// light shaft, lamp lights and cinema lamp materials toward the sampled colour.
/// </summary>
public class PNGfromRenterTexture : MonoBehaviour
{
	//colors from poster
	private float totalR;
	private float totalG;
	private float totalB;
	private float totalGrayscale;
	
	//shows the render texture 
	public RenderTexture renderTex;
	//shows the second texture 
	private Texture2D virtualPhoto;

	//Link the light related with the audience
	public Light audienceLight;
	//Link the light related with dynamic objects in the scene
	public Light dynLight;
	
	//access to the screen object on the scene
	public GameObject projectionPlane;
	
	//access to the colorCube illuminating the flim scene
	public GameObject colorCube;

    //access to the cinema lamps
    public GameObject cineveo_left;
	public GameObject cineveo_right;

	//access to the lightshaft
	public GameObject lightshaft;

    public GameObject movieCamera;
	

	//access to the excenter lights
	public Light lamp7_light1_left;
    public Light lamp7_light2_left;

	/// <summary>
	/// Seconds left until the next sample. Until the first sample the totals are zero, so for the
	/// first half second the lights ease toward black.
	/// </summary>
	private float updateCounter = 0.5f;
	
	// Use this for initialization
	void Start ()
	{
        //ini everything
		virtualPhoto = new Texture2D (8, 8, TextureFormat.RGB24, false);
		
		//ini the Materials
		lightshaft.renderer.material.shader = Shader.Find("Transparent/VertexLit");
		// The lamp and shaft materials use this shader so that their colour and "_Emission" can be
		// tinted each step below.
		cineveo_left.renderer.material.shader = Shader.Find("Transparent/VertexLit");
		cineveo_right.renderer.material.shader = Shader.Find("Transparent/VertexLit");
		
	}
	
	// Called at a fixed rate
	void FixedUpdate ()
	{

        // Inside FixedUpdate, Time.deltaTime returns the fixed timestep, so this counts down in
        // fixed steps rather than rendered frames.
        updateCounter -= Time.deltaTime;
		if(updateCounter < 0)
		{
            //initialize the counter again
            totalGrayscale = 0f;
            totalR = 0.0f;
            totalG = 0.0f;
            totalB = 0.0f;

            // ReadPixels copies from whichever RenderTexture is active, so this assignment has to
            // come before the read.
            RenderTexture.active = renderTex;
            // Only the 8x8 block at the bottom-left corner of the render texture is copied.
            virtualPhoto.ReadPixels(new Rect(0, 0, 8, 8), 0, 0);
            virtualPhoto.Apply();

            // Samples the diagonal, so each total is a sum of eight values. For example, eight
            // samples with red 0.5 give totalR 4.
            for (int i = 1; i <= 8; i++)
            {
                totalGrayscale += virtualPhoto.GetPixel(i, i).grayscale;
                totalR += virtualPhoto.GetPixel(i, i).r;
                totalG += virtualPhoto.GetPixel(i, i).g;
                totalB += virtualPhoto.GetPixel(i, i).b;
            }

            
            // Intensities are set again on every sample, which undoes any change made elsewhere in
            // between.
            audienceLight.intensity = 0.5f;
            dynLight.intensity = 1f;

            // The active target is cleared only after the read, so later rendering is not
            // redirected.
            RenderTexture.active = null;
            Destroy(virtualPhoto);
            virtualPhoto = null;
			// A fresh 8x8 texture is created for the next sample.
			virtualPhoto = new Texture2D (8, 8, TextureFormat.RGB24, false); 
            
            updateCounter = 0.5f;
        }


        //for the dod light
		dynLight.color = Color.Lerp(dynLight.color, new Color(totalR / 6 * 0.9f, totalG / 6 * 0.9f, totalB / 6 * 0.9f), 0.1f);

        //for audience
		audienceLight.color = Color.Lerp(audienceLight.color, new Color(totalR / 6 * 0.9f, totalG / 6 * 0.9f, totalB / 6 * 0.9f), 0.1f);
		
        //for main material light shaft
		lightshaft.renderer.material.color = Color.Lerp(lightshaft.renderer.material.color, new Color (totalR / 16, totalG / 16, totalB / 16, totalGrayscale / 8 * 4 * 0.5f) , 0.1f);
		// Alpha is totalGrayscale / 8 * 4 * 0.5, which is the grayscale sum divided by 4. A sum of
		// 4 gives alpha 1. Emission is copied from the eased colour, so the glow trails the tint
		// in the same way.
		lightshaft.renderer.material.SetColor("_Emission", lightshaft.renderer.material.color);

        
        // update lamp lights
		lamp7_light1_left.color = Color.Lerp(lamp7_light1_left.color, new Color (totalR / 16, totalG / 16, totalB / 16), 0.1f);
		lamp7_light2_left.color = Color.Lerp(lamp7_light2_left.color, new Color (totalR / 16, totalG / 16, totalB / 16), 0.1f);
		
		//for cinema lamps left
		cineveo_left.renderer.material.color = Color.Lerp(cineveo_left.renderer.material.color, new Color (totalR / 16, totalG / 16, totalB / 16), 0.1f);
		// Emission is copied after the colour has been eased, so the two stay equal.
		cineveo_left.renderer.material.SetColor("_Emission", cineveo_left.renderer.material.color);
		
		//for cinema lamps right
		cineveo_right.renderer.material.color = Color.Lerp(cineveo_right.renderer.material.color, new Color (totalR / 16, totalG / 16, totalB / 16), 0.1f);
		// Same pairing as the left lamp: emission always follows the eased colour.
		cineveo_right.renderer.material.SetColor("_Emission", cineveo_right.renderer.material.color);
		

	}
}
