using UnityEngine;

public class TT : MonoBehaviour {
	public enum ACTIONTYPE
	{
		ABC,
		DEF,
	}
	/// <summary>
	/// This field hides the inherited name property.
	/// </summary>
	public Vector3 name;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
