/*
 * Hides a collected coin, adds to the score through ScoreManager, and turns the coin back on two
 * seconds later so it can be collected again.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public GameObject instantiateCoin;
    ScoreManager scoreManager;
    // Start is called before the first frame update
    void Start()
    {
        scoreManager = FindObjectOfType<ScoreManager>();
    }

   public  void CollectCoin()
    {
        
            gameObject.SetActive(false);

        scoreManager.CalculateScore();
        Invoke("Deactivate", 2);
       
    }
    void Deactivate()
    {
        gameObject.SetActive(true);
    }
}
