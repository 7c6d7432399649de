using UnityEngine;

public class ClearnDustAddIn : MonoBehaviour {

	int temp;
	public int numOfDust = 1;

	// Use this for initialization
	void Start () {
		temp = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Counts calls; returns true from the numOfDust-th call onward, so 1 means the first call.
	/// </summary>
	public bool canDel(){
		temp++;
		
		if (temp< numOfDust) {
			return 	false;		
		}
		return true;


	}
}
