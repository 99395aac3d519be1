/*
 * Refreshes a Text with the stored score each time the object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetCoins : MonoBehaviour
{
    void OnEnable()
    {
        gameObject.GetComponent<Text>().text = Preferences.Instance.Score.ToString();
    }
}
