using UnityEngine;

public class UpdateChar : MonoBehaviour {
	public enum MODE
	{
		SETID,
		GETCHAR
	}

	public MODE myMODE;
	public int myID;
	private static int ID;
	public GameObject[] charToActive;
	// Use this for initialization
	void Start () {
		if(myMODE == MODE.SETID)
		{
			ID = myID;
		}
		else
		{
			foreach(GameObject g in charToActive)
			{
				g.SetActive(false);
			}
			// ID comes from the last SETID object started, so that one must run first, and the
			// index must lie within charToActive.
			charToActive[ID].SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
