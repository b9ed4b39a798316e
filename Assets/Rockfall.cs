/*
 * When a Playerbody enters the trigger, gives each child of Objects a heavy Rigidbody so it falls,
 * then makes them kinematic after Timespan seconds.
 */
using UnityEngine;

public class Rockfall : MonoBehaviour {

	public Transform Objects;
	public int Timespan = 3;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Playerbody"){
			foreach(Transform child in Objects){
				child.gameObject.AddComponent<Rigidbody>();
				child.gameObject.rigidbody.mass = 100000;
				Invoke("Freeze",Timespan);
			}
		}
	}
	
	void Freeze(){
		foreach(Transform child in Objects){
			child.gameObject.rigidbody.isKinematic = true;
		}
	}
}
