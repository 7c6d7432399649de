/*
 * Runs a sequence of DrawnThing tracing steps with only the current one active. While the button
 * is held, world positions are collected into touchPosList and the touch particle follows them.
 * During a touch and again on release, the current step's CheckDone judges the list. A pass calls
 * UpdateDrawn, which plays an effect, may play a sound and activates the next step. After the last
 * step it enters the win state, toggles objects and enables the next item buttons. Nothing runs
 * while timeScale is 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class DrawnManager : MonoBehaviour {

	public ParticleSystem touchPar;

	Vector3 touchPos;

	bool isOnTouch;

	List<Vector3> touchPosList;

	public DrawnThing[] drawns;

	int currentDrawnID ;

	public GameObject parWin;

	public GameObject thingActiveOnWin;
	public GameObject thingDisactiveOnWin;

	public ItemS nextItemS;
	public ItemS myItemS;

	public ItemMakeup nextMakeupButton;

	public AudioClip[] winSounds;
	bool isWin;
	// Use this for initialization
	void Start () {
		isWin =false;
		touchPosList = new List<Vector3>();
		currentDrawnID = 0;

		foreach(DrawnThing dt in drawns){
			dt.gameObject.SetActive (false);
		}

		// Requires at least one entry in drawns.
		drawns[currentDrawnID].gameObject.SetActive (true);
	}

	public void setPar(GameObject input){
		touchPar = input.GetComponent<ParticleSystem> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (Time.timeScale == 0) {
			return;	
		}

		// The stroke is also checked mid-drag, so a step can complete before release.
		if(isOnTouch && !isWin){
			if(drawns[currentDrawnID].CheckDone(touchPosList)){
			UpdateDrawn();
				isOnTouch = false;
				Invoke("HidePar",0.5f);
			}
		}

		if(Input.GetMouseButtonUp(0)){
			isOnTouch = false;

			if(!isWin && drawns[currentDrawnID].CheckDone(touchPosList)){
				UpdateDrawn();
			}
			// The delay lets the particle linger; HidePar skips stopping it if a new touch has
			// begun.
			Invoke("HidePar",0.5f);
		}
	
		if(Input.GetMouseButtonDown(0)){
			isOnTouch = true;
			touchPosList = new List<Vector3>();

			// touchPos still holds the last position recorded while the button was held, because
			// it is updated further down in the same frame.
			if(touchPar!=null && touchPos.y > -1.5f){

				touchPar.Play();
			}
		}

		if(Input.GetMouseButton(0)){
			isOnTouch = true;
			


			touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			touchPos.z = 0;
			touchPosList.Add (touchPos);

			if(touchPar!= null){
				touchPar.transform.position = touchPos;

			}
		}

	}

	void UpdateDrawn(){
		Instantiate(parWin,drawns[currentDrawnID].transform.position,Quaternion.identity);

		// Random.Range(0,2) on ints returns 0 or 1, so a sound plays about half the time.
		if(winSounds.Length > 0 && Random.Range(0,2) == 0){
			AudioSource.PlayClipAtPoint(winSounds[Random.Range(0,winSounds.Length)],Vector3.zero);
		}

		drawns[currentDrawnID].gameObject.SetActive(false);
		currentDrawnID ++;
		if(currentDrawnID < drawns.Length){


			touchPosList = new List<Vector3>();
			drawns[currentDrawnID].gameObject.SetActive (true);
		}else {
			Debug.Log("WIN");
			isWin = true;
			Instantiate(parWin,Vector3.zero,Quaternion.identity);

			if(touchPar!=null)
				touchPar.Stop();
			// Clearing the reference stops later touches from playing or moving the particle.
			touchPar = null;

		
			if(thingActiveOnWin!=null)
				thingActiveOnWin.SetActive(true);

			if(thingDisactiveOnWin!=null)
				thingDisactiveOnWin.SetActive(false);

			if(nextItemS!=null){
				nextItemS.canPress = true;
					
			}

			if(myItemS!=null){
				myItemS.ResetStages();
				myItemS.canPress = false;
			}

			if(nextMakeupButton!=null){
				nextMakeupButton.canPress = true;
			}

		}
	}

	void HidePar(){

		if(touchPar!=null && !isOnTouch){
			touchPar.Stop();
		}

	}




}
