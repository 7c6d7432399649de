/*
 * Greys out a level button and disables its collider when myLevel is above the saved "Level"
 * value, which reads 0 when never saved.
 */
using UnityEngine;

public class LoadLevelChoose : MonoBehaviour {

	public int myLevel;
	int currentLevel;
	// Use this for initialization
	void Start () {
		currentLevel = PlayerPrefs.GetInt("Level");

		if(myLevel>currentLevel){
			UpdateColor();

			if(collider2D!=null){
				collider2D.enabled = false;
			}

		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void UpdateColor(){
		GetComponent<SpriteRenderer>().color = Color.gray;	
		foreach(Transform child in transform){
			child.GetComponent<SpriteRenderer>().color = Color.gray;
		}
	}

}
