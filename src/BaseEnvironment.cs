using UnityEngine;

/// <summary>
/// Keeps the ground under the track running ahead of the player: a base part the detector reaches
/// is moved forward past the last one.
/// </summary>
public class BaseEnvironment : MonoBehaviour
{
    public int partCount = 4;
    public float partLength = 40f;

    public void RepositionPart(GameObject part)
    {
        // The parts lie end to end, so moving one by the length of all of them puts it after the
        // last.
        part.transform.position = part.transform.position + Vector3.forward * partCount * partLength;
    }
}
