using UnityEngine;

public class XaPhongCheckIn : MonoBehaviour {
	private bool isDone;
	public AudioClip mySound;
	// Use this for initialization
	static bool isPlaySound = false;
	void Start () {
		if(transform.parent!=null)
		{
			// Foam spawned outside its parent's collider is removed straight away.
			if(!collider2D.bounds.Intersects(transform.parent.collider2D.bounds))
			{
				Debug.Log("I'm Partical,I'm not belong parent,I'm gone!");	
				Destroy(gameObject);
			}
		}
		else
		{
			Debug.Log("I'm Partical,I'm no parent,I'm gone!");	
			Destroy(gameObject);
		}

		if(!isPlaySound)
		{
			isPlaySound = true;
			AudioSource.PlayClipAtPoint(mySound,Vector3.zero);
			Invoke("ResetSound",mySound.length);
		}
	}

	void ResetSound()
	{
		isPlaySound=false;
	}

	void OnDestroy()
	{
		// The pending reset goes with a piece destroyed before its sound is over, so it frees the sound here.
		if(IsInvoking("ResetSound"))
		{
			ResetSound();
		}
	}

	public void Kill()
	{
		InvokeRepeating("Killer",0.1f,0.1f);
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other)
	{
		if(isDone)
			return;
		
		if(other.tag=="Water")
		{
			isDone = true;
			InvokeRepeating("Killer",0.5f,0.5f);
		}
		
		
	}
	/// <summary>
	/// Fades the particle start colour by 0.1 per tick and destroys the object once alpha drops
	/// below zero, about ten ticks later.
	/// </summary>
	void Killer()
	{
		Color c =particleSystem.startColor;
		
		c.a-=0.1f;
		if(c.a<0)
		{
			Destroy(gameObject);
		}
		particleSystem.startColor = c;
	}
}
