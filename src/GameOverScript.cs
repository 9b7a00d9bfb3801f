/*
 * Drives the game-over screen from values the level scene left in PlayerPrefs. Start reads the
 * "GameOver" string to pick a panel: time up, crash, or level or mission complete. It advances
 * "UnlockedLevel" when the finished level is the newest unlocked one, adds "Earning" into
 * "TotalEarning" and fills the texts. The button handlers then load a level scene or the main
 * menu. Levels 1–6 use scene "Level1", and 7 and up use "Level2".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using AudienceNetwork;
using UnityEngine.Purchasing;

public class GameOverScript : MonoBehaviour {
    public GameObject crash;
	public GameObject timeUp;
    public GameObject levelComplete;
    public GameObject missionComplete;
    public GameObject levelSkipped;
    public AudioClip buttonclicksound;
    public GameObject nextButton;
    public GameObject loading;
    public Text earningTxt;
    public Text totalEarningTxt;
    public Text timeTxt;
    public Text levelTxt;
    public GameObject camera;
    public int totalEarning;
    public AudioClip starBlink;

    void Awake()
    {
       
    }
    // Use this for initialization
    void Start ()
    {

        if (PlayerPrefs.GetString("GameOver") == "TimeUp")
        {
            Ads.instance.ShowUnityAd();
            nextButton.SetActive(false);
            timeUp.SetActive(true);
        }
        if (PlayerPrefs.GetString("GameOver") == "Crash")
        {
            nextButton.SetActive(false);
            crash.SetActive(true);

        }
        if (PlayerPrefs.GetString("GameOver") == "LevelComplete")
        {
           
            Ads.instance.ShowAdmobInterstitialAd();
            // Unlocks only when the newest unlocked level was played. Replaying an older one
            // changes nothing: with UnlockedLevel 3 and Level 2, the count stays 3.
            if (PlayerPrefs.GetInt("UnlockedLevel") == PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("UnlockedLevel", (PlayerPrefs.GetInt("UnlockedLevel") + 1));
            }
            // Levels 6 and 12 end a mission, so they show the mission panel and hide Next. For
            // example, Level 5 shows Next and Level 6 does not.
            if (PlayerPrefs.GetInt("Level") < 12 && PlayerPrefs.GetInt("Level") != 6)
            {
                nextButton.SetActive(true);
                levelComplete.SetActive(true);
            }
            if (PlayerPrefs.GetInt("Level") == 12 || PlayerPrefs.GetInt("Level") == 6)
            {
                nextButton.SetActive(false);
                missionComplete.SetActive(true);

            }
        }
        // Runs for every outcome and adds whatever "Earning" holds. gamemanager writes 0 there on
        // time up.
        totalEarning = PlayerPrefs.GetInt("TotalEarning") + PlayerPrefs.GetInt("Earning");
        PlayerPrefs.SetInt("TotalEarning", totalEarning);
        levelTxt.text = "" + PlayerPrefs.GetInt("Level");
        timeTxt.text = " " + PlayerPrefs.GetInt("Time") + " Sec";
        earningTxt.text = " " + PlayerPrefs.GetInt("Earning");
    }

    // Update is called once per frame
    void Update () {
	}
    IEnumerator waitforNextLevel()
    {
        yield return new WaitForSeconds(0f);
        StopCoroutine("waitforNextLevel");
    }
    IEnumerator waitforrestartLevel()
    {
        yield return new WaitForSeconds(0.0001f);
        StopCoroutine("waitforrestartLevel");
    }
    public void nextbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        // Restores normal time in case the game was frozen with timeScale 0 before this scene.
        Time.timeScale = 1;
        loading.SetActive(true);
        // Increments first, so the scene check sees the next level. From 6, Level becomes 7 and
        // "Level2" loads.
        PlayerPrefs.SetInt("Level", (PlayerPrefs.GetInt("Level") + 1));
        if (PlayerPrefs.GetInt("Level") <= 6)
        {
            SceneManager.LoadScene("Level1");
        }
        if (PlayerPrefs.GetInt("Level") >= 7)
        {
            SceneManager.LoadScene("Level2");
        }

    }
    public void restart()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        Time.timeScale = 1;
        loading.SetActive(true);
        if (PlayerPrefs.GetInt("Level") <= 6)
        {

            SceneManager.LoadScene("Level1");
        }
        if (PlayerPrefs.GetInt("Level") >= 7)
        {
            SceneManager.LoadScene("Level2");
        }
    }
    public void mainmenu()
    {
        Ads.instance.ShowAdmobInterstitialAd();
            GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        loading.SetActive(true);
        Application.LoadLevel("Main Menu");
    }
    
    
}
