/*
 * Sets Move.isbackcheck and stores the collider's name in Backname while a Backcheck1, Backcheck2
 * or Backcheck3 collider is in the trigger, and clears both on exit.
 */
using UnityEngine;

public class Backcheck : MonoBehaviour {
	
	public static string Backname;
	
	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.name=="Backcheck1" || col.gameObject.name == "Backcheck2" || col.gameObject.name=="Backcheck3"){
			Move.isbackcheck = true;
			Backname = col.gameObject.name;
		}
		
	}
	
	void OnTriggerExit(Collider col){
		
		if(col.gameObject.name=="Backcheck1" || col.gameObject.name == "Backcheck2" || col.gameObject.name=="Backcheck3"){
			Move.isbackcheck = false;
			Backname = string.Empty;
		}
		
	}
}
