/*
 * Keeps the train's Loopmove disabled until a collider tagged Playerbody enters this trigger.
 */
using UnityEngine;

public class traintrigger : MonoBehaviour {

    public GameObject train;
	
    void Start() {
        train.GetComponent<Loopmove>().enabled = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Playerbody")
            train.GetComponent<Loopmove>().enabled = true;
    }
}
