/*
 * Drives the fever boost. Letter pickups must match the F-E-V-E-R slots in order; each match flies
 * a letter into its UI slot, and the fifth gives the selected player a boost. A wrong letter
 * resets progress through FinishBoost. The class also takes fever letters and color-change boxes
 * from newly built environment pieces, then polls the player's distance on repeating Invoke timers
 * to reveal them once the player is inside a distance window. FinishBoost flips Preferences
 * FeverType between 0, the combined-letter mode, and 1, the per-letter mode. ApplyColor later
 * applies the color index that was picked when the changer box was shown.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class BoostManager : MonoBehaviour
{
    public GameObject colorCahngePoint;
    public List<GameObject> combileFever;
    public List<GameObject> feverLetters;
    public MyPlayer[] myPlayers;
    public Mesh[] meshes;
    public Material[] feverMat;
    public Color[] feverUIColors;
    /// <summary>
    /// GetCombineFever gives these names, in order, to the five combined-fever children.
    /// </summary>
    private string[] letterNames= new string[] {"F","E","V","E","R"};
    public GameObject[] lettersPrefab;
    public Transform[] lettersPosition;
    public Transform instPos;
    private GameObject target;
    /// <summary>
    /// Counts the letters stored by AddToFeverList; it stops growing at five.
    /// </summary>
    private int feverCount=0;
    private int randomFeverColor;
    /// <summary>
    /// Index of the next expected letter, from 0 to 5. It also indexes lettersPrefab,
    /// lettersPosition and feverUIColors.
    /// </summary>
    public int letterCount;
    public List<GameObject> tempLetters;
    public GameObject collider;
    public bool activated;

    void Start()
    {

        // The selected player is the target of both distance polls, and each poll cancels itself
        // once this object is destroyed.
        target = myPlayers[Preferences.Instance.Player].gameObject;
        randomFeverColor = Random.Range(0, feverMat.Length);
    }

    public void GetLetter(string name)
    {
        // Letters must arrive in order. For example, after F and E (letterCount 2), only a name
        // equal to the third slot's name counts as a match.
        if (name == lettersPosition[letterCount].name)
        {
           GameObject currentLetter= Instantiate(lettersPrefab[letterCount], instPos.transform.position, Quaternion.identity);
            tempLetters.Add(currentLetter);
            currentLetter.transform.parent = instPos.transform;

            // The letter is parented to instPos but tweened in world space to its slot over 1.5
            // seconds, while it scales to 1.
            currentLetter.transform.DOMove(lettersPosition[letterCount].transform.position, 1.5f);

            currentLetter.GetComponent<UnityEngine.UI.Image>().color = feverUIColors[letterCount];
            currentLetter.transform.DOScale(1f, 1.5f);



            letterCount++;
            // The fifth matched letter completes the word and sets activated, which blocks the
            // fever triggers in CollisionDetector.
            if (letterCount == 5)
            {
                activated = true;
                myPlayers[Preferences.Instance.Player].GetBoost();
            }
        }
        else
        {
            // Any mismatch clears every letter already shown, not just the last one.
            FinishBoost();
        }
    }

    public void FinishBoost()
    {
        activated = false;
        foreach(GameObject letter in tempLetters)
        {
            Destroy(letter);
        }
        tempLetters.Clear();
        // Only 0 and 1 are flipped; any other FeverType value is left unchanged.
        if (Preferences.Instance.FeverType == 0)
        {
            Preferences.Instance.FeverType = 1;
        }
        else if (Preferences.Instance.FeverType == 1)
        {
            Preferences.Instance.FeverType = 0;
        }
        letterCount = 0;
        // Resetting count makes the next distance poll start again at the first stored fever
        // letter.
        count = 0;
    }
 
    public void GetCombineFever(GameObject allFeverParent)
    {
        // Once five children are stored, later calls do nothing, so only the first AllFever parent
        // is used. The parent needs at least five children.
        if (combileFever.Count >= 5)
            return;
        for (int i=0;i<5;i++)
        {
             combileFever.Add(allFeverParent.transform.GetChild(i).gameObject);
            allFeverParent.transform.GetChild(i).gameObject.name = letterNames[i];
        }
    }

    public void ActivateCombineFever()
    {
        for (int i=0;i<combileFever.Count;i++)
        {
            combileFever[i].SetActive (true);
            combileFever[i].transform.GetChild(0).GetComponent<MeshFilter>().mesh = meshes[i];
            combileFever[i].transform.GetChild(0).GetComponent<MeshRenderer>().material = feverMat[i];

        }
    }
    public void AddToFeverList(GameObject feverLetter)
    {
        // Only the first five registered letters are stored. Every later call stores nothing new
        // and instead resets the stored five to names F, E, V, E, R with meshes[0..4] and
        // feverMat[0..4].
        if (feverCount < 5)
        {
            feverLetters.Add(feverLetter);
            feverCount++;
        }
        else
        {
            feverLetters[0].gameObject.name = "F";
            feverLetters[0].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshFilter>().mesh = meshes[0];
            feverLetters[0].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = feverMat[0];
            feverLetters[1].gameObject.name = "E";
            feverLetters[1].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshFilter>().mesh = meshes[1];
            feverLetters[1].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = feverMat[1];
            feverLetters[2].gameObject.name = "V";
            feverLetters[2].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshFilter>().mesh = meshes[2];
            feverLetters[2].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = feverMat[2];
            feverLetters[3].gameObject.name = "E";
            feverLetters[3].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshFilter>().mesh = meshes[3];
            feverLetters[3].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = feverMat[3];
            feverLetters[4].gameObject.name = "R";
            feverLetters[4].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshFilter>().mesh = meshes[4];
            feverLetters[4].gameObject.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = feverMat[4];
        }
    }

    public void StartFeverDistanceCount()
    {
        // Polls every 0.2 seconds, starting at once. The string must match the method name
        // exactly.
        InvokeRepeating("CalculatFeverDistance", 0f, 0.2f);
    }

    private int count;
    void CalculatFeverDistance()
    {
        if (!target)
        {
            CancelInvoke("CalculatFeverDistance");
            return;
        }
        // Distance is measured to feverLetters[count], the next letter not yet revealed.
        float distance = Vector3.Distance(feverLetters[count].gameObject.transform.position, target.transform.position);
        // Inside 70–75 units the poll stops and reveals one letter; StartFeverDistanceCount must
        // run again for the next one.
        if (distance >= 70 && distance <= 75)
        {
            CancelInvoke("CalculatFeverDistance");
            ActivateFever();
        }
    }

    void ActivateFever()
    {
        feverLetters[count].gameObject.SetActive(true);
        // Moving count on makes the next poll target the following stored letter.
        if (count < 5)
            count++;
    }
    public void AddChangersToList(GameObject colorBox)
    {
        // Only the latest changer is kept; each new registration replaces the previous one.
        colorCahngePoint = colorBox;

    }

    public void StartChangerDistance()
    {
        // Polls once per second, starting immediately.
        InvokeRepeating("CalculateDistance", 0f, 1f);

    }

    void CalculateDistance()
    {
        if (!target)
        {
            CancelInvoke("CalculateDistance");
            return;
        }
        float distance = Vector3.Distance(colorCahngePoint.transform.position, target.transform.position);
        // Inside 50–60 units polling stops and the box is shown.
        if (distance >= 50 && distance <= 60)
        {
            CancelInvoke("CalculateDistance");
            ActivateColorChanger();
        }
    }
    public EnvironmentChanger enviChanger;
    public Material[] colorBoxMats;
    int randomColorValue;
    public GameObject[] changeColorParticles;
    void ActivateColorChanger()
    {
        // The upper bound is excluded, so the draw is 0 to 6. A draw equal to the current MatCount
        // is moved up by one (3 becomes 4), so the box differs from the current environment.
        randomColorValue=Random.Range(0, 7);
        if (randomColorValue == Preferences.Instance.MatCount)
        {
            if (Preferences.Instance.MatCount == 7)
            {
                randomColorValue = randomColorValue - 1;
            }
            else if (Preferences.Instance.MatCount < 7)
            {
                randomColorValue = randomColorValue + 1;
            }
        }
        // Stored now, so LevelManager and EnvironmentChanger later read this index.
        Preferences.Instance.MatCount = randomColorValue;
        colorCahngePoint.SetActive(true);
        colorCahngePoint.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>().material = colorBoxMats[randomColorValue];
    }

    public void ApplyColor(GameObject other)
    {
        // Uses the index chosen when the box was shown, so the environment, the box and the
        // particles all share one color. The particles are removed after one second.
        enviChanger.ChangeNow(randomColorValue);
        GameObject particles = Instantiate(changeColorParticles[randomColorValue], other.transform.position,Quaternion.identity);
        Destroy(particles, 1f);
      
    }
}
