/*
 * Scales the object to targetScale with iTween at Start, on click, or both, as the flags select.
 */
using UnityEngine;

public class ScaleEffect : MonoBehaviour {


	public bool playOnClick ;

	Vector3 startScale;
	public Vector3 targetScale ;
	
	public float time ;
	public float delay;
	
	public iTween.LoopType loopType;
	public iTween.EaseType easetype;

	public bool playOnStart = true;
	// Use this for initialization
	void Awake () {
		startScale = transform.localScale;
	}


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
		// On completion iTween sends onC to this object, so any component on it with that method
		// runs.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",targetScale,"time",time,"delay",delay,"looptype",loopType,"easetype",easetype,"oncomplete","onC","oncompletetarget",gameObject));	
	}
}
