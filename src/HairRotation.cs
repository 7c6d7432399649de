using UnityEngine;

public class HairRotation : MonoBehaviour {

	public GameObject myWind;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Flips the hair to face away from the wind object depending on which side of it the wind
		// is.
		if(myWind.transform.position.x>transform.position.x)
		{
			transform.rotation = Quaternion.Euler(Vector3.zero);
		}
		else
		{
			transform.rotation = Quaternion.Euler(new Vector3(0,180,0));			
		}
	}
}
