/*
 * Holds a piece's spacing length, partNumber, and resets its color objects when the piece is
 * recycled.
 */
using UnityEngine;

public class EnvironmentPart : MonoBehaviour
{
    public int partNumber;
    public ColorObjec[] colors;

    public void ResizeColorObjects()
    {
        foreach(ColorObjec colorOne in colors)
        {
            if (colorOne.doResize)
            {
                // Flattened to a y scale of 0.009. ColorObjec.MakeLarge tweens the object back to
                // full size, and re-enabling the collider lets it trigger again.
                colorOne.transform.localScale = new Vector3(1, 0.009f, 1);
            }
            colorOne.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = false;
            colorOne.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
    }
}
