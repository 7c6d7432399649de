using UnityEngine;

public class DialogConfig : MonoBehaviour {
	public GameObject myO;
	public static GameObject currentGameobject;
	// Use this for initialization
	void Start () {
		// Only one dialog is targeted at a time; the last one to start wins.
		currentGameobject = myO;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
