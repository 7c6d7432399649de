/*
 * A tracing task. This object cycles its sprites once a second as a guide, and CheckDone tests a
 * traced list of points against child colliders that must be crossed in name order. Start splits
 * the children into these checkpoints and one object to reveal, a child without a collider, and
 * hides that object and thing2InShow. When the trace passes, WinAction either reveals those
 * objects and destroys this one, or changes another renderer's sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class DrawnThing : MonoBehaviour {

	public Sprite[] sprites;
	private List<Collider2D> checkers;
	private SpriteRenderer mySr;
	private int currentID;
	private GameObject thing2Show;
	public GameObject thing2Hide;
	public GameObject thing2InShow;
	public SpriteRenderer thing2changeSprite;
	public Sprite sprite2Change;

	public WinType myWinType;
	public enum WinType
	{
		ACTIVEOBJECT,
		CHANGESPRITE
	}
	// Use this for initialization
	void Start () {
		currentID = 0;
		mySr = GetComponent<SpriteRenderer>();
		mySr.sortingLayerName = "GUI";

		InvokeRepeating("ChangeS",0,1);

		mySr.sprite = sprites[0];

		checkers = new List<Collider2D>();
		foreach(Transform t in transform)
		{
			if(t.collider2D!=null)
			{
				checkers.Add(t.collider2D);
			}
			else
			{
				// If several children have no collider, the last one visited becomes thing2Show.
				thing2Show = t.gameObject;
			}
		}
		// Sorting by name sets the order in which checkpoints must be hit; the order is string
		// order, so "10" comes before "2".
		checkers = (from p in checkers orderby p.name select p).ToList();
		if(thing2Show!=null)
		{
			thing2Show.SetActive(false);

		}
		if(thing2InShow!=null)
		{
			thing2InShow.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Steps round the sprites and wraps: with 3 sprites the index runs 1, 2, 0, 1 and so on.
	/// </summary>
	void ChangeS()
	{
		currentID++;
		if(currentID>sprites.Length-1)
		{
			currentID = 0;
		}
		mySr.sprite = sprites[currentID];
	}

	public bool CheckDone(List<Vector3> touchs)
	{
		int count = 0;
		List<Collider2D> tempChecks = new List<Collider2D>(checkers);
		// Each point is tested only against the first remaining checkpoint, so order matters: with
		// checkpoints A and B, points in B, A, B clear A on the second point and B on the third.
		for(int i = 0 ;i < touchs.Count;i++)
		{
			Vector3 p = touchs[i];
			if(tempChecks.Count>0)
			{
				if(tempChecks[0].bounds.Contains(p))
				{
					tempChecks.RemoveAt(0);
				}
			}
			else
			{
				// Returns as soon as a point remains after every checkpoint has been cleared.
				WinAction();
				return true;
			}
		}
		
		// Covers the case where the last point clears the last checkpoint, and also an object with
		// no checkpoints, which passes even on an empty touch list.
		if(tempChecks.Count<=0)
		{
			WinAction();
			return true;
		}
		return false;
	}

	void WinAction()
	{
		if(myWinType==WinType.ACTIVEOBJECT)
		{
			// thing2Show is moved to this object's parent first, so it is not destroyed together
			// with this object.
			thing2Show.transform.parent = transform.parent;
			thing2Show.SetActive(true);
			if(thing2Hide!=null)
			{
				thing2Hide.SetActive(false);
			}
			if(thing2InShow!=null)
			{
				thing2InShow.SetActive(true);
			}
			
			Destroy(gameObject);
		}
		// CHANGESPRITE keeps this object alive, so later CheckDone calls can run WinAction again.
		if(myWinType == WinType.CHANGESPRITE)
		{
			thing2changeSprite.sprite = sprite2Change;
		}
	}
}
