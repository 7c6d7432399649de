/*
 * Slides the object with iTween from a start position to an end position, each taken from a
 * Transform or as an offset. Awake moves the object to the start and computes endP. Start or a
 * click runs the move, and on completion onC stores the new local position as the Drag start
 * point.
 */
using UnityEngine;

public class MoveEffect : MonoBehaviour {

	public bool  playOnClick;

	public enum STARTPOSTIONMODE{
		USEOFFSETPOS,
		USEDIRECTPOS
	}
	public STARTPOSTIONMODE StartMode;
	public STARTPOSTIONMODE EndMode;

	public Transform startPoint;
	public Vector3 startOffsetPos ;

	public Transform endPoint;
	public Vector3 endOffsetPos ;


	public iTween.LoopType looptype ;

	public bool playOnStart = true;
	public iTween.EaseType easetype;

	public float time;
	public float delay;

	Vector3 endP;

	// Use this for initialization
	void Awake () {
		// Captured before repositioning, so both offsets are relative to the placed position; e.g.
		// placed at (0,0) with start offset (-3,0) and end offset (0,0), it slides in from the
		// left.
		Vector3 temp = transform.position;
		
		if(StartMode == STARTPOSTIONMODE.USEDIRECTPOS)
			transform.position = startPoint.position;
		if(StartMode == STARTPOSTIONMODE.USEOFFSETPOS)
			transform.position = temp + startOffsetPos;

			
		if(EndMode == STARTPOSTIONMODE.USEDIRECTPOS)
			endP = endPoint.position ;
		if(EndMode == STARTPOSTIONMODE.USEOFFSETPOS)
			endP = temp + endOffsetPos;

	}
	void Start () {



		if(playOnStart){
			doAction() ;

		}
	}

	void onC(){
		Drag temp = GetComponent<Drag>();
		if(temp!=null)
			temp.setStartPoint(transform.localPosition);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnMouseDown(){

		if(playOnClick){
			doAction();
		}
	}

	void doAction(){
		// With no completion target, iTween sends onC to this same object.
		iTween.MoveTo(gameObject,iTween.Hash("position",endP,"easetype",easetype,"time",time,"delay",delay,"oncomplete"
		           ,"onC","looptype",looptype));	
	}
}
