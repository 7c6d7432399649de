/*
 * Checks when Play2Mananager shows its win object. thing2Check and myActions are paired by index,
 * and with useStaticValue the goal also waits for a p2Active click or an active MaySay. Goal hides
 * the win object first, so a later activeSelf of true can only come from the manager.
 */
using UnityEngine;
using Xunit;

public class GoalTests : SceneTest
{
	static Play2Mananager Goal(GameObject win, GameObject[] things, Play2Mananager.ACTIONTYPE[] actions)
	{
		win.SetActive(false);
		Play2Mananager goal = Make("goal", 0, 0).AddComponent<Play2Mananager>();
		goal.thing2Check = things;
		goal.myActions = actions;
		goal.thing2ActiveOnWin = win;
		goal.useStaticValue = true;
		return goal;
	}

	[Fact]
	public void TheGoalShowsOnceEveryPairedCheckHoldsAndP2ActiveWasClicked()
	{
		GameObject win = Make("win", 0, 0);
		SpriteRenderer face = Sprite(Make("face", 0, 3));
		SpriteRenderer hat = Sprite(Make("hat", 0, 4));
		SpriteRenderer eyes = Make("eyes", 0, 2).AddComponent<SpriteRenderer>();
		GameObject bow = Make("bow", 1, 3);
		// The pairs are: face renderer enabled, hat renderer disabled, eyes given a sprite, and
		// bow object active.
		Goal(win, new[] { face.gameObject, hat.gameObject, eyes.gameObject, bow }, new[] {
			Play2Mananager.ACTIONTYPE.SpriteRenderIsActive, Play2Mananager.ACTIONTYPE.SpriteRenderIsDisactive,
			Play2Mananager.ACTIONTYPE.SpriteNotNUll, Play2Mananager.ACTIONTYPE.ObjectActive });
		Box("ok", 3, -3).AddComponent<p2Active>();
		face.enabled = false;
		bow.SetActive(false);
		eyes.sprite = face.sprite;
		Frames(2);

		hat.enabled = false;
		// At this click only the hat check holds; the click must be remembered, because the win
		// later shows with no second click once face and bow are put right.
		Click(3, -3);
		Assert.False(win.activeSelf);
		face.enabled = true;
		Frames(1);
		Assert.False(win.activeSelf);
		bow.SetActive(true);
		Frames(1);
		Assert.True(win.activeSelf);
	}

	[Fact]
	public void WithTheStaticValueTheGoalWaitsForAClickOrAMaySay()
	{
		GameObject win = Make("win", 0, 0);
		SpriteRenderer hat = Sprite(Make("hat", 0, 4));
		// The single check holds from the start, since the hat's renderer starts enabled; only the
		// active MaySay is missing.
		Goal(win, new[] { hat.gameObject }, new[] { Play2Mananager.ACTIONTYPE.SpriteRenderIsActive });
		GameObject dryer = Make("dryer", 2, 2);
		dryer.AddComponent<MaySay>();
		dryer.SetActive(false);
		Frames(2);
		Assert.False(win.activeSelf);

		dryer.SetActive(true);
		Frames(2);
		Assert.True(win.activeSelf);
	}

	[Fact]
	public void AMaySayStartingWithTheSceneCountsWhicheverStartsFirst()
	{
		// The MaySay exists before the goal, so either may start first; with no checks listed, the
		// win still shows within two frames.
		Make("dryer", 2, 2).AddComponent<MaySay>();
		GameObject win = Make("win", 0, 0);
		Goal(win, new GameObject[0], new Play2Mananager.ACTIONTYPE[0]);
		Frames(2);
		Assert.True(win.activeSelf);
	}
}
