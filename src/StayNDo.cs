/*
 * Counts down each physics step that this trigger stays in contact with myTarget. Once the count
 * drops below zero, it deactivates thing2Actives if activeThings is set, and does this only once.
 */
using UnityEngine;

public class StayNDo : MonoBehaviour {
	public Collider2D myTarget;
	public int time2Active;
	private int timeLeft = 100;
	private bool isDone;
	public bool activeThings;
	public GameObject[] thing2Actives;
	// Use this for initialization
	void Start () {
		// Start replaces the default of 100; with time2Active set to 0, the first overlapping step
		// fires, since 0 becomes -1.
		timeLeft = time2Active;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(isDone)
			return;
		if(myTarget.Equals(other))
		{
			timeLeft--;
			if(timeLeft<0)
			{
				isDone = true;
				doAction();

			}
		}

	}
	
	void doAction()
	{
		if(activeThings)
		{
			foreach(GameObject go in thing2Actives)
			{
				// Each listed object is set inactive here.
				go.SetActive(false);	
			}
		}

	}
}
