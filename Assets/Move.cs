using UnityEngine;

/// <summary>
/// The player train's script, on the Playerbody: counts the stops that it finishes.
/// </summary>
public class Move : MonoBehaviour {

	public static bool isbackcheck;
	// The number of the stop that the train has finished, 0 before the first.
	public static int finishcount;

	void Start () {
		finishcount = 0;
		isbackcheck = false;
	}

	// The finish points are the children of a Trainfinishpoint object; only the chosen train's is active.
	void OnTriggerEnter (Collider col) {
		if(col.transform.parent && col.transform.parent.GetComponent<Trainfinishpoint>()){
			finishcount++;
			if(Goodstransfer.mee) Goodstransfer.mee.Moveposition();
		}
	}
}
