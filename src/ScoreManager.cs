/*
 * Shows the score and runs the game-over screen. The player's lane-change completion reports
 * whether it was perfect, and consecutive perfects build a growing bonus. At death,
 * CompareHighestDistance records the distance, shows the best or a new record, and offers a
 * rewarded-ad continue. One second later, ActiveScreen opens the panel and decides whether the
 * continue button stays.
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class ScoreManager : MonoBehaviour
{
	public Text txtScore, txtNewRecord, txtCurrentDistance;
	public GameObject gameOver;
	public MyPlayer[] myPlayers;
	public MyPlayer myPlayer;
	public GameObject addIcon;
	public Transform iconPosition;
	/// <summary>
	/// count is the streak multiplier. It starts at 1, so the first perfect adds 2 and the next
	/// adds 3, making 5 in total.
	/// </summary>
	int count = 1;
	public GameObject fever;
	public Image fillImage;
	public GameObject btnWatchVideo;
	bool watched;
	public GameObject retryImage;


	// Use this for initialization
	void Start()
	{
		txtScore.text = Preferences.Instance.Score.ToString();

		// The revive target is picked by the saved character index.
		myPlayer = myPlayers[Preferences.Instance.Player];
	}


	public void AnimatePerfectIcon(bool perfect)
	{
		if (perfect)
		{
			count++;
			Preferences.Instance.Score += count;
			txtScore.text = Preferences.Instance.Score.ToString();
			addIcon.gameObject.SetActive(true);
			addIcon.gameObject.GetComponent<Text>().text = "X" + count;
			// The zero-length tween snaps the icon to full size, then it shrinks to half over 0.2
			// seconds and hides.
			addIcon.gameObject.transform.DOScale(1f, 0f).OnComplete(() =>
		   {
			   addIcon.gameObject.transform.DOScale(0.5f, 0.2f).OnComplete(() =>
			 {
				 addIcon.gameObject.SetActive(false);
			 });
		   });
		}
		else
		{
			count = 1;
		}
	}

	public void CalculateScore()
	{
		Preferences.Instance.Score++;
		txtScore.text = Preferences.Instance.Score.ToString();
	}

	public void CompareHighestDistance(int coverDistance)
	{
		Invoke("ActiveScreen",1f);
		fever.SetActive(false);
		txtCurrentDistance.text = coverDistance.ToString();

		if (coverDistance > Preferences.Instance.HighDistance)
		{
			txtNewRecord.text = "NEW RECORD";
			txtNewRecord.gameObject.SetActive(true);
			Preferences.Instance.HighDistance = coverDistance;
		}
		else
		{
			txtNewRecord.text = "BEST : " + Preferences.Instance.HighDistance;
			txtNewRecord.gameObject.SetActive(true);
		}
		if(ZalrefenSdk.Instance.isRewAvailable()){
			retryImage.SetActive(false);
			ZalrefenSdk.Instance.FindRewardedButtons();
			btnWatchVideo.SetActive(true);
			// The fill drains over 5 seconds as the continue window, after which Retry replaces
			// the button.
			fillImage.DOFillAmount(0f,5f).OnComplete(() => {
				btnWatchVideo.SetActive(false);
				retryImage.SetActive(true);
			});
		}else{
			btnWatchVideo.SetActive(true);
			FindObjectOfType<MyGameAnalytis>().failLevel ();
		}
	}

	public void WatchAd(RewardButton thisButton)
	{
		print ("Watch ad now:");
		if (ZalrefenSdk.Instance.isRewAvailable())
		{
			ZalrefenSdk.Instance.showRewPriority(thisButton);
		}
		else
		{
			btnWatchVideo.SetActive(false);
			retryImage.SetActive(true);
		}
	}
	public void StartGameAgaoin()
	{
		myPlayer.WatchToContinue();
		gameOver.SetActive(false);
	}

	void ActiveScreen(){
		gameOver.SetActive(true);
			ZalrefenSdk.Instance.FindRewardedButtons();
				FindObjectOfType<MyGameAnalytis>().failLevel ();

			// watched limits the continue offer to once per scene load. This runs after
			// CompareHighestDistance and can hide the button it showed.
			if(ZalrefenSdk.Instance.isRewAvailable() && !watched){
				watched = true;
				btnWatchVideo.SetActive(true);
			}else{
				btnWatchVideo.SetActive(false);
			}
	}

}
