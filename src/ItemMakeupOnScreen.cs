using UnityEngine;

public class ItemMakeupOnScreen : MonoBehaviour {
	private GameObject myDialog;
	// Use this for initialization
	void Start () {
	
		// Needs a DialogConfig in the scene; the dialog starts hidden.
		DialogConfig dc = (DialogConfig)FindObjectOfType(typeof(DialogConfig));
		myDialog = dc.gameObject;
		myDialog.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		Vector3 tempPos = myDialog.transform.position;
		// Places the dialog 0.5 units below the tapped item, keeping its x.
		tempPos.y = transform.position.y-0.5f;
		myDialog.transform.position = tempPos;
		myDialog.SetActive(true);
	}
}
