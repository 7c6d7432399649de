/*
 * A makeup item button that Update shows white and clickable while canPress is true, and gray with
 * its collider off otherwise. When it is sent onMouseDown, it plays its sound, hides and clears
 * SwipeGameManager's current cursor, opens myDialog and starts the looping selected animation.
 * ResetStages restores the transform saved in Start.
 */
using UnityEngine;

public class ItemMakeup : MonoBehaviour {
	private Vector3 startScale;
	private Vector3 startPos;
	public AudioClip myButtonSound;
	public GameObject myDialog;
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

		// While canPress is true, this turns the collider back on every frame, including after
		// Action has turned it off.
		if(canPress)
		{
			mySr.color = Color.white;
			collider2D.enabled = true;
		}
		else
		{
			mySr.color = Color.gray;
			collider2D.enabled = false;
		}
	}

	/// <summary>
	/// Unity's mouse events do not call this lowercase name; it runs only when invoked by this
	/// name.
	/// </summary>
	void onMouseDown()
	{
		if(myButtonSound!=null)
		{
			AudioSource.PlayClipAtPoint(myButtonSound,Vector3.zero);
		}
		if(SwipeGameManager.currentMouse!= null)
		{
			SwipeGameManager.currentMouse.SetActive(false);
		}
		// Clearing the static means later buttons find no cursor to hide.
		SwipeGameManager.currentMouse = null;
		myDialog.SetActive(true);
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
		// The button is raised 0.4, then loops between there and 0.7 above its start until
		// ResetStages stops the tweens.
		transform.localPosition = startPos+new Vector3(0,0.4f,0);
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,10),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.MoveTo(gameObject,iTween.Hash("position",startPos+new Vector3(0,0.7f,0),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		collider2D.enabled = false;
	}
}
