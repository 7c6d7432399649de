/*
 * A tool item that Update shows gray and unclickable while canPress is false; ActiveButton and
 * RotationToTarget set canPress to unlock it. Activation comes through onMouseDown sent by name,
 * or through a real click when DirectUse is set. It plays its sound, sets or clears
 * SwipeGameManager.currentMouse, shows myS, plays the intro clip on myMC, and starts the looping
 * selected animation.
 */
using UnityEngine;

public class ItemS : MonoBehaviour {
	public GameObject touchEffect;
	public GameObject myMouse;
	public GameObject myS;
	private static GameObject currentS;
	public AudioClip myIntroSound;
	public AudioSource myMC;
	public bool DirectUse;
	void OnMouse()
	{
		if(myIntroSound!=null && myMC!=null)
		{
			// Stopping first restarts the source with the intro clip even if another clip is
			// playing on it.
			myMC.Stop();
			myMC.clip = myIntroSound;
			myMC.Play();
		}

		myS.SetActive(true);
	}
	private Vector3 startScale;
	private Vector3 startPos;
	public AudioClip myButtonSound;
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

		// While canPress is true, this re-enables the collider every frame, including after Action
		// disables it.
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
	/// This is the real Unity click message; it forwards to the lowercase handler only when
	/// DirectUse is set.
	/// </summary>
	void OnMouseDown()
	{
		if(DirectUse)
		{
			onMouseDown();
		}
	}

	void onMouseDown()
	{
		if(myButtonSound!=null)
		{
			AudioSource.PlayClipAtPoint(myButtonSound,Vector3.zero);
		}
		// An item without its own cursor hides and clears the current one. An item with a cursor
		// only replaces the reference, without deactivating the previous cursor or activating its
		// own.
		if(myMouse == null)
		{
			if(SwipeGameManager.currentMouse != null)
			{
				SwipeGameManager.currentMouse.SetActive(false);
			}
			SwipeGameManager.currentMouse = null;
		}
		else
		{
			SwipeGameManager.currentMouse = myMouse;
		}
		OnMouse();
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
		// The item is raised 0.4, then rocks and bobs toward 0.7 above its start in pingPong loops
		// until ResetStages.
		transform.localPosition = startPos+new Vector3(0,0.4f,0);
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(0,0,10),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		iTween.MoveTo(gameObject,iTween.Hash("position",startPos+new Vector3(0,0.7f,0),"time",1,"looptype",iTween.LoopType.pingPong,"islocal",true));
		collider2D.enabled = false;
	}

}
