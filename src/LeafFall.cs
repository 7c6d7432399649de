/*
 * Gives the leaf a random sprite and a trigger box. When an object tagged BanChai touches it, the
 * leaf removes its trigger, drifts down while spinning, plays touchS and is destroyed.
 */
using UnityEngine;

public class LeafFall : MonoBehaviour {
	public Sprite[] myS;
	public AudioClip touchS;
	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its maximum, so the index is any value from 0 to
		// Length - 1.
		GetComponent<SpriteRenderer>().sprite = myS[Random.Range(0,myS.Length)];
		gameObject.AddComponent<BoxCollider2D>();
		collider2D.isTrigger = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="BanChai")
		{
			// Removing the collider stops further touches from starting the fall again.
			Destroy(collider2D);
			iTween.MoveTo(gameObject,transform.position + new Vector3(Random.Range(-0.3f,0.3f) ,-5,0),4);
			iTween.RotateTo(gameObject,new Vector3(0,0,Random.Range(1000,2000)),4);
			// The leaf is destroyed after 3 seconds, before its 4-second tweens finish.
			Destroy(gameObject,3);
			if(touchS!=null)
			{
				AudioSource.PlayClipAtPoint(touchS,Vector3.zero);
			}
		}
	}
}
