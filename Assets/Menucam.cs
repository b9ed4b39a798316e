/*
 * Moves the menu camera between scene markers found by name, easing its position toward the chosen
 * marker each frame and aiming it at the player body. Static flags on Menu pick the upgrade view
 * or the in-level view first. Otherwise camview picks the marker; it is set in Start and re-rolled
 * every seven seconds by changecam.
 */
using UnityEngine;
using System.Collections;

public class Menucam : MonoBehaviour {

	Transform Player1;
	int camview;
	/// <summary>
	/// Static, so the orbit angle advanced in Update persists across instances and can be read or
	/// set from other classes.
	/// </summary>
	public static float angle;
	float speed;
	float distance = 10.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public static float height = 6.0f;
	
	void Start(){
	Player1 = GameObject.FindWithTag("Playerbody").transform;
		if(Menu.islevelcomplete == false)
		{
		camview = 1;
		// While the level is not complete, the intro view holds for 13 seconds before the first
		// random switch, then switches come every 7 seconds.
		InvokeRepeating("changecam", 13f, 7f);
		}
		else
		{
		// Here camview stays 0, which matches no branch in Update, so the camera holds still until
		// the first switch at 6 seconds.
		InvokeRepeating("changecam", 6f, 7f);
		}
	}
	void changecam()
	{
	    // Integer Random.Range excludes the upper bound, so this yields 2, 3 or 4.
	    camview = Random.Range(2, 5); 
    }
	
	private void Update(){ 
	      if(Input.GetMouseButtonDown(0) == true)
		  {
		  }
	      if(Menu.isupgrade == true)
		  {
			  // Lerp with a rate times deltaTime eases toward the target: at 1.5 and 0.02 s per
			  // frame, the camera covers 3% of the remaining gap each frame.
			  transform.position = Vector3.Lerp(transform.position, GameObject.Find("camview5").transform.position, 1.5f * Time.deltaTime);
			  transform.LookAt(Player1.transform);
		  }
		  else if(Menu.inlevel == true)
		  {
			  // The coroutine sets speed to 0.5 and raises it to 2 after half a second.
			  StartCoroutine(waitforspeed());
			  transform.position = Vector3.Lerp(transform.position, GameObject.Find("camviewtop").transform.position, speed * Time.deltaTime);
			  transform.LookAt(Player1.transform);
		  }
		  else
		  {
	      if (camview == 1)
		  {
		  transform.position = Vector3.Lerp (transform.position, GameObject.Find ("Intro").transform.position, 0.5f * Time.deltaTime);
		  transform.LookAt(GameObject.Find ("Body_Main01").transform);
		  }
		  if(camview == 2)
		  {  
		  transform.position = Vector3.Lerp (transform.position, GameObject.Find ("camview2").transform.position, 1.5f * Time.deltaTime);
	      transform.LookAt (Player1.transform);
		  }
		  if(camview == 3) 
		  {  
		  transform.position = Vector3.Lerp (transform.position, GameObject.Find ("camview3").transform.position, 1.5f * Time.deltaTime);
	      transform.LookAt (Player1.transform);
		  }
		  if(camview == 4)
		  {  
		  transform.position = Vector3.Lerp (transform.position, GameObject.Find ("camview4").transform.position, 1.5f * Time.deltaTime);
	      transform.LookAt (Player1.transform);
		  }
		  if(camview == 5)
		  {  
		  transform.position = Vector3.Lerp (transform.position, GameObject.Find ("camview5").transform.position, 1.5f * Time.deltaTime);
	      transform.LookAt (GameObject.Find ("Front").transform);
		  }
		  if(camview == 6)
		  {
		      Cam();
		      angle += 0.5f;
		  }
		  }
    }
	
	IEnumerator waitforspeed()
	{
	speed = 0.5f;
	yield return new WaitForSeconds(0.5f);
	speed = 2f;
	}
	
	void Cam(){
		if (!Player1)
			return;
		// The wanted yaw lags the player's yaw by angle, so raising angle each frame swings the
		// camera around the player.
		float wantedRotationAngle = Player1.eulerAngles.y - angle;
		float wantedHeight = Player1.position.y + height;
	    float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle,rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle , 0);
		// Places the camera distance units behind the player along the eased yaw, then sets it to
		// the eased height; a yaw of 0 puts it 10 units toward negative z.
		transform.position = Player1.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (Player1);
	}
}
