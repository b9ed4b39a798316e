/*
 * Aims at the Playerbody object, then snaps to FirstCamPoint at 0.1s and 1.1s; at 2.1s it enables
 * camfollow and disables itself.
 */
using UnityEngine;
public class Intro : MonoBehaviour {
	
	int i = 1;
	
	void Start () {
		if(GameObject.FindWithTag("Playerbody"))
			transform.LookAt(GameObject.FindWithTag("Playerbody").transform);
		InvokeRepeating("Changecam",0.1f,1f );
	}
	
	void Changecam()
	{
		i++;
		if (i < 4) {
			transform.position = GameObject.Find("FirstCamPoint").transform.position;
			transform.rotation = GameObject.Find("FirstCamPoint").transform.rotation;
		}
		if (i == 4) {
			GetComponent<camfollow>().enabled = true;
			
			GetComponent<Intro>().enabled = false;
		}
	}
}
