/*
 * Counts the OnShow calls made by finished dust pieces. On the numOfDust-th call it activates myO
 * and slides it to newPos over one second. onE then stores myO's local position as its Drag start
 * point, so dragging begins from there.
 */
using UnityEngine;

public class checkClearnDoneNNext : MonoBehaviour {

	int doneCount ;
	bool isshow ;



	public Transform newPos;

	ClearDust[] myClearns;
	public GameObject myO;

	public int numOfDust = 1;

	// Use this for initialization
	void Start () {
		isshow = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (isshow) {
			return;	
		}

	}

	public void OnShow(){
		if (isshow) {
			return;	
		}

		doneCount++;
		// Earlier calls only add to the count.
		if (doneCount < numOfDust) {
			return;
			
		}

				myO.SetActive (true);
				
				
				// iTween accepts a Transform as the target position.
				iTween.MoveTo (myO, iTween.Hash ("position", newPos, "time", 1, "oncomplete", "onE", "oncompletetarget", gameObject));	

	}

	void onE(){
		Drag temp = myO.GetComponent<Drag>();
		if(temp!=null)
			temp.setStartPoint(myO.transform.localPosition);
	}

	bool isClearnDone(){
		foreach(ClearDust cd in myClearns){
			if(cd!=null)
				return false;
		
		}
		return true;
	}

	void OnDisable(){

	}
}
