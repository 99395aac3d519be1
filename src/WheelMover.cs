/*
 * Spins its object in Update around each axis whose flag is set, by turnSpeed times direction
 * degrees per frame with no deltaTime, so speed follows frame rate: 10 at 30 fps is 300 degrees
 * per second.
 */
using UnityEngine;

public class WheelMover : MonoBehaviour
{
    [Header("Select any of rotation axis")]
    public bool X;
    public bool Y;
    public bool Z;

    public float turnSpeed = 10.0f;
    public float direction = 1;

    void Start () {

    }

    void Update () {
        if (X) {
            transform.Rotate (turnSpeed * direction, 0.0f, 0.0f);
        }
        if (Y) {
            transform.Rotate (0.0f, turnSpeed * direction, 0.0f);
        }
        if (Z) {
            transform.Rotate (0.0f, 0.0f, turnSpeed * direction);
        }
    }
}
