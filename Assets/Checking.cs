using UnityEngine;

public class Checking : MonoBehaviour {

	#region for train comments

	public GameObject TrainEngine, TrainBogies;
	// Use this for initialization
	void Start () {
		
		// Find returns null when no active object has that name, replacing Inspector values.
		TrainBogies = GameObject.Find("check");
		TrainEngine = GameObject.Find("GameObject1");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider col)
	{
		
		
		if (col.gameObject.name == "check")
		{
		}
	}
	#endregion
}
