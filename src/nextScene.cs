/*
 * Loads the scene named nameLever, either at Start when autoPlay is set or on click (OnClick
 * serves UI buttons). LoadLever waits DelayTime, pulses the scale, waits one more second, destroys
 * every "par"-tagged object and thing2Destroy, then loads through GameManager.LoadLevel or
 * Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class nextScene : MonoBehaviour {



	public string nameLever;

	public AudioClip soundOnClick;

	public bool useLoad ;
	public float DelayTime;

	public bool autoPlay= true;

	public GameObject[] thing2Destroy ;
	// Use this for initialization
	void Start () {
		if (nameLever != null) {
			if(autoPlay){
				if(soundOnClick!=null)
					AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
				StartCoroutine (LoadLever());
			}

		}
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnMouseDown(){

		if (nameLever != null) {
			if(soundOnClick!=null)
				AudioSource.PlayClipAtPoint(soundOnClick,transform.position);
			SpriteRenderer mySr = GetComponent<SpriteRenderer>();
			// Raising the sorting order by 10 draws the button and its children above their
			// neighbours during the pulse.
			mySr.sortingOrder = mySr.sortingOrder + 10;
			foreach(Transform child in transform){
				SpriteRenderer childSr = child.GetComponent<SpriteRenderer>();
				if(childSr!=null)
					childSr.sortingOrder += 10;
			}

			StartCoroutine (LoadLever());
		}else {
			Debug.Log("NO NAME LEVER");
		}
	}

	public void OnClick(){

		Debug.Log("On Click");
		OnMouseDown ();
	}


	public void TestClick(){
		Debug.Log("You're test");
	}

	IEnumerator LoadLever(){

		yield return new WaitForSeconds(DelayTime);

		// Ping-pongs between the current scale and 1.2 times, one second each way, until the scene
		// changes.
		iTween.ScaleTo(gameObject,iTween.Hash("scale",Vector3.one * 1.2f,"time",1,"looptype",iTween.LoopType.pingPong));

		yield return new WaitForSeconds(1);

		// Runs after the second wait, so particles spawned during the delay are also removed.
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("par");
		foreach (GameObject g in temp) {
			Destroy (g);		
		}

		foreach(GameObject g in thing2Destroy){
		
			Destroy(g);
		}

		if (useLoad) {
			GameManager.LoadLevel (nameLever);		
		}else {
			Application.LoadLevel(nameLever);
		}
	}
}
