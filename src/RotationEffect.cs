/*
 * Rotates the object to targetRotation with iTween, at Start when playOnStart is set and on each
 * click when playOnClick is set.
 */
using UnityEngine;

public class RotationEffect : MonoBehaviour {

	public bool playOnClick ;
	Vector3 startRotation;
	public Vector3 targetRotation ;

	public float time ;
	public float delay;

	public iTween.LoopType loopType;
	public iTween.EaseType easetype;

	public bool playOnStart = true;
	void Start () {


		if(playOnStart){
			doAction() ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){
	
		if(playOnClick){
			doAction() ;
		}
	}

	void doAction(){	
		// targetRotation is read as Euler angles, and loopType can repeat the motion.
		iTween.RotateTo(gameObject,iTween.Hash("rotation",targetRotation,"time",time,"delay",delay,"looptype",loopType,"easetype",easetype));	
	}
}
