/*
 * Shows level numbers. LevelComplete advances stored Preferences values: level, cover distance,
 * speed, edge gap, prefab complexity, material index and building type. Each value grows slowly or
 * wraps at a limit. JumpToNextLevel reloads the GamePlay scene, where other components read the
 * updated values in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public ScoreManager scorManager;
    public Text txtLevelStart;
    public Text txtLevelDestination;
    public Text txtLevelPassed;
    public Text txtHigiestScore;
    public Text txtCurrentDistance;
    public GameObject[] player;
    public GameObject cameraMovement;
    public BoostManager boostManager;
    public GameObject levelComplete;
    public GameObject fever;

    [Header("Speed complextiy calculations")]
    float playerSpeed;
    float envInstantiatedSpeed;
    float edgeAddValue;
    float addedValue;
    GameObject myPlayer;

    [Header("Edge Complexity")]
    public float totalEdgeLength = 3;


    [Header("Distance complexity")]
   
    [SerializeField]
    int levelDistance = 132;


    // Start is called before the first frame update
    void Start()
    {
        txtLevelStart.text = Preferences.Instance.Level.ToString();
        txtLevelDestination.text = (Preferences.Instance.Level + 1).ToString();
        // The serialized default is overwritten by the stored cover distance.
        levelDistance = Preferences.Instance.CoverDistance;
        myPlayer = player[Preferences.Instance.Player];

    }

    void EdgeComplexity()
    {
        if (Preferences.Instance.EdgeValue < 6)
        {
            // Adds 0.09 per level with totalEdgeLength 3: 3 * 10% = 0.3, then 30% of that; growth
            // stops once EdgeValue reaches 6.
            edgeAddValue = (totalEdgeLength * 10) / 100;
            float edgeComplexityValue = ((edgeAddValue) * 30) / 100;
            Preferences.Instance.EdgeValue += edgeComplexityValue;
        }
    }

    void ChangeMaterial()
    {
        Preferences.Instance.MatCount++;
        // Wraps to 0 at the texture count; with four textures the index runs 3, then 0.
        if (Preferences.Instance.MatCount == FindObjectOfType<EnvironmentChanger>().textureMat.Length)
        {
            Preferences.Instance.MatCount = 0;
        }
    }

    void SpeedComplexity()
    {
        playerSpeed = player[Preferences.Instance.Player].GetComponent<MyPlayer>().speed;
        // CurrentSpeed moves 2% of the way toward the player's speed, but only when that speed is
        // at least CurrentSpeed and at most 40. For example, speed 30 with current 20 adds 0.2.
        if (playerSpeed >= Preferences.Instance.CurrentSpeed && playerSpeed <= 40)
        {
            addedValue = playerSpeed - Preferences.Instance.CurrentSpeed;
            float speedComplexityValue = (addedValue * 2) / 100;
            Preferences.Instance.CurrentSpeed += speedComplexityValue;
        }

    }
    void CalculateDistanceComplexity()
    {

        // Integer arithmetic truncates the 2% growth: 132 gives 264/100 = 2, so the distance
        // becomes 134. Values below 50 never grow.
        levelDistance = ((Preferences.Instance.CoverDistance * 2) / 100);
        Preferences.Instance.CoverDistance += levelDistance;
    }


    void EnvironmentComplexity()
    {
        // Capped at 31, so EnviGenerator uses at most 32 prefabs.
        if (Preferences.Instance.ComplexityCount < 31)
            Preferences.Instance.ComplexityCount++;
    }

    public void LevelComplete(int addDistance)
    {
        fever.SetActive(false);
        // The passed level is shown before Level is incremented.
        txtLevelPassed.text = Preferences.Instance.Level.ToString();

        Preferences.Instance.Level++;
        CalculateDistanceComplexity();
        SpeedComplexity();
        EdgeComplexity();
        EnvironmentComplexity();
        ChangeMaterial();
        // Clears any fever letters and flips FeverType for the next level.
        boostManager.FinishBoost();
        Preferences.Instance.CurrentDistance = addDistance;
        cameraMovement.transform.GetChild(1).gameObject.SetActive(true);
        Preferences.Instance.BuildingType++;
        levelComplete.SetActive(true);
        // Wraps from 10 back to 0, cycling through EnviGenerator's three prefab sets.
        if (Preferences.Instance.BuildingType == 10)
        {
            Preferences.Instance.BuildingType = 0;
        }
        txtHigiestScore.text = "BEST " + Preferences.Instance.HighDistance;
        txtCurrentDistance.text = Preferences.Instance.CurrentDistance.ToString();
        // Requests ad sequence 0, then ends the level on the analytics component.
        ZalrefenSdk.Instance.ShowSequence(0);
        print("Calling ads");
        FindObjectOfType<MyGameAnalytis>().EndLevel();
    }
	
	 public void JumpToNextLevel()
    {
        // Reloading the scene restarts every component, so each Start reads the values updated in
        // LevelComplete.
        SceneManager.LoadScene("GamePlay");
    }
}
