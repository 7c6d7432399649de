using UnityEngine;

public class MaySay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Setting this flag satisfies a Play2Mananager that uses the static value.
		Play2Mananager.myStaticBool = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{

	}
}
