/*
 * The static mee field points to the instance whose Start ran last.
 */
using UnityEngine;

public class Trainsound : MonoBehaviour {
    public static Trainsound mee;
    void Start() {
        mee = this;
    }

}
