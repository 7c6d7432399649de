using UnityEngine;

/// <summary>
/// Holds the tool object now in use as the cursor; ItemS sets it, and the item scripts hide and clear
/// it when another item is picked.
/// </summary>
public class SwipeGameManager : MonoBehaviour {
	public static GameObject currentMouse;
}
