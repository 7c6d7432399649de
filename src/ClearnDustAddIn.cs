using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {

	int doneCount;
	public int numOfDust = 1;

	// Use this for initialization
	void Start () {
		doneCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Counts calls; returns true from the numOfDust-th call onward, so 1 means the first call.
	/// </summary>
	public bool canDel(){
		doneCount++;
		
		if (doneCount< numOfDust) {
			return 	false;		
		}
		return true;


	}
}
