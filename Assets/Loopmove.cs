using UnityEngine;

/// <summary>
/// Drives a looping train forward while enabled; traintrigger switches it.
/// </summary>
public class Loopmove : MonoBehaviour {

	public float speed = 10f;

	void Update () {
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
