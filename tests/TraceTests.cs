/*
 * Traces shapes through DrawnManager. Shape builds a DrawnThing whose children "1", "2" and so on
 * are checkpoint boxes at the given x, and the manager shows its drawns one at a time in array
 * order. Sweeping the pointer over a shape's checkpoints in order finishes the shape, shows its
 * rewards and brings in the next one. After the last shape, the manager unlocks the next tools and
 * locks the pen.
 */
using UnityEngine;
using Xunit;

public class TraceTests : SceneTest
{
	static DrawnThing Shape(string name, Sprite[] sprites, params float[] checkpointXs)
	{
		GameObject shape = Make(name, 0, 0);
		shape.AddComponent<SpriteRenderer>();
		DrawnThing thing = shape.AddComponent<DrawnThing>();
		thing.sprites = sprites;
		for (int i = 0; i < checkpointXs.Length; i++)
			Box((i + 1).ToString(), checkpointXs[i], 0, 0.5f, false, shape);
		return thing;
	}

	[Fact]
	public void TracingEachShapeThroughItsCheckpointsInOrderWinsTheStep()
	{
		Sprite[] sprites = { Sprite(Make("a", 0, 0)).sprite, Sprite(Make("b", 0, 0)).sprite };
		DrawnThing star = Shape("star", sprites, -1, 1);
		GameObject reward = Make("reward", 0, 2, star.gameObject);
		star.thing2Hide = Make("hint", 0, 3);
		star.thing2InShow = Make("glow", 0, 3);
		DrawnThing heart = Shape("heart", sprites, 0);
		heart.myWinType = DrawnThing.WinType.CHANGESPRITE;
		heart.thing2changeSprite = Make("frame", 0, 3).AddComponent<SpriteRenderer>();
		heart.sprite2Change = sprites[1];
		DrawnManager manager = Make("manager", 0, 0).AddComponent<DrawnManager>();
		manager.drawns = new[] { star, heart };
		manager.parWin = Prefab("parWin");
		manager.winSounds = new AudioClip[0];
		manager.touchPar = Make("sparkles", 0, 0).AddComponent<ParticleSystem>();
		manager.thingActiveOnWin = Make("next", 0, 0);
		manager.thingActiveOnWin.SetActive(false);
		manager.thingDisactiveOnWin = Make("pencil", 0, 0);
		manager.myItemS = Item("pen", -2);
		manager.nextItemS = Item("brush", 0);
		manager.nextItemS.canPress = false;
		manager.nextMakeupButton = Box("lipstick", 2, -4).AddComponent<ItemMakeup>();
		manager.nextMakeupButton.canPress = false;
		Sprite(manager.nextMakeupButton.gameObject);
		Frames(1);
		// Only the first shape is shown at the start.
		Assert.False(heart.gameObject.activeSelf);
		Sprite first = star.GetComponent<SpriteRenderer>().sprite;
		Seconds(1);
		// Within a second the star's sprite changes from the one it started with.
		Assert.NotEqual(first, star.GetComponent<SpriteRenderer>().sprite);

		// Going right to left hits checkpoint 2 at x = 1 before checkpoint 1 at x = -1, so the
		// star isn't finished; the touch particles follow the pointer to where it let go.
		Sweep(2, -2, 0);
		Assert.True(star != null);
		Assert.False(reward.activeSelf);
		Assert.Equal(new Vector3(-2, 0, 0), manager.touchPar.transform.position);
		Sweep(-2, 2, 0);
		// Left to right is the right order: the star is destroyed, yet its reward child still
		// shows and its fields stay readable even though == null is true.
		Assert.True(star == null);
		Assert.True(reward.activeSelf);
		Assert.False(star.thing2Hide.activeSelf);
		Assert.True(star.thing2InShow.activeSelf);
		Assert.Equal(1, Copies());
		Assert.True(heart.gameObject.activeSelf);

		Frames(1);
		Sweep(-1, 1, 0);
		// The heart, with one checkpoint at 0 and CHANGESPRITE, puts sprites[1] on the frame and
		// hides itself.
		Assert.Equal(sprites[1], heart.thing2changeSprite.sprite);
		Assert.False(heart.gameObject.activeSelf);
		Assert.True(manager.thingActiveOnWin.activeSelf);
		Assert.False(manager.thingDisactiveOnWin.activeSelf);
		Assert.True(manager.nextItemS.canPress);
		Assert.True(manager.nextMakeupButton.canPress);
		Assert.False(manager.myItemS.canPress);
		// The last win adds two winPar copies, making three in all.
		Assert.Equal(3, Copies());
	}
}
