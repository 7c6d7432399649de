using System.Linq;
using UnityEngine;

/// <summary>
/// Does the host's part, as Unity would: builds one scene in code as a designer would in the editor (a
/// dirty picture to rub clean), then plays frames while the pointer strokes across it.
/// </summary>
public static class Program
{
	public static void Main()
	{
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

		// The dirt: 200 x 200 pixels of mud, 2 x 2 units at the middle of the screen.
		Texture2D mud = new Texture2D(200, 200);
		for (int i = 0; i < 200 * 200; i++)
			mud.SetPixel(i % 200, i / 200, new Color(0.45f, 0.3f, 0.15f, 1));
		GameObject dirt = new GameObject("dirt");
		dirt.AddComponent<SpriteRenderer>().sprite = Sprite.Create(mud, new Rect(0, 0, 200, 200), new Vector2(0.5f, 0.5f));

		GameObject prefabs = new GameObject("prefabs");
		prefabs.SetActive(false);
		GameObject stars = new GameObject("stars");
		stars.transform.parent = prefabs.transform;
		stars.tag = "Effect";

		GameObject checker = new GameObject("checker");
		ClearDust clear = dirt.AddComponent<ClearDust>();
		clear.canClear = true;
		clear.checker = checker;
		clear.winEffect = stars;
		clear.DelCheckerWhenEnd = true;
		Host.Frame();

		// Strokes from left to right, one row of the picture after another.
		foreach (float y in new[] { -0.65f, -0.15f, 0.35f, 0.85f })
		{
			for (float x = -1.3f; x <= 1.3f; x += 0.1f)
			{
				Input.mousePosition = new Vector3(x * 100 + 500, y * 100 + 500, 0);
				Input.mouseHeld = true;
				Host.Frame();
			}
			Input.mouseHeld = false;
			Host.Frame();
			Color[] pixels = dirt.GetComponent<SpriteRenderer>().sprite.texture.GetPixels();
			Debug.Log(string.Format("stroke at y {0:F2}: {1:P0} of the dirt left", y, pixels.Count(c => c.a > 0.02f) / (float)pixels.Length));
		}

		for (int i = 0; i < 150; i++)
			Host.Frame();
		Debug.Log("win effects shown: " + GameObject.FindGameObjectsWithTag("Effect").Length);
		Debug.Log("checker slid to " + checker.transform.position + ", shown: " + checker.activeSelf);
		Debug.Log("dirt shown: " + dirt.activeSelf + ", step done: " + clear.checkDone());
	}
}
