/*
 * Shows myWater once this object, having had at least one child, has none left, and drives the
 * Animator's "stage" integer from contact with maySay. A child arriving sets HadBot. When all
 * children are gone, the water and each of its children are activated at full alpha, and HadBot is
 * cleared so the cycle can repeat. UpdateCurrentSprite restores the sprite saved in Start, and
 * UpdateWindSprite alternates between the wind sprites.
 */
using UnityEngine;

public class HairWaterSpawn : MonoBehaviour {
	int traiTocTime = 50;
	private bool HadBot;
	public GameObject maySay;
	public GameObject luoc;
	public GameObject myWater;
	public Sprite nextStageSprite;
	public Animator myAni;

	private Sprite currentS;
	private SpriteRenderer mySR;
	// Use this for initialization
	void Start () {
		HadBot = false;
		myWater.SetActive(false);
		mySR = GetComponent<SpriteRenderer>();
		currentS = mySR.sprite;
	}
	
	// Update is called once per frame
	void Update () {
		// HadBot keeps the water from showing before any child has ever been attached.
		if(!HadBot&&transform.childCount>0)
		{
			HadBot = true;
			Debug.Log("HAD BOT");
		}
		if(HadBot && transform.childCount<=0 )
		{
			myWater.SetActive(true);
			foreach(Transform t in  myWater.transform)
			{
				t.gameObject.SetActive(true);	
				SpriteRenderer tempSr = t.GetComponent<SpriteRenderer>();
				Color c1 = tempSr.color;
				// Alpha is set to 1 so each water piece shows fully even if its color had been
				// faded out.
				c1.a=1;
				tempSr.color = c1;
			}
			HadBot = false;
		}
		// Returns the animation to stage 0 while maySay's parent is hidden, independent of trigger
		// callbacks.
		if(!maySay.transform.parent.gameObject.activeSelf && myAni.GetInteger("stage")!=0)
		{
			myAni.SetInteger("stage",0);
		}
	}

	#region Trigger

	void OnTriggerStay2D(Collider2D other)
	{
		if(other.gameObject.Equals(maySay))
		{
			// Only a change from 0 to 1 is made here, so a higher stage is not reset by every
			// physics step of contact.
			if(myAni.GetInteger("stage")==0)
			{
				myAni.SetInteger("stage",1);
			}
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.Equals(maySay))
		{
			if(myAni.GetInteger("stage")!=0)
			{
				myAni.SetInteger("stage",0);
			}
		}
	}
	#endregion

	public void UpdateCurrentSprite()
	{
		mySR.sprite = currentS;
	}
	public Sprite[] spriteWinds;
	private int windCount = 0;
	public void UpdateWindSprite()
	{
		windCount++;
		// windCount % 2 alternates the index 1, 0, 1 and so on, so the first call shows
		// spriteWinds[1]; the array needs at least two sprites.
		mySR.sprite = spriteWinds[windCount%2];
	}
}
