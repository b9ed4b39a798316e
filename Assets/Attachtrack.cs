using UnityEngine;

/// <summary>
/// This only holds references. Start and Update do nothing.
/// </summary>
public class Attachtrack : MonoBehaviour {

	public GameObject track;	
	public GameObject trackobstacle;
	public Vector3 setposition; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
}
