using UnityEngine;

/// <summary>
/// The player drags the object, which keeps its own z; released, it goes back to its rest point.
/// </summary>
public class Drag : MonoBehaviour {
	Vector3 startPoint;
	// Use this for initialization
	void Start () {
		startPoint = transform.localPosition;
	}

	/// <summary>
	/// Sets the rest point, a local position, e.g. where a move has just left the object.
	/// </summary>
	public void setStartPoint(Vector3 v){
		startPoint = v;
	}

	void OnMouseDrag()
	{
		Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		pos.z = transform.position.z;
		transform.position = pos;
	}

	void OnMouseUp()
	{
		transform.localPosition = startPoint;
	}
}
