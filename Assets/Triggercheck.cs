/*
 * Lets the player attach a track piece by clicking the on-screen Left or Right button after this
 * object enters a matching trigger. OnTriggerEnter reads the track, its target position and an
 * obstacle from the trigger's Attachtrack component and sets a side flag. A click inside the
 * matching GUI rectangle then runs Lefttrigger or Righttrigger, which clear that flag, hide the
 * obstacle and move the track into place.
 */
using UnityEngine;

public class Triggercheck : MonoBehaviour 
{
	public static Triggercheck Mee;
	private GameObject tracktoattach;
	public bool isleft,isright;
	private GameObject trackcrash;
	private Vector3 trackpos;

	void Start () 
	{
		Mee = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);	
		}	
	}
	
	void clickcontrol(Vector2 pos)
	{
		if(GameObject.Find("Left").guiTexture.GetScreenRect().Contains(pos))
		{
			if(tracktoattach != null && isleft)
			{
				Lefttrigger();
			}
		}
		
		if(GameObject.Find("Right").guiTexture.GetScreenRect().Contains(pos))
		{
			if(tracktoattach != null && isright)
			{
				Righttrigger();
			}
		}
		
	}
	
	void OnTriggerEnter(Collider col)
	{
		 // Both tags write the same three fields, so the most recently entered trigger replaces
		 // the stored track, whichever side it came from.
		 if(col.gameObject.tag =="Lefttrigger")
		 {
		   isleft = true;
		   tracktoattach = col.gameObject.GetComponent<Attachtrack>().track;
		   trackpos =col.gameObject.GetComponent<Attachtrack>().setposition;
		   trackcrash = col.gameObject.GetComponent<Attachtrack>().trackobstacle;
		 }

		if(col.gameObject.tag =="Righttrigger")
		 {
		   isright =true;
		   tracktoattach = col.gameObject.GetComponent<Attachtrack>().track;
		   trackpos =col.gameObject.GetComponent<Attachtrack>().setposition;
		   trackcrash = col.gameObject.GetComponent<Attachtrack>().trackobstacle;
		 }
	}
	
	public void Lefttrigger()
	{
		if(tracktoattach != null && isleft)
		{
		 isleft =false;
		 trackcrash.SetActive(false);
		 iTween.MoveTo(tracktoattach,iTween.Hash("x",trackpos.x,"y",trackpos.y,"z",trackpos.z ,"time",0.001f, "delay",0, "easetype", "easeOutExpo"));
		 print("no of left times");
	    }
	}
	
	public void Righttrigger()
	{
		if(tracktoattach != null && isright)
		{
		isright = false;
		trackcrash.SetActive(false);
		 iTween.MoveTo(tracktoattach,iTween.Hash("x",trackpos.x,"y",trackpos.y,"z",trackpos.z ,"time",0.001f, "delay",0, "easetype", "easeOutExpo"));
		 print("no of right times");
		}
	}
}
