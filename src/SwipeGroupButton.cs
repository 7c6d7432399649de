using UnityEngine;

/// <summary>
/// The tap handler of an item in a swipe bar: a tap sends onMouseDown to the item's scripts (ItemS,
/// ItemMakeup, ColorButton) once canPress is set; ActiveButton sets it to unlock the item.
/// </summary>
public class SwipeGroupButton : MonoBehaviour {
	public bool canPress = true;

	void OnMouseDown()
	{
		if(canPress)
		{
			SendMessage("onMouseDown");
		}
	}
}
