/*
 * Dragging rotates this object to face the pointer until it touches StopTarget. At that point it
 * snaps to stopVector, hides the hint, shows WinEffect and sets isDone, which ends dragging. Two
 * seconds later EndEffect hides the effect, turns the object back, slides the parent 5 units right
 * and destroys nextThings2Del. Three seconds after that, DisableObject hides the parent and sets
 * canPress on the next buttons.
 */
using UnityEngine;

public class RotationToTarget : MonoBehaviour {
	private Vector3 target;
	public Collider2D StopTarget;
	public Vector3 stopVector;
	public GameObject WinEffect;
	public GameObject myHint;
	public ItemMakeup[] nextButtons1;
	public ItemS[] nextButtons2;

	public GameObject[] nextThings2Del;
	
	public AudioClip touchSound;
	public AudioClip swipeSound;
	private bool isDone;
	public float speed = 100f;
	private Vector3 startRo;
	private GameObject myParent;
	// Use this for initialization
	void Start () {
		startRo = transform.eulerAngles;
		WinEffect.SetActive(false);
		myParent = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		if(touchSound!=null)
		{
			AudioSource.PlayClipAtPoint(touchSound,Vector3.zero);
		}
	}

	void OnMouseDrag()
	{
		if(isDone)
			return;
		
		target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// Direction from this object to the pointer; only x and y feed the angle.
		Vector3 v3 = target - transform.position;
		v3.Normalize();
		float angle = Mathf.Atan2(v3.y, v3.x) * Mathf.Rad2Deg;
		// The +180 turns the object's negative-x side toward the pointer: a pointer directly to
		// the right gives Atan2 0, so z becomes 180.
		transform.rotation = Quaternion.Euler(0, 0, angle+180);
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(StopTarget!=null && !isDone)
		{
			if(other.Equals(StopTarget))
			{
				Debug.Log("OK");
				myHint.SetActive(false);
				transform.rotation = Quaternion.Euler(stopVector);
			
				WinEffect.SetActive(true);
				// Invoke looks up the method by name, so this string must match EndEffect.
				Invoke("EndEffect",2);
				isDone = true;
			}
		}

	}

	void EndEffect()
	{
		WinEffect.SetActive(false);
		iTween.RotateTo(gameObject,startRo,1);
		if(swipeSound!=null)
		{
			AudioSource.PlayClipAtPoint(swipeSound,Vector3.zero);
		}
		// The 1-second delay lets the 1-second rotation back finish before the parent slides away.
		iTween.MoveTo(myParent,iTween.Hash("position",myParent.transform.position+new Vector3(5,0,0),"delay",1));
		Invoke("DisableObject",3);
		foreach(GameObject go in nextThings2Del)
		{
			Destroy(go);
		}
	}

	void DisableObject()
	{
		if(myParent!=null)
		{
			myParent.SetActive(false);
		}
		foreach(ItemMakeup it in nextButtons1)
		{
			it.canPress = true;
		}
		foreach(ItemS it in nextButtons2)
		{
			it.canPress = true;
		}
	}
}
