/*
 * Shows or hides scene objects once at start, according to Menu.Trainnumber and Menu.Levelnumber.
 * Trains 2, 3 and 5 lose the pickup stop, all three position objects and both pickup objects. On
 * level 1, the train group decides which brake trigger is enabled. Trains 1, 4 and 6 each keep
 * only their own position object.
 */
using UnityEngine;

public class DisalbleStarting : MonoBehaviour {
	public GameObject Train1Pos,Train4Pos;
	public GameObject CharPickupTrigr, IsCharPickedUp,Train6Pos;

	public GameObject BrakeTrigger, BrakeTrigger1;
	public GameObject PickUpStop;

	void Start () {

		// GameObject.Find returns only active objects, so PickupStop must be active in the scene
		// when Start runs.
		PickUpStop = GameObject.Find ("PickupStop");

		if (Menu.Trainnumber == 2 || Menu.Trainnumber == 3 || Menu.Trainnumber == 5) 
		{ 
			PickUpStop.gameObject.SetActive(false);
			Debug.Log (" selected train is " + Menu.Trainnumber);
			Train1Pos.gameObject.SetActive (false);
			Train4Pos.gameObject.SetActive (false);
			Train6Pos.gameObject.SetActive (false);
			CharPickupTrigr.gameObject.SetActive (false);
			IsCharPickedUp.gameObject.SetActive (false);
		}
		
		if (Menu.Levelnumber == 1) 
		{ 
		
			// Both triggers are looked up before either is disabled, because Find cannot locate an
			// inactive object.
			BrakeTrigger = GameObject.Find ("Braketrigger");
			BrakeTrigger1 = GameObject.Find ("Braketrigger1");
						if (Menu.Trainnumber == 1 || Menu.Trainnumber == 4 || Menu.Trainnumber == 6) { 
								Debug.Log ("selected train is  passengers");
								BrakeTrigger.gameObject.SetActive (true);
								BrakeTrigger1.gameObject.SetActive (false);
						}
						if (Menu.Trainnumber == 2 || Menu.Trainnumber == 3 || Menu.Trainnumber == 5) { 
								Debug.Log ("selected train is not passengers");
								print (BrakeTrigger1.gameObject.tag);
								BrakeTrigger.gameObject.SetActive (false);
								BrakeTrigger1.gameObject.SetActive (true);
						}
		}
		// Train numbers outside 1, 4 and 6 leave these three objects as set above.
		if (Menu.Trainnumber == 1) {
			Train1Pos.gameObject.SetActive (true);
			Train4Pos.gameObject.SetActive (false);
			Train6Pos.gameObject.SetActive (false);
		} if (Menu.Trainnumber == 4) {
			Train1Pos.gameObject.SetActive (false);
			Train4Pos.gameObject.SetActive (true);
			Train6Pos.gameObject.SetActive (false);
		}
		if (Menu.Trainnumber == 6) {
			Train1Pos.gameObject.SetActive (false);
			Train4Pos.gameObject.SetActive (false);
			Train6Pos.gameObject.SetActive (true);
		} 
		}
	
	#region Update method	
	void Update () {
	
	}
	#endregion
}
