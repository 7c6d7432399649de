using UnityEngine;

public class Play2Mananager : MonoBehaviour {
	public enum ACTIONTYPE
	{
		SpriteRenderIsActive,
		SpriteRenderIsDisactive,
		SpriteNotNUll,
		ObjectActive,
	}
	public GameObject[] thing2Check;
	public ACTIONTYPE[] myActions;
	private bool isDone;
	public GameObject thing2ActiveOnWin;
	// Use this for initialization
	void Awake () {
		isDone = false;
		// Cleared on scene start, before any Start, so a flag left from an earlier scene does not count
		// and a MaySay starting with this scene does.
		myStaticBool = false;
	}
	public bool useStaticValue;
	public static bool myStaticBool = false;
	// Update is called once per frame
	void Update () {
		if(!isDone)
		{
			if(Check())
			{
				thing2ActiveOnWin.SetActive(true);
				isDone = true;
			}
		}
	}

	bool Check()
	{
		if(useStaticValue)
		{
			if(!myStaticBool)
			{
				return false;
			}		
		}

		// thing2Check and myActions are paired by index; myActions must be at least as long.
		for(int i = 0; i < thing2Check.Length;i++)
		{
			if(!CheckPerG(thing2Check[i],myActions[i]))
			{
				return false;
			}
		}
		


		return true;
	}

	bool CheckPerG(GameObject go ,ACTIONTYPE action)
	{
		// Each action holds when the paired object is in that state; otherwise it reports not done.
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		switch(action)
		{
			case ACTIONTYPE.SpriteRenderIsActive:
				if(sr.enabled)
				{
					return true;
				}
				break;
			case ACTIONTYPE.SpriteRenderIsDisactive:
				if(!sr.enabled)
				{
					return true;
				}
				break;
			case ACTIONTYPE.SpriteNotNUll:
				if(sr.sprite!=null)
				{
					return true;
				}
				break;
			case ACTIONTYPE.ObjectActive:
				if(go.activeSelf)
				{
					return true;
				}
				break;	
		}
		return false;
	}
}
