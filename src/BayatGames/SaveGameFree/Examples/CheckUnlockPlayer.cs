using UnityEngine;
using UnityEngine.UI;
using BayatGames.SaveGameFree;
namespace BayatGames.SaveGameFree.Examples
{
    public class CheckUnlockPlayer : MonoBehaviour
    {
        private string playerName;
        public int lockValue;
        // Start is called before the first frame update
        void Start()
        {
            // The object's name is the save key, so renaming a button changes which unlock value
            // it reads.
            playerName = gameObject.name;
            if (playerName == "Player1")
            {
                // The first player is always saved as unlocked.
                SaveGame.Save<int>(playerName, 1);
            }
            lockValue = SaveGame.Load(playerName, lockValue);
            
            // Only an unlocked character's button is shown unlocked; the others stay locked.
            if (lockValue == 1)
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).gameObject.SetActive(true);
                gameObject.GetComponent<Button>().enabled = true;
            }
            
          

        }

    }

}
