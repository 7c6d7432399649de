/*
 * Drives ClearDust through whole cleaning steps. Dirt builds a one-unit mud sprite wired to a
 * checker, Stroke and Rub sweep the held pointer across it, and Left counts the pixels still
 * visible. Each test reads progress from both the texture and checkDone. It then plays on to see
 * what the end of the step does to the checker, the parent, the win effect and any follow-up tool.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CleaningTests : SceneTest
{
	/// <summary>100 x 100 pixels of opaque mud (1 x 1 unit) with ClearDust set to clear it.</summary>
	static ClearDust Dirt(float x, float y, GameObject checker, GameObject parent = null)
	{
		GameObject dirt = Make("dirt", x, y, parent);
		Sprite(dirt, 100, 100, new Color(0.4f, 0.3f, 0.1f, 1));
		ClearDust dust = dirt.AddComponent<ClearDust>();
		dust.canClear = true;
		dust.checker = checker;
		return dust;
	}

	static int Left(ClearDust dust)
	{
		// Pixels with alpha at most 0.02 count as cleared, so a fresh 100 x 100 dirt gives 10000
		// and a finished one gives 0.
		return dust.GetComponent<SpriteRenderer>().sprite.texture.GetPixels().Count(c => c.a > 0.02f);
	}

	/// <summary>Strokes a row of the dirt (the brush sits R/2 pixels below and left of the pointer).</summary>
	static void Stroke(CanEraseable dust, float dy)
	{
		Vector3 at = dust.transform.position;
		// The sweep runs 0.9 units past each side of the 1-unit dirt so the brush covers the whole
		// row; dy picks the row, measured from the dirt's centre.
		Sweep(at.x - 0.9f, at.x + 0.9f, at.y + dy);
	}

	static void Rub(CanEraseable dust)
	{
		// Two rows, 0.15 below and 0.4 above the centre, clear every pixel here; the first test
		// shows that one row alone leaves between 1 and 5000.
		Stroke(dust, -0.15f);
		Stroke(dust, 0.4f);
	}

	[Fact]
	public void RubbingTheDirtOffEndsTheStepAndTheCheckerSlidesAway()
	{
		GameObject stars = Prefab("stars");
		GameObject sink = Box("sink", 0, 0, 2);
		GameObject checker = Make("checker", 0, 0);
		ClearDust dust = Dirt(0, 0, checker, sink);
		dust.winEffect = stars;
		dust.DelCheckerWhenEnd = true;
		Frames(1);

		Stroke(dust, -0.15f);
		Assert.InRange(Left(dust), 1, 5000);
		Assert.False(dust.checkDone());
		Stroke(dust, 0.4f);
		Assert.True(dust.checkDone());
		Assert.Equal(0, Left(dust));
		// The one stars copy is the win effect; the prefab itself sits under an inactive holder,
		// so the tag search doesn't find it.
		Assert.Equal(1, Copies());
		// The sink is the dirt's parent, and the test expects its collider to be off once the dirt
		// is done.
		Assert.False(sink.collider2D.enabled);
		// With DelCheckerWhenEnd, about two seconds later the checker has moved to (-5, 0, 0) and
		// been switched off, and the dirt is off too.
		Seconds(2.1f);
		Assert.Equal(new Vector3(-5, 0, 0), checker.transform.position);
		Assert.False(checker.activeSelf);
		Assert.False(dust.gameObject.activeSelf);
	}

	[Fact]
	public void NothingIsErasedWhileTheCheckerIsHiddenAndAPenRubsWhereItIs()
	{
		GameObject checker = Make("checker", 0, 0);
		ClearDust dust = Dirt(0, 0, checker);
		GameObject pen = Box("pen", 3, 3, 0.5f);
		pen.AddComponent<Drag>();
		dust.pen = pen;
		checker.SetActive(false);
		Frames(1);

		// With the checker hidden a stroke erases nothing, and once it shows, a stroke still
		// erases nothing while the pen lies at (3, 3).
		Stroke(dust, -0.15f);
		Assert.Equal(10000, Left(dust));
		checker.SetActive(true);
		Stroke(dust, -0.15f);
		Assert.Equal(10000, Left(dust));
		// Only after the pointer has pressed on the pen, which has Drag, does the next held stroke
		// erase; the 7000 bound allows for a single row.
		Point(3, 3);
		Frames(1);
		Stroke(dust, -0.15f);
		Assert.InRange(Left(dust), 1, 7000);
	}

	[Fact]
	public void APictureIsPaintedInFromItsCoverAndStays()
	{
		Texture2D cover = new Texture2D(100, 100);
		// The left half (x below 50) is opaque red and the right half fully clear, so the finished
		// canvas must copy both the paint and the gaps.
		for (int i = 0; i < 100 * 100; i++)
			cover.SetPixel(i % 100, i / 100, i % 100 < 50 ? new Color(1, 0, 0, 1) : new Color(0, 0, 0, 0));
		GameObject checker = Make("checker", 0, 0);
		GameObject picture = Make("picture", 0, 0);
		picture.AddComponent<SpriteRenderer>();
		ClearDust paint = picture.AddComponent<ClearDust>();
		paint.canFill = true;
		paint.coverTex = cover;
		paint.checker = checker;
		paint.DelCheckerWhenEnd = true;
		Frames(1);
		// With canFill and no sprite of its own, the picture gets a canvas on the first frame,
		// filled with near-invisible white (alpha 0.002).
		Texture2D canvas = picture.GetComponent<SpriteRenderer>().sprite.texture;
		Assert.Equal(new Color(1, 1, 1, 0.002f), canvas.GetPixel(20, 20));

		Stroke(paint, -0.15f);
		// Pixel (20, 20) lies in the red half and in the first stroke's row, so it takes the
		// cover's colour at once.
		Assert.Equal(new Color(1, 0, 0, 1), canvas.GetPixel(20, 20));
		Assert.False(paint.checkDone());
		Stroke(paint, 0.4f);
		Assert.True(paint.checkDone());
		Assert.Equal(cover.GetPixels(), canvas.GetPixels());
		Seconds(2.1f);
		Assert.False(checker.activeSelf);
		// Unlike the dirt, a filled picture stays active after the step ends, while the checker is
		// still switched off.
		Assert.True(picture.activeSelf);
	}

	[Fact]
	public void AStepOfSeveralPiecesEndsWithTheLastAndBringsTheNextTool()
	{
		GameObject stars = Prefab("stars");
		GameObject checker = Make("checker", 0, 0);
		// Both counters on the checker are told there are two pieces, so the step ends only with
		// the second.
		checker.AddComponent<ClearnDustAddIn>().numOfDust = 2;
		checkClearnDoneNNext next = checker.AddComponent<checkClearnDoneNNext>();
		next.numOfDust = 2;
		next.newPos = Make("shelf", 3, -3).transform;
		next.myO = Box("sponge", 0, -4);
		next.myO.AddComponent<Drag>();
		next.myO.SetActive(false);
		ClearDust left = Dirt(-2, 0, checker), right = Dirt(2, 0, checker);
		left.winEffect = right.winEffect = stars;
		Frames(1);

		Rub(left);
		Assert.Equal(0, Left(left));
		// The first cleared piece spawns no win effect and leaves the sponge hidden.
		Assert.Equal(0, Copies());
		Assert.False(next.myO.activeSelf);
		Rub(right);
		Assert.True(right.checkDone());
		Assert.Equal(1, Copies());
		Assert.True(next.myO.activeSelf);
		Seconds(1.1f);
		// About a second later the sponge has moved onto the shelf at (3, -3).
		Assert.Equal(new Vector3(3, -3, 0), next.myO.transform.position);
		Point(3, -3);
		Frames(1);
		Point(0, 0);
		Frames(1);
		Point(0, 0, false);
		Frames(1);
		// Dragged away and released, the sponge goes back to the shelf and not to (0, -4) where it
		// was built, so its rest point follows the move.
		Assert.Equal(new Vector3(3, -3, 0), next.myO.transform.position);
	}
}
