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
}
