// Stand-in for Unity 4's UnityEngine components and assets (Camera, renderers, sprites, textures,
// 2D colliders, audio, particles, animator): state only, nothing is drawn or heard. Not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Orthographic, size 5, on a 1000 x 1000 pixel screen: 100 pixels a unit.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.Live().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 at = transform.position;
			return new Vector3(at.x + (p.x - 500) / 100f, at.y + (p.y - 500) / 100f, at.z + p.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		internal Rect rect;

		/// <summary>100 pixels a unit.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}

	/// <summary>Rows from the bottom: pixel (x, y) is at y * width + x.</summary>
	public class Texture2D : Object
	{
		Color[] pixels;

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) { return pixels[y * width + x]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { colors.CopyTo(pixels, 0); }

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					block[j * blockWidth + i] = pixels[(y + j) * width + x + i];
			return block;
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++)
					pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
		}

		public void Apply() { }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	/// <summary>size is in units, times the object's localScale, centred on the object.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		public override Bounds bounds
		{
			get { return new Bounds(transform.position, new Vector3(size.x * transform.localScale.x, size.y * transform.localScale.y, 0)); }
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		/// <summary>As in Unity, a new source plays the clip at the point and goes when the clip is over.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource source = g.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Object.Destroy(g, clip.length);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;

		public void Play() { }
		public void Stop() { }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> ints = new Dictionary<string, int>();

		public int GetInteger(string name)
		{
			int value;
			return ints.TryGetValue(name, out value) ? value : 0;
		}

		public void SetInteger(string name, int value) { ints[name] = value; }
	}
}
