using UnityEngine;

public class GUIactive : MonoBehaviour {
	public enum MODE
	{
		SHOW,
		HIDE
	}
	public MODE mode;
	public GameObject myGUI;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		// Shows or hides the panel on click, depending on the mode.
		switch(mode)
		{
			case MODE.SHOW:
				myGUI.SetActive(true);
				break;
			case MODE.HIDE:
				myGUI.SetActive(false);
				break;
		}
	}
}
