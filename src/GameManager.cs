/*
 * Runs the menu and start-up of the gameplay scene. Start caches the chosen player's MyPlayer,
 * slides the menu in, mirrors the saved sound and vibration settings, then lets StartFive drive
 * the generator before the player is enabled. TapToPlay slides the menu out and reveals the
 * in-game bar. The settings and hand methods only animate UI, and Replay and HidPlayerPanel both
 * reload the GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public GameObject playersPanel;
    public EnviGenerator generator;
    public GameObject handLeft, handRight,baseButtons,progreesBar,logo,score,blackScreen,fever,newIcon;
    public GameObject btnSound, btnVibration,btnNormal;
    bool stop;
    /// <summary>
    /// Counts StartFive calls; nothing in this class resets it.
    /// </summary>
    int count;
    public GameObject[] player;
    MyPlayer myPlayer;

    void Start()
    {
        // Preferences.Instance.Player is used as an index into the player array, so it must be
        // within its bounds.
        myPlayer = player[Preferences.Instance.Player].GetComponent<MyPlayer>();

        // Starts the generation loop at once; StartFive cancels it itself.
        InvokeRepeating("StartFive",0,0.01f);

        // SetUpdate(true) makes these DOTween tweens ignore Time.timeScale, so they play even
        // while time is scaled to zero.
        baseButtons.transform.DOLocalMoveY(-782,0.5f).SetUpdate(true);
        logo.transform.DOLocalMoveY(481,0.4f).SetUpdate(true);

        // A Sound of 0 hides the button's first child and unpauses audio; any other value shows
        // the child and pauses all audio through AudioListener.pause.
        if (Preferences.Instance.Sound == 0)
        {
            btnSound.transform.GetChild(0).gameObject.SetActive(false);
            AudioListener.pause = false;
        }
        else
        {
            btnSound.transform.GetChild(0).gameObject.SetActive(true);
            AudioListener.pause = true;
        }

        // Vibration follows the same rule: the first child is shown only when it is 1.
        if (Preferences.Instance.Vibration == 0)
        {
            btnVibration.transform.GetChild(0).gameObject.SetActive(false);
        }
        else
        {
            btnVibration.transform.GetChild(0).gameObject.SetActive(true);
        }


        Application.targetFrameRate = 30;

        // More than one unlocked player shows the new icon and pulses it every half second until
        // TapToPlay cancels the pulse.
        if (Preferences.Instance.UnlockPlayer > 1)
        {
            newIcon.SetActive(true);
            InvokeRepeating("AnimateNew", 0, 0.5f);
        }
    }

    void AnimateNew()
    {
        // Blue for 0.25 s, then white for 0.25 s, so each pulse fills the 0.5 s repeat interval.
        newIcon.GetComponent<Image>().DOColor(Color.blue, 0.25f).OnComplete(() => {
            newIcon.GetComponent<Image>().DOColor(Color.white, 0.25f);
        });
    }

    void StartFive()
    {
        // Generate runs on calls 1 to 14; the 15th call stops the loop, hides the black screen and
        // starts the player, so the generator runs 14 times before play.
        count++;

        if(count >= 15){

            CancelInvoke("StartFive");
            blackScreen.SetActive(false);
            StartPlayer();

        }else{
             generator.Generate();
        }
    }

    public void Replay()
    {
        
        SceneManager.LoadScene("GamePlay");
    }

    void StartPlayer()
    {
        // Switches on gravity and the MyPlayer component, starting with goSlow set, speed 10 and
        // rotation speed 200; the player must have a child at index 2.
        myPlayer.GetComponent<Rigidbody>().useGravity = true;
        myPlayer.enabled = true;
        myPlayer.goSlow = true;
        myPlayer.speed = 10;
        myPlayer.rotationSpeed = 200;
        myPlayer.transform.GetChild(2).gameObject.SetActive(true);

    }

    public void TapToPlay()
    {
        baseButtons.transform.DOLocalMoveY(-1130,1f).SetUpdate(true);
        // The progress bar is activated only after the logo tween completes, and then slides to
        // 791.
        logo.transform.DOLocalMoveY(1233,0.4f).OnComplete(()=>{

            progreesBar.SetActive(true);
            progreesBar.transform.DOLocalMoveY(791,0.6f).SetUpdate(true);
        }).SetUpdate(true);
        score.transform.DOLocalMoveX(400,1).SetUpdate(true);
        fever.SetActive(true);
        // This fade has no SetUpdate(true), so unlike the other tweens here it follows
        // Time.timeScale.
        fever.GetComponent<Image>().DOFade(1 ,1);
        btnNormal.SetActive(false);

        // Stops the icon pulse started in Start; this also runs when the pulse was never started.
        CancelInvoke("AnimateNew");
        newIcon.SetActive(false);

    }

    public void ShowPlayersPanel()
    {
        playersPanel.SetActive(true);
    }


    public void HidPlayerPanel()
    {
        SceneManager.LoadScene("GamePlay");
    }

    public void SettingPortion()
    {
        btnSound.SetActive(true);
        // Sound slides up first, and vibration appears only once that tween finishes; Normal
        // undoes this in reverse order.
        btnSound.transform.DOLocalMoveY(290,0.2f).OnComplete(()=>{

            btnVibration.SetActive(true);
            btnVibration.transform.DOLocalMoveY(170,0.1f);
        });
    }

    public void Normal()
    {
         btnVibration.transform.DOLocalMoveY(0,0.2f).OnComplete(()=>{

            btnVibration.SetActive(false);
            btnSound.transform.DOLocalMoveY(0,0.1f).OnComplete(()=>{

                btnSound.SetActive(false);
            });
        });
    }

    public void SoundOnOff()
    {
        // Flips the saved Sound between 0 and 1 and applies it as Start does: 1 shows the child
        // and pauses audio.
        if(Preferences.Instance.Sound == 1 )
        { 
            btnSound.transform.GetChild(0).gameObject.SetActive(false);
            AudioListener.pause = false;
            Preferences.Instance.Sound = 0;
        }
        else 
        {
            Preferences.Instance.Sound = 1;
            btnSound.transform.GetChild(0).gameObject.SetActive(true);
            AudioListener.pause = true ;
            
        }
    }

    public void VibrationOnOff()
    {
        // Flips the saved Vibration between 0 and 1; only the button's first child changes here.
        if(Preferences.Instance.Vibration == 1 )
        {
            
            btnVibration.transform.GetChild(0).gameObject.SetActive(false);
            Preferences.Instance.Vibration = 0;
        }
        else 
        {
            Preferences.Instance.Vibration = 1;
            btnVibration.transform.GetChild(0).gameObject.SetActive(true);
        }
    }

    public void AnimateRight()
    {
        // Each hand rests at one angle and swings to the opposite one: the left is snapped to -28
        // at once, then the right swings from its rest of 28 to -28 over 0.5 s, snaps back and
        // hides.
        handLeft.transform.DORotate(new Vector3(0,0,-28),0);
        handRight.SetActive(true);
        handLeft.SetActive(false);
        handRight.transform.DORotate(new Vector3(0,0,-28),0.5f).OnComplete(()=>{
            handRight.transform.DORotate(new Vector3(0,0,28),0);
             handRight.SetActive(false);
        });
    }

    public void AnimateLeft()
    {
        // Mirror of AnimateRight: the right hand is reset to 28 and hidden, then the left swings
        // to 28, snaps back to -28 and hides.
        handRight.transform.DORotate(new Vector3(0,0,28),0);
        handRight.SetActive(false);
        handLeft.SetActive(true);
        handLeft.transform.DORotate(new Vector3(0,0,28),0.5f).OnComplete(()=>{
            handLeft.transform.DORotate(new Vector3(0,0,-28),0);
             handLeft.SetActive(false);
        });
    }
}
