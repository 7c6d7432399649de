/*
 * While its trigger overlaps a collider tagged targetTab, and checker is either unset or active,
 * it spawns xaphongPrefab at its own position. A copy is made on each physics step in which the
 * object has moved, parented to the touched object, and the attached AudioSource is played. With
 * useLimit, once more than myLimit live copies exist, spawning stops and parWin plays once.
 */
using UnityEngine;
using System.Collections.Generic;

public class makeWhenTouchTag : MonoBehaviour {

	public string targetTab = "Hair";

	public GameObject xaphongPrefab ;

	public GameObject checker;

	public AudioClip soundSlap;


	Vector3 PrePos ;

	public bool useLimit ;

	public int myLimit = 100;

	List<GameObject>  myLimitChecker ;
	public GameObject parWin ;
	bool isWin;

	// Use this for initialization
	void Start () {

		myLimitChecker = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
		if (useLimit) {
			for(int i = 0 ; i < myLimitChecker.Count ; i++ ){
				if(myLimitChecker[i] == null){
					// Decrementing i keeps the element that slides into the removed slot from
					// being skipped.
					myLimitChecker.RemoveAt(i--);	
				}
			}
			
		}
	}

	void OnTriggerStay2D(Collider2D other){

		if (checker != null && !checker.activeSelf) {
			return;
		}
		

		if(useLimit){
			if(myLimitChecker.Count > myLimit){
				if(parWin!=null && !isWin){
					Instantiate(parWin,transform.position,Quaternion.identity);
					isWin = true;
				}

				return;
			}

		}

		if(other.tag == targetTab){

			// Spawns only after movement, and PrePos is updated on every overlapping step.
			if(Vector3.Distance(transform.position,PrePos) > 0){
				GameObject temp = (GameObject)Instantiate( xaphongPrefab,transform.position,Quaternion.identity );

				myLimitChecker.Add(temp);

				if(audio!=null && !audio.isPlaying){
					audio.Play();
				}
				// Parenting makes each copy follow the touched object.
				temp.transform.parent = other.transform;
			}

			PrePos = transform.position;

		}
	}


}
