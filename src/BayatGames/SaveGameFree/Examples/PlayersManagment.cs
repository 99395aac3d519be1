/*
 * Runs the character-select screen: 0.2 seconds after start it shows the saved character and its
 * marker, spends score on the next locked character when affordable, and lets UI buttons change
 * the choice or reload the GamePlay scene. All progress lives in the Preferences singleton, whose
 * setters save at once.
 */
using UnityEngine;
using BayatGames.SaveGameFree;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


namespace BayatGames.SaveGameFree.Examples
{
	public class PlayersManagment : MonoBehaviour
	{
		public GameObject[] players,screenPlayers;
		public Text txtScore;
		int unlockAmount;
		


		// Use this for initialization
		void Start(){
			Invoke("WaitToActivePlayer",0.2f);
		}

		void WaitToActivePlayer(){
			for (int i = 0; i < screenPlayers.Length; i++){
				if (i == Preferences.Instance.Player){
					screenPlayers[i].transform.GetChild(2).gameObject.SetActive(true);
					players [i].SetActive (true);
				}
				else{
					screenPlayers[i].transform.GetChild(2).gameObject.SetActive(false);
					players [i].SetActive (false);
				}

			}

			// The cost grows with characters owned: with UnlockPlayer 1 and Score 450, the cost is
			// 300, Score drops to 150 and key Player2 is saved. At most one unlock happens per
			// call.
			unlockAmount = Preferences.Instance.UnlockPlayer * 300;
			if (Preferences.Instance.Score >= unlockAmount && Preferences.Instance.Score >= 300)
			{
				Preferences.Instance.Score -= unlockAmount;
				txtScore.text = Preferences.Instance.Score.ToString();
				UnlockPlayer("Player" + (Preferences.Instance.UnlockPlayer+1));
			}
		}


		public void UnlockPlayer(string name){
			SaveGame.Save<int>(name, 1);
			Preferences.Instance.UnlockPlayer ++;
		}

		public void SelectPlayer(int playerNumber){
			// An index outside the array hides every marker and leaves Player unchanged.
			for (int i = 0; i < screenPlayers.Length; i++){
				if (i == playerNumber)
				{
					screenPlayers[i].transform.GetChild(2).gameObject.SetActive(true);
					Preferences.Instance.Player = playerNumber;
				}
				else
				{
					screenPlayers[i].transform.GetChild(2).gameObject.SetActive(false);
				}

			}
		}

		public void Replay(){
			SceneManager.LoadScene("GamePlay");
		}

	}
}
