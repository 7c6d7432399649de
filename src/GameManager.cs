using UnityEngine;

/// <summary>
/// Loads levels for scripts such as nextScene.
/// </summary>
public class GameManager {
	public static void LoadLevel(string name){
		Application.LoadLevel(name);
	}
}
