/*
 * Exercises the salon tools through pointer input and frame counts. A spray and a comb act after
 * being held over a target, a dryer turns toward the pointer and snaps onto the hair, and soap
 * lathers foam. Foam pieces fade, water and wind act on the hair, and a leaf falls when brushed.
 * Each test builds only the objects its tool reads, then checks visibility, positions and counts
 * frame by frame.
 */
using UnityEngine;
using Xunit;

public class HairTests : SceneTest
{
	[Fact]
	public void TheSprayShowsItsHintOnceMovedAndWorksAfterAHoldOnItsTarget()
	{
		GameObject head = Box("head", 3, 0, 1, true);
		GameObject bottle = Box("bottle", -3, 0);
		bottle.AddComponent<Drag>();
		BinhXit spray = bottle.AddComponent<BinhXit>();
		spray.StopTarget = head.collider2D;
		spray.myActiveThing = Make("mist", 3, 1);
		spray.myHint = Make("hint", 3, 2);
		GameObject dirt = Make("dirt", 3, 0);
		spray.things2Hide = new[] { dirt };
		Frames(1);
		Assert.False(spray.myHint.activeSelf);

		// Pressing on the bottle at (-3, 0) and dragging it over the head's trigger at (3, 0)
		// makes the hint appear.
		Point(-3, 0);
		Frames(1);
		Point(3, 0);
		Frames(1);
		Assert.True(spray.myHint.activeSelf);
		// Disabling the spray hides the hint at once, and enabling it shows the hint again, with
		// no frame played in between.
		spray.enabled = false;
		Assert.False(spray.myHint.activeSelf);
		spray.enabled = true;
		Assert.True(spray.myHint.activeSelf);
		// Holding over the head for 100 more frames isn't enough; the next frame sets the spray
		// off.
		Frames(100);
		Assert.False(spray.myActiveThing.activeSelf);
		Frames(1);
		Assert.True(spray.myActiveThing.activeSelf);
		// The mist shows 2 units above where it was built and hides the dirt and the hint; about a
		// second later it is back at (3, 1, 0).
		Assert.Equal(new Vector3(3, 3, 0), spray.myActiveThing.transform.position);
		Assert.False(spray.myHint.activeSelf);
		Assert.False(dirt.activeSelf);
		Seconds(1.1f);
		Assert.Equal(new Vector3(3, 1, 0), spray.myActiveThing.transform.position);
	}

	[Fact]
	public void HoldingOnASpotLongEnoughHidesTheListedThings()
	{
		GameObject spot = Box("spot", 0, 0, 1, true);
		StayNDo stay = Box("comb", 0, 0).AddComponent<StayNDo>();
		stay.myTarget = spot.collider2D;
		// time2Active counts frames here: after 10 frames on the spot the tangles still show, and
		// on the 11th they are switched off even with activeThings set.
		stay.time2Active = 10;
		stay.activeThings = true;
		stay.thing2Actives = new[] { Make("tangles", 0, 0) };

		Frames(10);
		Assert.True(stay.thing2Actives[0].activeSelf);
		Frames(1);
		Assert.False(stay.thing2Actives[0].activeSelf);
	}

	[Fact]
	public void ATurnedToolSnapsOntoItsTargetThenLeavesAndUnlocksTheNextTools()
	{
		GameObject arm = Make("arm", -3, 0);
		RotationToTarget dryer = Box("dryer", -3, 0, 1, false, arm).AddComponent<RotationToTarget>();
		dryer.StopTarget = Box("hair", 0, 0, 1, true).collider2D;
		dryer.stopVector = new Vector3(0, 0, 45);
		dryer.WinEffect = Make("sparkle", 0, 0);
		dryer.myHint = Make("hint", 0, 0);
		GameObject towel = Make("towel", 0, 0);
		dryer.nextThings2Del = new[] { towel };
		dryer.nextButtons1 = new[] { Box("lipstick", 2, -4).AddComponent<ItemMakeup>() };
		Sprite(dryer.nextButtons1[0].gameObject);
		dryer.nextButtons2 = new[] { Item("comb", -2) };
		dryer.nextButtons1[0].canPress = dryer.nextButtons2[0].canPress = false;
		Frames(1);
		Assert.False(dryer.WinEffect.activeSelf);

		// Pressing the dryer and moving the pointer straight above it turns it to 270 degrees
		// about z.
		Point(-3, 0);
		Frames(1);
		Point(-3, 2);
		Frames(1);
		Assert.Equal(270, dryer.transform.eulerAngles.z, 3);
		Point(-3, 2, false);
		// Moving the parent arm puts the released dryer over the hair, where it snaps to the 45
		// degrees of stopVector.
		arm.transform.position = new Vector3(0, 0, 0);
		Frames(1);
		Assert.Equal(45, dryer.transform.eulerAngles.z, 3);
		Assert.True(dryer.WinEffect.activeSelf);
		Assert.False(dryer.myHint.activeSelf);
		Seconds(2);
		Assert.False(dryer.WinEffect.activeSelf);
		// Two seconds on, the win effect is off and the towel in nextThings2Del has been
		// destroyed, which the engine's == null reports.
		Assert.True(towel == null);
		Seconds(2);
		Assert.Equal(0, dryer.transform.eulerAngles.z, 3);
		// Two more seconds turn the dryer back to 0 and send the arm to (5, 0, 0), with the comb
		// still locked; only a second later, with the arm off, are both next tools unlocked.
		Assert.Equal(new Vector3(5, 0, 0), arm.transform.position);
		Assert.False(dryer.nextButtons2[0].canPress);
		Seconds(1);
		Assert.False(arm.activeSelf);
		Assert.True(dryer.nextButtons1[0].canPress);
		Assert.True(dryer.nextButtons2[0].canPress);
	}

	[Fact]
	public void RubbingSoapOverHairLathersItUntilTheLimit()
	{
		GameObject hair = Box("hair", 0, 0, 2, true);
		// The hair is tagged Hair and the foam prefab is retagged Foam, so Copies, which counts
		// "par", sees only the bubbles.
		hair.tag = "Hair";
		GameObject foam = Prefab("foam");
		foam.tag = "Foam";
		GameObject soap = Box("soap", 3, 0);
		soap.AddComponent<Drag>();
		makeWhenTouchTag lather = soap.AddComponent<makeWhenTouchTag>();
		lather.xaphongPrefab = foam;
		lather.checker = Make("checker", 0, 0);
		lather.checker.SetActive(false);
		lather.useLimit = true;
		lather.myLimit = 3;
		lather.parWin = Prefab("bubbles");
		Frames(1);

		Point(3, 0);
		Frames(1);
		// Soap rubbed over the hair while the checker is hidden makes no foam.
		for (int i = 0; i < 3; i++)
		{
			Point(0.2f * i, 0);
			Frames(1);
		}
		Assert.Equal(0, hair.transform.childCount);
		lather.checker.SetActive(true);
		// With the pointer resting on the hair, three frames give one foam piece.
		Frames(3);
		Assert.Equal(1, hair.transform.childCount);
		for (int i = 0; i < 6; i++)
		{
			Point(-0.1f * i, 0);
			Frames(1);
		}
		// Six more moves bring the hair to four foam children in all, and the bubbles prefab has
		// been copied once.
		Assert.Equal(4, hair.transform.childCount);
		Assert.Equal(1, Copies());
	}

	[Fact]
	public void FoamStaysOnlyOnItsParentAndFadesAwayInWater()
	{
		GameObject hair = Box("hair", 0, 0, 2, true);
		AudioClip slap = new AudioClip { length = 0.5f };
		XaPhongCheckIn[] foam = new XaPhongCheckIn[4];
		// Pieces 0 to 2 are children of the hair and piece 3 is not; piece 2, at x = 3, lies
		// outside the hair's 2-unit box, which spans -1 to 1.
		float[] xs = { 0.5f, -0.5f, 3, 3 };
		for (int i = 0; i < 4; i++)
		{
			GameObject piece = Box("foam", xs[i], 0, 0.2f, true, i < 3 ? hair : null);
			piece.AddComponent<ParticleSystem>();
			foam[i] = piece.AddComponent<XaPhongCheckIn>();
			foam[i].mySound = slap;
		}
		// The water box spans 0.25 to 0.75 in x, so it overlaps piece 0 only.
		Box("water", 0.5f, 0, 0.5f, true).tag = "Water";
		Frames(2);
		// Within two frames both the piece outside its parent and the one with no parent are
		// destroyed.
		Assert.True(foam[2] == null && foam[3] == null);
		foam[1].Kill();

		Seconds(0.6f);
		// After 0.6 s the piece in water has faded to alpha 0.9 and the killed one to 0.4; the
		// killed one is gone 0.6 s later, and the one in water within 4.5 s more.
		Assert.Equal(0.9f, foam[0].particleSystem.startColor.a, 3);
		Assert.Equal(0.4f, foam[1].particleSystem.startColor.a, 3);
		Seconds(0.6f);
		Assert.True(foam[1] == null);
		Seconds(4.5f);
		Assert.True(foam[0] == null);

		// A piece that plays the sound and goes at once leaves the sound free for the next one.
		Box("foam", 3, 0, 0.2f, true, hair).AddComponent<XaPhongCheckIn>().mySound = slap;
		// The 0.6 s wait outlasts the 0.5 s clip.
		Seconds(0.6f);
		Box("foam", 0, 0, 0.2f, true, hair).AddComponent<XaPhongCheckIn>().mySound = slap;
		Frames(1);
		Assert.NotNull(Object.FindObjectOfType(typeof(AudioSource)));
	}

	[Fact]
	public void RinsingShowsTheWaterOnceTheFoamIsGoneAndTheDryerBlowsOverTheHair()
	{
		GameObject hair = Box("hair", 0, 0, 2, true);
		SpriteRenderer sr = Sprite(hair);
		Sprite wet = sr.sprite;
		HairWaterSpawn rinse = hair.AddComponent<HairWaterSpawn>();
		rinse.myWater = Make("water", 0, 1);
		SpriteRenderer drop = Sprite(Make("drop", 0, 1, rinse.myWater));
		drop.color = new Color(1, 1, 1, 0);
		drop.gameObject.SetActive(false);
		GameObject arm = Make("arm", 3, 0);
		rinse.maySay = Box("dryer", 3, 0, 0.5f, false, arm);
		rinse.myAni = hair.AddComponent<Animator>();
		rinse.spriteWinds = new[] { Sprite(Make("wind1", 0, 0)).sprite, Sprite(Make("wind2", 0, 0)).sprite };
		GameObject foam = Make("foam", 0, 0, hair);
		Frames(2);
		// While the hair still has a foam child, the water stays hidden.
		Assert.False(rinse.myWater.activeSelf);

		Object.Destroy(foam);
		Frames(2);
		Assert.True(rinse.myWater.activeSelf && drop.gameObject.activeSelf);
		// Once the foam is destroyed, the water and its drop show, and the drop's alpha has gone
		// from 0 to 1.
		Assert.Equal(1, drop.color.a);
		rinse.maySay.transform.position = new Vector3(0.5f, 0, 0);
		Frames(1);
		// Animator "stage" is 1 while the dryer is over the hair and 0 once it leaves; it is also
		// 0 when the arm is switched off while the dryer is over the hair.
		Assert.Equal(1, rinse.myAni.GetInteger("stage"));
		rinse.maySay.transform.position = new Vector3(3, 0, 0);
		Frames(1);
		Assert.Equal(0, rinse.myAni.GetInteger("stage"));
		rinse.maySay.transform.position = new Vector3(0.5f, 0, 0);
		Frames(1);
		arm.SetActive(false);
		Frames(1);
		Assert.Equal(0, rinse.myAni.GetInteger("stage"));

		rinse.UpdateWindSprite();
		// UpdateWindSprite alternates between the wind sprites, starting from spriteWinds[1];
		// UpdateCurrentSprite puts back the sprite the hair had at the start.
		Assert.Same(rinse.spriteWinds[1], sr.sprite);
		rinse.UpdateWindSprite();
		Assert.Same(rinse.spriteWinds[0], sr.sprite);
		rinse.UpdateCurrentSprite();
		Assert.Same(wet, sr.sprite);
	}

	[Fact]
	public void HairTurnsWithTheSideTheWindIsOn()
	{
		HairRotation hair = Make("hair", 0, 0).AddComponent<HairRotation>();
		hair.myWind = Make("dryer", 2, 0);
		Frames(2);
		Assert.Equal(Vector3.zero, hair.transform.eulerAngles);
		hair.myWind.transform.position = new Vector3(-2, 0, 0);
		Frames(1);
		// Wind on the left flips the hair 180 degrees about y, while wind on the right leaves it
		// unturned.
		Assert.Equal(new Vector3(0, 180, 0), hair.transform.eulerAngles);
	}

	[Fact]
	public void BrushingALeafMakesItFallAndGo()
	{
		GameObject leaf = Make("leaf", 0, 0);
		SpriteRenderer sr = leaf.AddComponent<SpriteRenderer>();
		LeafFall fall = leaf.AddComponent<LeafFall>();
		fall.myS = new[] { Sprite(Make("green", 5, 5), 50, 50).sprite };
		Frames(1);
		Assert.Same(fall.myS[0], sr.sprite);
		Assert.True(leaf.collider2D.isTrigger);
		// The 50 x 50 pixel sprite gives a trigger 0.5 units wide, fitted to it.
		Assert.Equal(0.5f, leaf.collider2D.bounds.extents.x * 2, 3);

		// The brush's box, 0.1 to 1.1 in x, overlaps the leaf's -0.25 to 0.25. Within 20 frames
		// the leaf loses its collider and drops below -0.1, and 3 s later it is destroyed.
		Box("brush", 0.6f, 0).tag = "BanChai";
		Frames(20);
		Assert.Null(leaf.collider2D);
		Assert.True(leaf.transform.position.y < -0.1f);
		Seconds(3);
		Assert.True(leaf == null);
	}
}
