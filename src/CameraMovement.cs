/*
 * Follows the selected player along z only. The start offset is kept, x is held at 0 and y stays
 * at the player's starting height.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform[] target;

    Vector3 offset;

    private Transform followTarget;

    private float yAxis;
    // Start is called before the first frame update

    public float smoothSpeed = 1f;
    void Start()
    {
        // The offset is captured once, from the starting positions of the camera and the player.
        offset = transform.position - target[Preferences.Instance.Player].transform.position;
        followTarget = target[Preferences.Instance.Player];
        yAxis = followTarget.transform.position.y;
    }

    // Update is called once per frame
    void LateUpdate()
    {

        if (followTarget)
        {
            // With smoothSpeed 1 the Lerp jumps straight to the target each frame; with 0.5 it
            // would close half the remaining gap per frame.
            transform.position = Vector3.Lerp(transform.position, new Vector3(0, yAxis,followTarget.transform.position.z) + offset, smoothSpeed);
          
        }
    }
}
