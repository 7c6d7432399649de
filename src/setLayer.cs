using UnityEngine;

public class setLayer : MonoBehaviour {

	public int LayerSort;
	public string LayerName;
	// Use this for initialization
	void Start () {
		renderer.sortingOrder = LayerSort;
		renderer.sortingLayerName = LayerName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
