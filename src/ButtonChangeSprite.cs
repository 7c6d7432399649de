/*
 * On click, copies this object's own sprite onto myTarget, swaps the target's 2D collider for a
 * new trigger box, hides every dialog in myDialogs and then shows dialog2Show.
 */
using UnityEngine;

public class ButtonChangeSprite : MonoBehaviour {
	public SpriteRenderer myTarget;
	public GameObject[] myDialogs;
	public GameObject dialog2Show;
	private Sprite myS;
	// Use this for initialization
	void Start () {
		myS = GetComponent<SpriteRenderer>().sprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		myTarget.sprite=myS;
		Destroy(myTarget.gameObject.collider2D);
		// The new box collider is added after the sprite swap, so it is sized for the new sprite.
		myTarget.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
		foreach(GameObject g in myDialogs)
		{
			g.SetActive(false);
		}
		dialog2Show.SetActive(true);
	}
}
