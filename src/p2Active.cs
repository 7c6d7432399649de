using UnityEngine;

public class p2Active : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown()
	{
		// A click sets the shared flag that Play2Mananager can require.
		Play2Mananager.myStaticBool = true;
	}
}
