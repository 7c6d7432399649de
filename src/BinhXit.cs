/*
 * Reveals myActiveThing after this object has stayed in contact with StopTarget for enough physics
 * steps, and shows a hint once the object has been moved from its start. Start hides the revealed
 * object and the hint and records both start positions. The trigger handler counts `time` down,
 * then drops the revealed object into place, hides the hint and things2Hide, and sets isDone so
 * the reveal runs once.
 */
using UnityEngine;

public class BinhXit : MonoBehaviour {
	public Collider2D StopTarget;
	public GameObject myActiveThing;
	private bool isDone;
	private Vector3 startPos;
	public bool activeThings;
	public GameObject[] thing2Actives;
	public GameObject myHint;
	public GameObject[] things2Hide;
	private Vector3 myStartPos;
	int time = 100;
	// Use this for initialization
	void Start () {
		isDone = false;
		myActiveThing.SetActive(false);
		startPos = myActiveThing.transform.position;
		myHint.SetActive(false);
		myStartPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Until the object leaves its start position, the hint keeps the hidden state Start gave
		// it.
		if(transform.position!=myStartPos)
		{
			if(!isDone)
			{
				myHint.SetActive(true);
			}
			else
			{
				myHint.SetActive(false);
			}
		}
	}

	#region Trigger

	void OnTriggerStay2D(Collider2D other)
	{
		if(StopTarget!=null && !isDone)
		{
			if(other.Equals(StopTarget))
			{
				// time starts at 100 and drops once per OnTriggerStay2D call while touching
				// StopTarget, so the reveal fires on the 101st such call; leaving contact does not
				// reset it.
				time--;
				if(time<0)
				{
					myActiveThing.SetActive(true);
					myActiveThing.transform.position = startPos;
					// MoveFrom starts the object 2 units above startPos and animates it down to
					// startPos over 1 second.
					iTween.MoveFrom(myActiveThing,myActiveThing.transform.position + new Vector3(0,2,0),1);
					isDone = true;
					myHint.SetActive(false);
					foreach(GameObject g in things2Hide)
					{
						g.SetActive(false);
					}
				}
			}
		}
	
		
	}

	void OnDisable()
	{
		if(myHint!=null)
		{
			myHint.SetActive(false);
		}
	}

	void OnEnable()
	{
		// Re-enabling shows the hint again only if the reveal has not happened.
		if(myHint!=null &&!isDone)
		{
			myHint.SetActive(true);
		}
	}
	#endregion
}
