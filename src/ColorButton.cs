/*
 * Tints targetSR with myColor when tapped, then shows this button as selected: raised, rocking and
 * bobbing in a loop, with its collider off. ResetStages stops the tweens and restores the scale
 * and position saved in Start, resets the rotation and re-enables the collider.
 */
using UnityEngine;

public class ColorButton : MonoBehaviour {
	private Vector3 startScale;
	private Vector3 startPos;
	public AudioClip myButtonSound;
	public SpriteRenderer targetSR;
	public Color myColor;
	private SpriteRenderer mySr;
	public bool canPress = true;
	// Use this for initialization
	void Start () {
		startScale = transform.localScale;
		startPos = transform.localPosition;
		mySr = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Lowercase: Unity does not call this on a click; SwipeGroupButton sends it on a tap.
	/// </summary>
	void onMouseDown()
	{
		if(myButtonSound!=null)
		{
			AudioSource.PlayClipAtPoint(myButtonSound,Vector3.zero);
		}
		if(SwipeGameManager.currentMouse!= null)
		{
			// Hides the cursor object that SwipeGameManager holds but leaves the static reference
			// set.
			SwipeGameManager.currentMouse.SetActive(false);
		}
		// Alpha is forced to 1, so the tint is fully opaque whatever alpha myColor has.
		myColor.a = 1;
		targetSR.color = myColor;
		Action();
	}
	public void ResetStages()
	{
		iTween.Stop(gameObject);
		transform.localScale = startScale;
		transform.localPosition = startPos;
		transform.rotation = Quaternion.identity;
		collider2D.enabled = true;
	}
	
	public void Action()
	{
		// The button jumps 0.4 up, then tweens between 0.7 above its start and back in pingPong
		// loops that last until ResetStages calls iTween.Stop.
		transform.localPosition = startPos+new Vector3(0,0.4f,0);
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,10),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.MoveTo(gameObject,iTween.Hash("position",startPos+new Vector3(0,0.7f,0),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		// With the collider off, the selected button cannot be tapped again until ResetStages.
		collider2D.enabled = false;
	}
}
