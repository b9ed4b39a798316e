using UnityEngine;

/// <summary>
/// Keeps the camera behind and above the player train, looking at it. Intro enables it.
/// </summary>
public class camfollow : MonoBehaviour {

	Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;

	void Start () {
		target = GameObject.FindWithTag("Playerbody").transform;
	}

	void Update () {
		if (!target)
			return;
		transform.position = target.position - Quaternion.Euler(0, target.eulerAngles.y, 0) * Vector3.forward * distance;
		transform.position = new Vector3(transform.position.x, target.position.y + height, transform.position.z);
		transform.LookAt(target);
	}
}
