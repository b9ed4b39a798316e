/*
 * On awake, spawns Resources prefab Trainupgrade/Train plus Menu.Trainnumber at this transform.
 */
using UnityEngine;

public class Traininstantiation : MonoBehaviour {

    void Awake()
    {
        Instantiate(Resources.Load("Trainupgrade/Train" + Menu.Trainnumber) as GameObject, transform.position, transform.rotation);

    }
}
