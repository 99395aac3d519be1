/*
 * Builds and recycles the endless track. Start picks a prefab set and a side building from
 * BuildingType and keeps the first ComplexityCount+1 prefabs. Generate places a new piece ahead of
 * the last one, and Repositioning moves existing pieces to the front in order; both chain
 * positions through pPosition and zAxis, so each z depends on the piece placed before it.
 * CalculateXAxis picks lanes from 0, 5 and -5, and side and optional buildings sit in the lane
 * opposite the track. BoostManager receives each new piece's changer, fever and combined-fever
 * children.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnviGenerator : MonoBehaviour
{
    [SerializeField]
    public GameObject[] type1;
    [SerializeField]
    public GameObject[] type2;


    [SerializeField]
    public GameObject[] type3;

    public GameObject[] enviParts;
    public GameObject sidePart;

    public List<GameObject> workingParts;
    public List<GameObject> tempList;
    /// <summary>
    /// While first is set, the piece is forced into lane 0 and uses prefab 0.
    /// </summary>
    private bool first = true;

    /// <summary>
    /// Holds the previous piece's partNumber; pPosition holds that piece's position.
    /// </summary>
    int zAxis=0;
    int xAxis;
    int[] xAxisValues = new int[] { 0, 5, -5 };
    int[] leftRightValues = new int[] { 5, -5 };
    int pXAxis;

    float pZAxis;
    float newValue;
    GameObject newPart;
    GameObject instantiatePart;
    Vector3 generatePosition;

   
    int randomNumberPart;
    int randomNumberX;
    int randomLeftRight;
    int count;
    Vector3 pPosition;
    int sideCount=0;
    public GameObject[] sideBuildings;
    bool sideObject;
    GameObject sideBuilding;
    int optionalCount = 0;
    GameObject optionalBuilding;
    public EnvironmentChanger envChanger;
    public MyPlayer[] players;
    private MyPlayer player;
    public BoostManager boostManager;
    // Start is called before the first frame update
    void Start()
    {
        // BuildingType 0–3 uses type1, 4–6 uses type2, and 7 and above uses type3. LevelManager
        // wraps BuildingType at 10.
        if (Preferences.Instance.BuildingType <= 3)
        {
            enviParts = type1;
            sidePart = sideBuildings[0];
        }
        else if (Preferences.Instance.BuildingType >= 4 && Preferences.Instance.BuildingType <= 6)
        {
            enviParts = type2;
            sidePart = sideBuildings[1];
        }
        else if (Preferences.Instance.BuildingType >= 7)
        {
            enviParts = type3;
            sidePart = sideBuildings[2];
        }
        // The bound is inclusive, so ComplexityCount 2 adds the first three prefabs. enviParts
        // must hold at least that many entries.
        for(int i=0;i<=Preferences.Instance.ComplexityCount;i++)
        {
            tempList.Add(enviParts[i]);
        }
        player = players[Preferences.Instance.Player];
    }

    public void Generate()
    {
        // This index is drawn over tempList and is also used in CalculateXAxis to pick from
        // enviParts, so only the first ComplexityCount+1 prefabs appear.
        randomNumberPart = Random.Range(0, tempList.Count);
        CalculateXAxis();
        if (first)
        {
            // Z advances by the previous piece's partNumber plus this one's plus the gap EdgeValue,
            // e.g. 0 + 10 + 12 + 1.5 puts it at 23.5 when the last piece was at 10 with partNumber
            // 12.
            newValue = zAxis + pPosition.z + tempList[0].GetComponent<EnvironmentPart>().partNumber;
        }
        else
        {
            newValue = zAxis + pPosition.z + tempList[randomNumberPart].GetComponent<EnvironmentPart>().partNumber;
        }
        generatePosition = new Vector3(xAxis, 0, (newValue + Preferences.Instance.EdgeValue));
        newPart = Instantiate(instantiatePart, generatePosition, Quaternion.identity);
        workingParts.Add(newPart);
        CommonObjects(newPart);
        // The player receives each piece's lane in the order the pieces are placed.
        player.AddLeftRightValueToList((int)newPart.transform.position.x);
        newPart.transform.parent = gameObject.transform;
        pPosition = newPart.transform.position;
        // Keeps this piece's partNumber for spacing the next piece.
        if (first)
            zAxis = tempList[0].GetComponent<EnvironmentPart>().partNumber;
        else
            zAxis = tempList[randomNumberPart].GetComponent<EnvironmentPart>().partNumber;
        pXAxis = xAxis;
        first = false;
        // SideBuildings sets optionalCount to 1. It runs after this check, so the optional copy
        // comes on a later call.
        if (optionalCount == 1)
        {
            OptionalBuildings(newPart);
        }
        // The side building is made once sideCount passes 4, and only once, because sideObject is
        // never cleared.
        if (!sideObject&&sideCount > 4)
        {
            SideBuildings();
        }
        // Counts up to 13 and then wraps to 3, so it stays above 4 after the first pass.
        if (sideCount < 13)
            sideCount++;
        else
            sideCount = 3;
        
    }

    void CommonObjects(GameObject other)
    {
        // Each piece needs children at indexes 1, 2 and 3; their tags or names mark the boost
        // objects.
        if (other.transform.GetChild(1).gameObject.tag == "Changer")
        {
            boostManager.AddChangersToList(other.transform.GetChild(1).gameObject);
        }
        if (other.transform.GetChild(2).gameObject.tag == "Fever")
        {
            boostManager.AddToFeverList(other.transform.GetChild(2).gameObject);
        }
        if (other.transform.GetChild(3).gameObject.name == "AllFever")
        {
            boostManager.GetCombineFever(other.transform.GetChild(3).gameObject);
            // Renaming child 0 is what lets CollisionDetector recognise the piece as AllFever.
            other.transform.GetChild(0).gameObject.name = "AllFever";
        }
    }

    public void Repositioning()
    {
        // Recycles workingParts in order. After the last one, a single call only resets count to 0
        // and moves nothing.
        if (count < workingParts.Count)
        {
            CalculateXAxis();

            // Spacing uses the recycled piece's own partNumber.
            newValue = zAxis + pPosition.z + workingParts[count].GetComponent<EnvironmentPart>().partNumber;
            generatePosition = new Vector3(xAxis, 0, (newValue + Preferences.Instance.EdgeValue));
            workingParts[count].transform.position = generatePosition;
            player.AddLeftRightValueToList((int)workingParts[count].gameObject.transform.position.x);
            pPosition = workingParts[count].transform.position;
            zAxis = workingParts[count].GetComponent<EnvironmentPart>().partNumber;
            pXAxis = xAxis;
            count++;

        }
        else
            count = 0;
    }

    void CalculateXAxis()
    {
        // Both random values are drawn on every call, even the first.
        randomNumberX = Random.Range(0, 3);
        randomLeftRight = Random.Range(0, 2);
        if (first)
        {
            xAxis = 0;
            instantiatePart = enviParts[0];
        }
        else
        {
            xAxis = xAxisValues[randomNumberX];
            // The lane never repeats and never jumps straight between 5 and -5, so it alternates
            // between center and a side. From 0, a drawn 0 becomes ±5; from 5, every draw ends at
            // 0.
            if (pXAxis == xAxis)
            {
                if (xAxis == 0)
                {
                    xAxis = leftRightValues[randomLeftRight];
                }
                else if (xAxis == 5)
                {
                    xAxis = 0;
                }
                else if (xAxis == -5)
                {
                    xAxis = 0;
                }
            }
            else if (pXAxis == 5 && xAxis == -5 || pXAxis == -5 && xAxis == 5)
            {
                xAxis = 0;
            }
            instantiatePart = enviParts[randomNumberPart];

        }

    }
    void SideBuildings()
    {
        // Returns without building, and sideObject stays false, so the next Generate tries again.
        if (xAxis == 0)
            return;
        else if (xAxis == 5)
        {
            sideObject = true;
            // The side building goes in the lane opposite the current piece, at the same z.
            GameObject newInstance = Instantiate(sidePart, new Vector3(-5, 0, (newValue + Preferences.Instance.EdgeValue)), Quaternion.identity);
            newInstance.transform.parent = gameObject.transform;
            sideBuilding = newInstance;
            optionalCount = 1;
        }
        else if (xAxis == -5)
        {
            sideObject = true;
            GameObject newInstance = Instantiate(sidePart, new Vector3(5, 0, (newValue + Preferences.Instance.EdgeValue)), Quaternion.identity);
            newInstance.transform.parent = gameObject.transform;
            sideBuilding = newInstance;
            optionalCount = 1;
        }
    }

    public void RepositionSideBuilding()
    {
        int tempAxis = xAxis;
        // Five units beyond the z of the most recently placed piece.
        float tempZaxis = (newValue + Preferences.Instance.EdgeValue) + 5;
        if (tempAxis == 0)
        {
            // In lane 0 this adds the partNumber of the piece at count and moves the building only
            // when the sum is exactly 5 or -5.
            tempAxis+= workingParts[count].GetComponent<EnvironmentPart>().partNumber;
            if(tempAxis == 5)
            {
                sideBuilding.transform.position = new Vector3(-5,0,tempZaxis);
            }
            else if (tempAxis == -5)
            {
                sideBuilding.transform.position = new Vector3(5, 0, tempZaxis);
            }
        }
        else if (tempAxis == 5)
        {
            sideBuilding.transform.position = new Vector3(-5, 0, tempZaxis);
        }
        else if (tempAxis == -5)
        {
            sideBuilding.transform.position = new Vector3(5, 0, tempZaxis);
        }
    }

    void OptionalBuildings(GameObject building)
    {
        // optionalCount stays 1 here, so the next call retries. Because lanes alternate, a side
        // building at lane 5 is followed by a skipped lane-0 piece, and the next side-lane piece
        // gets the copy.
        if (xAxis == 0)
            return;
        else if (xAxis == -5)
        {
            // Copies the whole piece into the opposite lane and tags its first child Optional, so
            // CollisionDetector recycles it through RepositionOptional.
            GameObject newInstance = Instantiate(building, new Vector3(5, 0, (newValue + Preferences.Instance.EdgeValue)), Quaternion.identity);
            newInstance.transform.parent = gameObject.transform;
            optionalBuilding = newInstance;
            newInstance.transform.GetChild(0).tag = "Optional";
            optionalCount = 0;
        }
        else if (xAxis == 5)
        {
            GameObject newInstance = Instantiate(building, new Vector3(-5, 0, (newValue + Preferences.Instance.EdgeValue)), Quaternion.identity);
            newInstance.transform.parent = gameObject.transform;
            optionalBuilding = newInstance;
            newInstance.transform.GetChild(0).tag = "Optional";
            optionalCount = 0;
        }
    }

    public void RepositionOptional()
    {
        // Uses the same lane rule as RepositionSideBuilding, but at newValue plus EdgeValue with
        // no 5-unit offset.
        int tempAxis = xAxis;

        if (tempAxis == 0)
        {
            tempAxis += workingParts[count].GetComponent<EnvironmentPart>().partNumber;
            if (tempAxis == 5)
            {
                optionalBuilding.transform.position = new Vector3(-5, 0, (newValue + Preferences.Instance.EdgeValue));
            }
            else if (tempAxis == -5)
            {
                optionalBuilding.transform.position = new Vector3(5, 0, (newValue + Preferences.Instance.EdgeValue));
            }
        }
        else if (tempAxis == 5)
        {
            optionalBuilding.transform.position = new Vector3(-5, 0, (newValue + Preferences.Instance.EdgeValue));
        }
        else if (tempAxis == -5)
        {
            optionalBuilding.transform.position = new Vector3(5, 0, (newValue + Preferences.Instance.EdgeValue));
        }
    }
}
