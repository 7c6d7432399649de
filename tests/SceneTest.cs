using UnityEngine;
using Xunit;

// The engine stand-in is one global scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with a camera at the origin (100 pixels a unit); the helpers
/// build objects as a designer would and play frames while moving the pointer as a player would.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("test");
		Input.mouseHeld = false;
		Host.Frame();
		Make("camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	protected static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>An object with a square collider of the given side.</summary>
	protected static GameObject Box(string name, float x, float y, float side = 1, bool trigger = false, GameObject parent = null)
	{
		GameObject g = Make(name, x, y, parent);
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(side, side);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>A prefab, kept under an inactive holder and tagged "par" so that its copies can be counted.</summary>
	protected static GameObject Prefab(string name)
	{
		GameObject holder = Make("prefabs", 0, 0);
		holder.SetActive(false);
		GameObject prefab = Make(name, 0, 0, holder);
		prefab.tag = "par";
		return prefab;
	}

	protected static int Copies()
	{
		return GameObject.FindGameObjectsWithTag("par").Length;
	}

	protected static SpriteRenderer Sprite(GameObject g, int width = 4, int height = 4, Color color = default(Color))
	{
		Texture2D tex = new Texture2D(width, height);
		for (int i = 0; i < width * height; i++)
			tex.SetPixel(i % width, i / width, color);
		SpriteRenderer sr = g.AddComponent<SpriteRenderer>();
		sr.sprite = UnityEngine.Sprite.Create(tex, new Rect(0, 0, width, height), new Vector2(0.5f, 0.5f));
		return sr;
	}

	/// <summary>A tool in the bar at the bottom of the screen.</summary>
	protected static ItemS Item(string name, float x)
	{
		GameObject item = Box(name, x, -4);
		Sprite(item);
		return item.AddComponent<ItemS>();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	protected static void Seconds(float seconds)
	{
		Frames((int)(seconds / 0.02f) + 1);
	}

	protected static void Point(float x, float y, bool held = true)
	{
		Input.mousePosition = new Vector3(x * 100 + 500, y * 100 + 500, 0);
		Input.mouseHeld = held;
	}

	/// <summary>Holds the pointer along a row from x0 to x1 in 40 frames, then lets go.</summary>
	protected static void Sweep(float x0, float x1, float y)
	{
		for (int i = 0; i <= 40; i++)
		{
			Point(x0 + (x1 - x0) * i / 40, y);
			Frames(1);
		}
		Point(x1, y, false);
		Frames(1);
	}

	protected static void Click(float x, float y)
	{
		Point(x, y);
		Host.Frame();
		Point(x, y, false);
		Host.Frame();
	}
}
