/*
 * Raises the spin cap to 50, ignores layer 0–8 collisions, and keeps 8–8 collisions.
 */
using UnityEngine;

public class Tyrecheck : MonoBehaviour 
{
    void Start()
    {
        rigidbody.maxAngularVelocity = 50;
        Physics.IgnoreLayerCollision(0, 8, true);
        Physics.IgnoreLayerCollision(8, 8, false);
    }
}
