using UnityEngine;

public class SaveValueManager : MonoBehaviour
{

    [SerializeField] float currentSpeed, edgValue, distanceCalculationSpeed;
    [SerializeField] int coverDistanceInStart;


	/// <summary>
	/// On first run (SaveValue 0) the inspector values are copied into Preferences; after that the
	/// saved EdgeValue is used.
	/// </summary>
	void Awake ()
    {
        if (Preferences.Instance.SaveValue == 0)
        {
            Preferences.Instance.CurrentSpeed = currentSpeed;
            Preferences.Instance.EdgeValue = edgValue;
            Preferences.Instance.CoverDistance = coverDistanceInStart;
            // SaveValue stays 0 for 0.1 s, until ChangeValue sets it.
            Invoke("ChangeValue" , 0.1f);
        }
        else
        {
            edgValue = Preferences.Instance.EdgeValue;
        }
    }

    void ChangeValue()
    {
        Preferences.Instance.SaveValue = 1;
    }
}
