/*
 * Applies a color theme by index: a texture on the shared material plus a fog color, taken from
 * two arrays indexed together.
 */
using UnityEngine;

public class EnvironmentChanger : MonoBehaviour
{
    public Material mat;
    public Texture[] textureMat;
    public Color[] colors;
    GameObject[] extraChangers;
    // Start is called before the first frame update
    void Start()
    {
        // Both arrays must have an entry at the stored MatCount.
        mat.mainTexture = textureMat[Preferences.Instance.MatCount];
        RenderSettings.fogColor = colors[Preferences.Instance.MatCount];
    }

    public void ChangeNow(int random)
    {
        mat.mainTexture = textureMat[random];
        RenderSettings.fogColor = colors[random];
    }

    void DeactiveAllOthers()
    {
        // Destroys every object tagged Changer.
        extraChangers = GameObject.FindGameObjectsWithTag("Changer");
        foreach(GameObject changerOther in extraChangers)
        {
            Destroy(changerOther);
        }
    }
}
