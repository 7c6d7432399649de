/*
 * Watches this object's children every frame and runs DoAction once a condition holds. With
 * WhenChildsDisaction the condition is that no child is active; with WhenNoChild it is that no
 * children are left. DoAction spawns the optional winPar effect and sets canPress on the listed
 * buttons and items. Each flag is cleared after its action, so each fires only once.
 */
using UnityEngine;

public class ActiveButton : MonoBehaviour {
	public SwipeGroupButton[] buttons;
	public ItemS[] items;
	public bool WhenChildsDisaction;
	public bool WhenNoChild;
	public GameObject winPar;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(WhenChildsDisaction)
		{
			foreach(Transform t in transform)
			{
				if(t.gameObject.activeSelf)
				{
					// Returning here on any active child also skips the WhenNoChild check for this
					// frame.
					return;
				}
			}
			DoAction();	
			WhenChildsDisaction = false;
		}	
		if(WhenNoChild)
		{
			if(transform.childCount>0)
			{
				return;
			}
			DoAction();	
			WhenNoChild = false;
		}
	}

	void DoAction()
	{
		if(winPar!=null)
		{
			Instantiate(winPar,transform.position,Quaternion.identity);
		}
		foreach(SwipeGroupButton s in buttons)
		{
			s.canPress = true;
		}
		foreach(ItemS t in items)
		{
			t.canPress = true;
		}
	}
}
