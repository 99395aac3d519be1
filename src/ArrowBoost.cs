using UnityEngine;

/// <summary>
/// The arrow pickup: it hides when taken and shows again two seconds later, so recycled track pieces
/// keep their arrow.
/// </summary>
public class ArrowBoost : MonoBehaviour
{
    public void Deactive()
    {
        gameObject.SetActive(false);
        Invoke("Activate", 2);
    }

    void Activate()
    {
        gameObject.SetActive(true);
    }
}
