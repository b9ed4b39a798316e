/*
 * Shows only the child whose name, after its first five characters, parses to Menu.Trainnumber,
 * and hides every other child.
 */
using UnityEngine;

public class Trainfinishpoint : MonoBehaviour {
    	
	void Start()
    {
        foreach (Transform t in transform)
        {
            if (int.Parse(t.name.Substring(5)) == Menu.Trainnumber)
                t.gameObject.SetActive(true);
            else
                t.gameObject.SetActive(false);
        }
    }
}
