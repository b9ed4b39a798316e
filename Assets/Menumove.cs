/*
 * Spins the menu object's rigidbody about its local x axis on each physics step once started,
 * keeps the screen awake, and lets layer 0 pass through layer 8.
 */
using UnityEngine;
using System.Collections;

public class Menumove : MonoBehaviour {
	
	bool isstart;
	
	private void Start(){
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
	StartCoroutine(waitforstart());
	rigidbody.maxAngularVelocity = 50f;
	
	Physics.IgnoreLayerCollision(0,8,true);
	Physics.IgnoreLayerCollision(8,8,false);
	}
		
   private void FixedUpdate(){
   if(isstart)
   {
       rigidbody.AddRelativeTorque(5000f, 0f, 0f);
   }
  }
  
  IEnumerator waitforstart()
  {
   isstart = false;
   yield return new WaitForSeconds(0f);
   isstart = true;
  }
}
