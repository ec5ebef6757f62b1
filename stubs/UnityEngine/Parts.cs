// Stand-in for the Unity engine (UnityEngine): the look-only parts. Nothing is drawn or heard; each
// part keeps the state that scripts set, so the player's `show` can tell it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader = Shader.Find("Diffuse");
		public Vector2 mainTextureScale = new Vector2(1, 1);
		public Vector2 mainTextureOffset = Vector2.zero;
		internal readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : Color.clear; }
		internal Material Copy()
		{
			var m = new Material { name = name, color = color, shader = shader, mainTextureScale = mainTextureScale, mainTextureOffset = mainTextureOffset };
			foreach (var pair in colors) m.colors[pair.Key] = pair.Value;
			return m;
		}
	}

	/// <summary>Each renderer has a material of its own.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public string sortingLayerName = "Default";
		internal override Component CloneComponent()
		{
			var r = (Renderer)base.CloneComponent();
			r.material = material.Copy();
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public struct CharacterInfo { }

	public class Font : Object
	{
		public CharacterInfo[] characterInfo;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Font font = new Font();
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		public Mesh(string name) { this.name = name; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Animator : Behaviour
	{
		public string stateName = string.Empty;
		public void Play(string stateName) { this.stateName = stateName; }
	}

	public class AudioClip : Object
	{
		/// <summary>Seconds; a placeholder clip lasts one second.</summary>
		public float length = 1f;
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>A clip plays for its length, or until stopped when it loops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		bool playing;
		float startedAt;
		public int playCount;

		public void Play() { playing = true; startedAt = Time.time; playCount++; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - startedAt < clip.length); } }
	}

	public enum TextureFormat { RGB24, ARGB32, RGBA32 }

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		/// <summary>Copies from the active render texture; the source rectangle starts at its bottom left.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int dx = destX + x, dy = destY + y;
					if (dx >= width || dy >= height) continue;
					pixels[dy * width + dx] = rt == null ? Color.black : rt.GetPixel((int)source.x + x, (int)source.y + y);
				}
		}

		public void Apply() { }

		/// <summary>Repeats past the edge.</summary>
		public Color GetPixel(int x, int y)
		{
			x = ((x % width) + width) % width;
			y = ((y % height) + height) % height;
			return pixels[y * width + x];
		}
	}

	/// <summary>Stands in for the camera that films the screen: pixels that the player can fill.</summary>
	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		Color fill = Color.black;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public void Fill(Color color) { fill = color; }
		internal Color GetPixel(int x, int y) { return fill; }
	}
}
