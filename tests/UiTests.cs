/*
 * Covers the menu and dialog pieces: GUIactive panels, the scale and turn dialog of a placed item,
 * sprite choice buttons, and level locks saved in PlayerPrefs. It also covers the next-scene
 * button, the saved character choice, sprite animation and sorting layers. Each test wires objects
 * as a designer would, plays frames or clicks, and checks visibility, transforms, colours, prefs
 * or the loaded level name.
 */
using UnityEngine;
using Xunit;

public class UiTests : SceneTest
{
	[Fact]
	public void GuiActiveShowsAndHidesItsPanelOnAClick()
	{
		GameObject panel = Make("panel", 0, 3);
		GUIactive show = Box("show", -2, 0).AddComponent<GUIactive>();
		show.myGUI = panel;
		GUIactive hide = Box("hide", 2, 0).AddComponent<GUIactive>();
		hide.myGUI = panel;
		hide.mode = GUIactive.MODE.HIDE;
		panel.SetActive(false);
		Frames(1);

		Click(-2, 0);
		Assert.True(panel.activeSelf);
		Click(2, 0);
		Assert.False(panel.activeSelf);
	}

	static DialogConfigButton Button(GameObject dialog, float x, DialogConfigButton.Action action)
	{
		// Buttons are children of the dialog, built at y = -1 with side 0.8, so they move with it.
		DialogConfigButton button = Box(action.ToString(), x, -1, 0.8f, false, dialog).AddComponent<DialogConfigButton>();
		button.myAction = action;
		return button;
	}

	[Fact]
	public void APlacedItemOpensItsDialogWhoseButtonsScaleTurnAndClose()
	{
		GameObject dialog = Make("dialog", 0, 0);
		GameObject sticker = Box("sticker", 0, 2);
		dialog.AddComponent<DialogConfig>().myO = sticker;
		Button(dialog, -2, DialogConfigButton.Action.zoomBig);
		Button(dialog, -1, DialogConfigButton.Action.zoomSmall);
		Button(dialog, 0, DialogConfigButton.Action.rotationL);
		Button(dialog, 1, DialogConfigButton.Action.rotaionR);
		Button(dialog, 2, DialogConfigButton.Action.exit);
		sticker.AddComponent<ItemMakeupOnScreen>();
		Frames(1);
		// The dialog is hidden after its first frame.
		Assert.False(dialog.activeSelf);

		Click(0, 2);
		Assert.True(dialog.activeSelf);
		// Clicking the sticker at y = 2 shows the dialog at y = 1.5, so its buttons, 1 unit below,
		// are now at 0.5, which is where the clicks go.
		Assert.Equal(1.5f, dialog.transform.position.y, 3);
		Frames(1);
		Click(-2, 0.5f);
		// zoomBig takes the scale from 1 to 1.1, and two zoomSmall clicks take it from 1.1 to 1.0
		// to 0.9.
		Assert.Equal(1.1f, sticker.transform.localScale.x, 3);
		Click(-1, 0.5f);
		Click(-1, 0.5f);
		Assert.Equal(0.9f, sticker.transform.localScale.y, 3);
		sticker.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Click(-1, 0.5f);
		// At 0.5 zoomSmall changes nothing, and at 1.5 zoomBig changes nothing: those are the
		// bounds.
		Assert.Equal(0.5f, sticker.transform.localScale.x);
		sticker.transform.localScale = new Vector3(1.5f, 1.5f, 1);
		Click(-2, 0.5f);
		Assert.Equal(1.5f, sticker.transform.localScale.x);
		Click(1, 0.5f);
		// rotaionR turns the sticker +10 degrees, and two rotationL clicks take it to -10, which
		// reads back as 350.
		Assert.Equal(10, sticker.transform.eulerAngles.z, 3);
		Click(0, 0.5f);
		Click(0, 0.5f);
		Assert.Equal(350, sticker.transform.eulerAngles.z, 3);
		Click(2, 0.5f);
		Assert.False(dialog.activeSelf);
	}

	[Fact]
	public void ChoosingASpritePutsItOnTheTargetWithAFittingColliderAndMovesOn()
	{
		GameObject doll = Box("doll", 0, 2);
		SpriteRenderer dress = Sprite(doll, 100, 100);
		GameObject menu = Make("menu", 0, -3);
		GameObject next = Make("next", 0, -3);
		next.SetActive(false);
		GameObject choice = Box("red dress", 3, -3, 1, false, menu);
		Sprite(choice, 200, 100);
		ButtonChangeSprite button = choice.AddComponent<ButtonChangeSprite>();
		button.myTarget = dress;
		button.myDialogs = new[] { menu };
		button.dialog2Show = next;
		Frames(1);

		Click(3, -3);
		Assert.Same(choice.GetComponent<SpriteRenderer>().sprite, dress.sprite);
		// The doll's old 1-unit box is replaced by a single trigger 2 units wide: the new sprite
		// is 200 pixels at 100 pixels a unit.
		Assert.Single(doll.GetComponents<Collider2D>());
		Assert.True(doll.collider2D.isTrigger);
		Assert.Equal(2, doll.collider2D.bounds.extents.x * 2, 3);
		Assert.False(menu.activeSelf);
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void LevelsAboveTheSavedOneAreLockedAndFinishingOneOnlyRaisesIt()
	{
		// The saved level is 1, so level 1 is open and level 2 is grey, stars included, with its
		// collider off.
		PlayerPrefs.SetInt("Level", 1);
		GameObject[] levels = { Box("level1", -2, 0), Box("level2", 2, 0) };
		for (int i = 0; i < 2; i++)
		{
			Sprite(levels[i]);
			Sprite(Make("star", levels[i].transform.position.x, 1, levels[i]));
			levels[i].AddComponent<LoadLevelChoose>().myLevel = i + 1;
		}
		Box("win3", -2, -3).AddComponent<UpdateLevel>().LevelToUnlock = 3;
		Box("win2", 2, -3).AddComponent<UpdateLevel>().LevelToUnlock = 2;
		Frames(1);
		Assert.Equal(Color.white, levels[0].GetComponent<SpriteRenderer>().color);
		Assert.True(levels[0].collider2D.enabled);
		Assert.Equal(Color.gray, levels[1].GetComponent<SpriteRenderer>().color);
		foreach (Transform star in levels[1].transform)
			Assert.Equal(Color.gray, star.GetComponent<SpriteRenderer>().color);
		Assert.False(levels[1].collider2D.enabled);

		// UpdateLevel raises the saved level to 3, and a later UpdateLevel for 2 leaves it at 3.
		Click(-2, -3);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Click(2, -3);
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TheNextSceneButtonPulsesClearsEffectsAndLoadsItsLevel()
	{
		GameObject play = Box("play", 0, 0);
		SpriteRenderer sr = Sprite(play);
		SpriteRenderer label = Sprite(Make("label", 0, 0, play));
		nextScene next = play.AddComponent<nextScene>();
		next.nameLever = "Salon";
		next.autoPlay = false;
		next.DelayTime = 0.5f;
		next.useLoad = true;
		GameObject old = Make("old", 0, 0);
		next.thing2Destroy = new[] { old };
		Frames(1);

		// The click raises the sorting order of both the button and its child to 10.
		next.OnClick();
		Assert.Equal(10, sr.sortingOrder);
		Assert.Equal(10, label.sortingOrder);
		Seconds(0.8f);
		Assert.NotEqual(Vector3.one, play.transform.localScale);
		// After 0.8 s the button is pulsing and the new level isn't loaded yet; by 1.6 s "Salon"
		// is loaded and the button and thing2Destroy are gone.
		Assert.Equal("test", Application.loadedLevelName);
		Seconds(0.8f);
		Assert.Equal("Salon", Application.loadedLevelName);
		Assert.True(play == null && old == null);

		nextScene auto = Make("auto", 0, 0).AddComponent<nextScene>();
		auto.nameLever = "Garden";
		auto.thing2Destroy = new GameObject[0];
		// A nextScene left at its defaults loads its level within 1.1 s without a click.
		Seconds(1.1f);
		Assert.Equal("Garden", Application.loadedLevelName);
	}

	[Fact]
	public void TheChosenCharacterIsTheOneShownLater()
	{
		Make("pick", 0, 0).AddComponent<UpdateChar>().myID = 1;
		Frames(1);
		// The choice made in one level (myID 1) is still read after another loads, and GETCHAR
		// shows only charToActive[1].
		Application.LoadLevel("play");
		UpdateChar show = Make("show", 0, 0).AddComponent<UpdateChar>();
		show.myMODE = UpdateChar.MODE.GETCHAR;
		show.charToActive = new[] { Make("girl", 0, 0), Make("boy", 0, 0), Make("cat", 0, 0) };
		Frames(1);
		Assert.False(show.charToActive[0].activeSelf);
		Assert.True(show.charToActive[1].activeSelf);
		Assert.False(show.charToActive[2].activeSelf);
	}

	[Fact]
	public void ASpriteAnimationStepsThroughItsSpritesAndWraps()
	{
		SpriteEffect effect = Make("flame", 0, 0).AddComponent<SpriteEffect>();
		effect.gameObject.AddComponent<SpriteRenderer>();
		effect.MySprites = new[] { Sprite(Make("a", 0, 0)).sprite, Sprite(Make("b", 0, 0)).sprite };
		effect.timeRepeat = 0.5f;
		SpriteRenderer sr = effect.GetComponent<SpriteRenderer>();
		Frames(1);
		Assert.Same(effect.MySprites[0], sr.sprite);
		Seconds(0.5f);
		Assert.Same(effect.MySprites[1], sr.sprite);
		Seconds(0.5f);
		// With timeRepeat at 0.5 s the sprite changes every half second and wraps from the last
		// back to the first.
		Assert.Same(effect.MySprites[0], sr.sprite);
	}

	[Fact]
	public void SetLayerSortsTheRenderer()
	{
		SpriteRenderer sr = Sprite(Make("cloud", 0, 0));
		setLayer layer = sr.gameObject.AddComponent<setLayer>();
		layer.LayerSort = 5;
		layer.LayerName = "GUI";
		Frames(1);
		Assert.Equal(5, sr.sortingOrder);
		Assert.Equal("GUI", sr.sortingLayerName);
	}
}
