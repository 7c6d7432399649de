/*
 * Checks the tools and buttons in the bottom bar. A dragged tool returns home on release, and
 * tapping an item, a makeup item or a colour button hides the current cursor, opens or applies
 * what the button carries, and raises the button. Locked buttons show grey and ignore taps, and
 * ActiveButton unlocks buttons and items when its children are hidden or destroyed.
 * SwipeGameManager.currentMouse is static, so the tests that read it set it first.
 */
using UnityEngine;
using Xunit;

public class ToolTests : SceneTest
{
	[Fact]
	public void ADraggedToolFollowsThePointerAndGoesBackWhenReleased()
	{
		GameObject tool = Box("tool", 1, 1);
		// z is set to 5 to show that the drag keeps the tool's depth.
		tool.transform.position = new Vector3(1, 1, 5);
		tool.AddComponent<Drag>();
		Frames(1);

		Point(1, 1);
		Frames(1);
		Point(-2, 3);
		Frames(1);
		Assert.Equal(new Vector3(-2, 3, 5), tool.transform.position);
		Point(-2, 3, false);
		Frames(1);
		// On release the tool returns to its start, z included.
		Assert.Equal(new Vector3(1, 1, 5), tool.transform.position);
	}

	[Fact]
	public void PickingAToolMakesItTheCursorPlaysItsIntroAndLiftsIt()
	{
		GameObject cursor = Make("cursor", 0, 0);
		SwipeGameManager.currentMouse = cursor;
		ItemS soap = Item("soap", -2);
		soap.myS = Make("soapHint", 0, 0);
		soap.myS.SetActive(false);
		soap.gameObject.AddComponent<SwipeGroupButton>();
		ItemS brush = Item("brush", 2);
		brush.DirectUse = true;
		brush.myMouse = Make("brushCursor", 0, 0);
		brush.myS = Make("brushHint", 0, 0);
		brush.myIntroSound = new AudioClip();
		brush.myMC = Make("music", 0, 0).AddComponent<AudioSource>();
		Frames(1);

		// The soap has no DirectUse, so clicking it puts the cursor away and shows its hint.
		Click(-2, -4);
		Assert.False(cursor.activeSelf);
		Assert.Null(SwipeGameManager.currentMouse);
		Assert.True(soap.myS.activeSelf);
		Click(2, -4);
		// DirectUse makes the brush's own cursor the current one and plays its intro clip on myMC.
		Assert.Same(brush.myMouse, SwipeGameManager.currentMouse);
		Assert.Same(brush.myIntroSound, brush.myMC.clip);
		Assert.True(brush.myMC.isPlaying);
		float lifted = brush.transform.position.y;
		Frames(10);
		// One click lifts the brush from -4 into the range -3.6 to -3.3; ten frames later it is
		// higher still, but no higher than -3.3.
		Assert.InRange(lifted, -3.6f, -3.3f);
		Assert.InRange(brush.transform.position.y, lifted + 0.01f, -3.3f);

		brush.ResetStages();
		brush.canPress = false;
		Frames(2);
		// After ResetStages with canPress off, two frames bring the brush back to (2, -4, 0),
		// grey, with its collider off.
		Assert.Equal(new Vector3(2, -4, 0), brush.transform.position);
		Assert.Equal(Color.gray, brush.GetComponent<SpriteRenderer>().color);
		Assert.False(brush.collider2D.enabled);
	}

	[Fact]
	public void TappingAMakeupItemOpensItsDialogAndPutsTheCursorAway()
	{
		GameObject cursor = Make("cursor", 0, 0);
		SwipeGameManager.currentMouse = cursor;
		GameObject dialog = Make("dialog", 0, 3);
		dialog.SetActive(false);
		GameObject lipstick = Box("lipstick", 1, -3);
		Sprite(lipstick);
		lipstick.AddComponent<ItemMakeup>().myDialog = dialog;
		lipstick.AddComponent<SwipeGroupButton>();
		Frames(1);

		Click(1, -3);
		Assert.False(cursor.activeSelf);
		Assert.Null(SwipeGameManager.currentMouse);
		Assert.True(dialog.activeSelf);
		// The lipstick, built at y = -3, has risen by more than 0.3.
		Assert.True(lipstick.transform.position.y > -2.7f);
	}

	[Fact]
	public void ALockedMakeupItemIsGreyAndTakesNoTap()
	{
		GameObject dialog = Make("dialog", 0, 3);
		dialog.SetActive(false);
		GameObject lipstick = Box("lipstick", 1, -3);
		SpriteRenderer sr = Sprite(lipstick);
		ItemMakeup item = lipstick.AddComponent<ItemMakeup>();
		item.myDialog = dialog;
		item.canPress = false;
		lipstick.AddComponent<SwipeGroupButton>();
		Frames(1);

		Click(1, -3);
		// A locked item turns grey, and the click opens nothing.
		Assert.Equal(Color.gray, sr.color);
		Assert.False(dialog.activeSelf);
	}

	[Fact]
	public void TappingAColourPaintsThePartAndLiftsTheButton()
	{
		GameObject cursor = Make("cursor", 0, 0);
		SwipeGameManager.currentMouse = cursor;
		SpriteRenderer shirt = Sprite(Make("shirt", 0, 2));
		GameObject red = Box("red", 2, -3);
		ColorButton button = red.AddComponent<ColorButton>();
		button.targetSR = shirt;
		button.myColor = new Color(1, 0, 0, 0);
		red.AddComponent<SwipeGroupButton>();
		Frames(1);

		Click(2, -3);
		// myColor has alpha 0, yet the shirt gets alpha 1, so only the colour's red, green and
		// blue are taken.
		Assert.Equal(new Color(1, 0, 0, 1), shirt.color);
		Assert.False(cursor.activeSelf);
		Assert.True(red.transform.position.y > -2.7f);
	}

	[Fact]
	public void ActiveButtonUnlocksTheNextStepOnceItsChildrenAreDoneOrGone()
	{
		GameObject winPar = Prefab("winPar");
		SpriteRenderer shirt = Sprite(Make("shirt", 0, 2));
		GameObject red = Box("red", 2, -3);
		// The red button's myColor is left at its default, (0, 0, 0, 0), so once it works it
		// paints the shirt opaque black.
		red.AddComponent<ColorButton>().targetSR = shirt;
		SwipeGroupButton redButton = red.AddComponent<SwipeGroupButton>();
		redButton.canPress = false;
		ItemS brush = Box("brush", -2, -3).AddComponent<ItemS>();
		brush.canPress = false;
		Sprite(brush.gameObject);
		ActiveButton whenHidden = Make("step", 0, 0).AddComponent<ActiveButton>();
		whenHidden.WhenChildsDisaction = true;
		whenHidden.winPar = winPar;
		whenHidden.buttons = new[] { redButton };
		whenHidden.items = new ItemS[0];
		GameObject spot = Make("spot", 0, 0, whenHidden.gameObject);
		ActiveButton whenGone = Make("step2", 0, 0).AddComponent<ActiveButton>();
		whenGone.WhenNoChild = true;
		whenGone.buttons = new SwipeGroupButton[0];
		whenGone.items = new[] { brush };
		GameObject leaf = Make("leaf", 0, 0, whenGone.gameObject);
		Frames(1);

		Click(2, -3);
		// While locked, the button leaves the shirt white.
		Assert.Equal(Color.white, shirt.color);
		spot.SetActive(false);
		// Hiding the step's only child unlocks its buttons and spawns one winPar copy.
		Frames(2);
		Assert.True(redButton.canPress);
		Assert.Equal(1, Copies());
		Click(2, -3);
		Assert.Equal(new Color(0, 0, 0, 1), shirt.color);

		Frames(1);
		// While the leaf exists the brush stays locked; destroying the leaf unlocks it within two
		// frames.
		Assert.False(brush.canPress);
		Object.Destroy(leaf);
		Frames(2);
		Assert.True(brush.canPress);
	}
}
