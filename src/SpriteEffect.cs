/*
 * Cycles the SpriteRenderer through MySprites every timeRepeat seconds and wraps back to the
 * first.
 */
using UnityEngine;

public class SpriteEffect : MonoBehaviour {

	public Sprite[] MySprites;

	int currentID ;

	SpriteRenderer mySr;

	public float timeRepeat = 1;

	// Use this for initialization
	void Start () {

		mySr = GetComponent<SpriteRenderer>();
		currentID = 0;
		mySr.sprite = MySprites[currentID];

		// The first change comes after timeRepeat; with three sprites the order is 0, 1, 2, 0.
		InvokeRepeating("UpdateSprite",timeRepeat,timeRepeat);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void UpdateSprite(){
		currentID++;

		if(currentID >= MySprites.Length){
			currentID = 0;
		}

		mySr.sprite = MySprites[currentID];
	}
}
