using UnityEngine;
using DG.Tweening;


public class ColorObjec : MonoBehaviour
{
    public Material[] colorMats;

    public float speed = 0.4f;

    public bool doResize = true;
    public void MakeLarge(int matNumber)
    {
        // Disabling the collider keeps it from triggering again while shown; ResizeColorObjects
        // turns it back on when recycled.
        GetComponent<BoxCollider>().enabled = false;
        transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().enabled = true;
        transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = colorMats[matNumber];
        transform.DOScale(new Vector3(1, 1, 1), speed).SetEase(Ease.Linear);

    }




}
