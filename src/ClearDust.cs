/*
 * Makes an erasable surface that draws only while checker is active, and whose start seeds a
 * stroke for each enabled mode. When clearing or filling finishes, EndStep tells checker's
 * checkClearnDoneNNext, lets ClearnDustAddIn hold completion back until enough pieces are done,
 * and then completes once: it spawns winEffect and disables the parent's collider. If
 * DelCheckerWhenEnd is set, it also plays WinSound and slides checker away. onEnd then hides
 * checker and, in clear mode, this object.
 */
using UnityEngine;

public class ClearDust : CanEraseable {



	public GameObject checker;
	public GameObject winEffect;

	public AudioClip WinSound;

	public bool DelCheckerWhenEnd ;


	bool isDone = false;
	

	public override bool Check_bool ()
	{
		if (checker.activeSelf) {
			return true;
		}
		return false;
	}


	public override void Before_Drawn ()
	{
		if(canClear)
			setCanClear (true);
		if(canFill)
			setCanFill (true);
	}


	public override void Finish_Fill ()
	{
		Debug.Log ("Finish Fill");
		if (canFill) {
			EndStep();
		}
	}

	public override void Finish_Clear ()
	{
		Debug.Log ("Finish Clear" + gameObject.name);

		if (canClear) {
			EndStep();
		}
	}


	void EndStep () {
		if (isDone) {
			return;	
		}
		checkClearnDoneNNext myChecker = checker.GetComponent<checkClearnDoneNNext>();
		if(myChecker!=null){
		
			myChecker.OnShow();
		}
		ClearnDustAddIn temp = checker.GetComponent<ClearnDustAddIn> ();
		if (temp != null) {
			// canDel counts each call, so EndStep returns early until numOfDust pieces have
			// finished.
			if (!temp.canDel()) {
				return;	
			}

		}
		isDone = true;
		if(winEffect!=null)
		 	Instantiate (winEffect,transform.position,Quaternion.identity);
		if (transform.parent != null && transform.parent.collider2D!=null) {
			transform.parent.collider2D.enabled = false;
		}

		if (DelCheckerWhenEnd) {
			if(WinSound!=null)
				AudioSource.PlayClipAtPoint(WinSound,transform.position);
			// Moves checker to (-5,0,0) over 1 second after a 1 second delay, then calls onEnd on
			// this object.
			iTween.MoveTo(checker,iTween.Hash ("position",Vector3.left*5 ,"time",1,"oncomplete","onEnd","oncompletetarget",gameObject,"delay",1));	
		}
		
	}



	void onEnd(){
		checker.SetActive (false);
		if (canClear) {
			gameObject.SetActive (false);
			Destroy (this); 	
		}
	}

	public bool checkDone(){
		return isDone;
	}

	void OnDestroy(){
		Debug.Log ("Im DIE");
	}
}
