using UnityEngine;

/// <summary>
/// The player train's state that the stops and markers read.
/// </summary>
public class Move : MonoBehaviour {

	public static bool isbackcheck;
	// The number of the stop that the train has finished, 0 before the first.
	public static int finishcount;
}
