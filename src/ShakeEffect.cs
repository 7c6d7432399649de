/*
 * Shakes the object's position with iTween at Start, on click, or both.
 */
using UnityEngine;

public class ShakeEffect : MonoBehaviour {



	public bool useOnClick;

	public Vector3 amount = Vector3.zero;

	public float time = 1;
	public float delay ;

	public iTween.LoopType looptype;

	public bool useOnStart = true;


	// Use this for initialization
	void Start () {
		if(useOnStart){
			doAction();	
		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){

		if(useOnClick){
			doAction();	
		}
	}

	void doAction(){
		// amount sets the largest offset on each axis, and time defaults to one second.
		iTween.ShakePosition(gameObject,iTween.Hash("amount",amount,"time",time,"delay",delay,"looptype",looptype ));
	}

}
