/*
 * A wheel selector, where All is Front | Back (3), and a snapshot of a car's state.
 */
using UnityEngine;

public enum JWheelType {
    Front = 1, Back = 2, All = Front | Back
}

public struct JCarPoint {
    public Vector3 pos;
    public Quaternion rot;
    public Vector3 vel;
    public float accel;
    public float steer;
    public int gear;
}
