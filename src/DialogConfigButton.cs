/*
 * Dialog buttons that act on the object held in DialogConfig.currentGameobject. They zoom it in
 * steps of 0.1, rotate it in steps of 10 degrees, or hide the dialog. They rely on DialogConfig's
 * Start having set that static before any click.
 */
using UnityEngine;

public class DialogConfigButton : MonoBehaviour {
	public Action myAction;
	public AudioClip mySound;
	public enum Action
	{
		zoomBig,
		zoomSmall,
		rotationL,
		rotaionR,
		exit
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseDown()
	{
		if(mySound!=null)
		{
			AudioSource.PlayClipAtPoint(mySound,Vector3.zero);
		}
		switch(myAction)
		{
			case Action.zoomSmall:
				// The bound is tested before the step and only on x, so x can end one step past
				// it: for example, 0.55 passes the test and becomes 0.45.
				if(DialogConfig.currentGameobject.transform.localScale.x>0.5f)
				{
					DialogConfig.currentGameobject.transform.localScale -= new Vector3(0.1f,0.1f,0);
				}
				break;
			case Action.zoomBig:
				if(DialogConfig.currentGameobject.transform.localScale.x<1.5f)
				{
					DialogConfig.currentGameobject.transform.localScale += new Vector3(0.1f,0.1f,0);
				}
				break;
			case Action.rotaionR:
				// The new rotation is rebuilt from eulerAngles plus 10 degrees on z; a sum above
				// 360 is still a valid input to Quaternion.Euler.
				Vector3 anglesR = DialogConfig.currentGameobject.transform.eulerAngles;
				anglesR += new Vector3(0,0,10);
				DialogConfig.currentGameobject.transform.rotation = Quaternion.Euler(anglesR);
				break;
			case Action.rotationL:
				Vector3 anglesL = DialogConfig.currentGameobject.transform.eulerAngles;
				anglesL -= new Vector3(0,0,10);
				DialogConfig.currentGameobject.transform.rotation = Quaternion.Euler(anglesL);
				break;
			case Action.exit:
				// Exit hides this button's parent, the panel that holds the dialog buttons.
				transform.parent.gameObject.SetActive(false);
				break;
			default:
				break;
		}
	}
}
