using UnityEngine;

public class UpdateLevel : MonoBehaviour {

	public int LevelToUnlock;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown(){
		// Only raises the saved level, never lowers it, so replaying old levels keeps progress.
		int currentLevel= PlayerPrefs.GetInt("Level");
		if(currentLevel < LevelToUnlock){
			
			PlayerPrefs.SetInt("Level",LevelToUnlock);
			PlayerPrefs.Save();
		}
	}
}
