/*
 * Runs a level. Awake places the player and the end marker from per-level arrays and sets the time
 * limit, Start turns on enemies for levels 4–6, and Update counts time down and checks for an end.
 * Progress is the fill of docementcollectimage, which trigger raises while the player stays in a
 * "docoment" zone. A full image writes earning, remaining time and "LevelComplete" to PlayerPrefs,
 * and reaching zero writes "TimeUp". Either outcome loads "Game Over", which reads these keys.
 * Pausing freezes time with timeScale 0, and each way out of the pause dialog sets it back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class gamemanager : MonoBehaviour

{
    public GameObject Docimageparent;
    public Image docementcollectimage;
    public GameObject pausedialouge;
    public GameObject help;
    public Transform ENDPOS;
    public Transform player;
    public Transform[] doc;
    public float mytime;
    public Text mytimetext;
    public int earning;
    public bool endPosition;
    public GameObject[] level;
    public AudioClip buttonclicksound;
    public Transform[] playerpos;
    public GameObject[] enemies;
    private void Awake()
    {
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {

        }
        if (PlayerPrefs.GetInt("Vehicle") == 1)
        {
        }
        if (PlayerPrefs.GetInt("Vehicle") == 3)
        {
        }
        // Arrays are indexed by Level minus 1, so doc and playerpos need one entry per level.
        // Level 3 uses element 2.
        ENDPOS.position = doc[PlayerPrefs.GetInt("Level") - 1].position;
        ENDPOS.rotation = doc[PlayerPrefs.GetInt("Level") - 1].rotation;
        player.position = playerpos[PlayerPrefs.GetInt("Level") - 1].position;
        player.rotation = playerpos[PlayerPrefs.GetInt("Level") - 1].rotation;
        setLevelValues();
    }
    private void Start()
    {
        // Level 4 turns on enemies 3–5 on top of what the scene already has active. Levels 5 and 6
        // also force enemy 0 on and enemies 1–2 off. enemies needs at least six entries.
        int level = PlayerPrefs.GetInt("Level");
        if (level == 4)
        {
            enemies[3].SetActive(true);
            enemies[4].SetActive(true);
            enemies[5].SetActive(true);
        }
        if(level>4 && level <= 6)
        {
            enemies[0].SetActive(true);
            enemies[1].SetActive(false);
            enemies[2].SetActive(false);
            enemies[3].SetActive(true);
            enemies[4].SetActive(true);
            enemies[5].SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is 0 while timeScale is 0, so the countdown stops during a pause.
        mytime -= Time.deltaTime;
        // The cast truncates, so 12.7 shows as 12.
        mytimetext.text = " " + (int)mytime + " Sec";
        gameCalculation();
    }
    public void gameCalculation()
    {
        // Checked before time, so a finished collection wins in the frame the clock runs out. The
        // exact compare to 1 works because fillAmount is clamped to 0–1.
        if (docementcollectimage.fillAmount == 1)
        {
            // Fixed reward of 750 for each completed level.
            earning = 750;
            PlayerPrefs.SetInt("Earning", earning);
            // Remaining seconds, truncated, for GameOverScript to display.
            PlayerPrefs.SetInt("Time", (int)mytime);
            PlayerPrefs.SetString("GameOver", "LevelComplete");
            SceneManager.LoadScene("Game Over");
        }
        else if (mytime <= 0)
        {
            PlayerPrefs.SetInt("Earning", 0);
            PlayerPrefs.SetInt("Time", 0);
            PlayerPrefs.SetString("GameOver", "TimeUp");
            SceneManager.LoadScene("Game Over");
        }
    }
    public void pausefunction()
    {
        Ads.instance.ShowUnityAd();
        // Requests an ad, then freezes gameplay. resumefunction, restartfunction and mainmenu
        // restore timeScale 1.
        Time.timeScale = 0;
        pausedialouge.SetActive(true);
    }
    public void resumefunction()
    {
        Time.timeScale = 1;
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        pausedialouge.SetActive(false);
    }
    public void restartfunction()
    {
        Time.timeScale = 1;
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        pausedialouge.SetActive(false);
        // Levels 1–6 reload "Level1" and 7 and up reload "Level2", the same split as the other
        // scripts.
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
        Time.timeScale = 1;
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        pausedialouge.SetActive(false);
        SceneManager.LoadScene("Main Menu");
    }
    public void helpok()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        help.SetActive(false);
    }
    void setLevelValues()
    {
        // Time limits in seconds: 200 up to level 8, 400 for 9–12, 900 for 13–15, then 140, 150
        // and 110. Levels outside 0–21 keep the Inspector value of mytime.
        switch (PlayerPrefs.GetInt("Level"))
        {
            case 0:
                mytime = 200;
                break;
            case 1:
                mytime = 200;
                break;
            case 2:
                mytime = 200;
                break;
            case 3:
                mytime = 200;
                break;
            case 4:
                mytime = 200;
                break;
            case 5:
                mytime = 200;
                break;
            case 6:
                mytime = 200;
                break;
            case 7:
                mytime = 200;
                break;
            case 8:
                mytime = 200;
                break;
            case 9:
                mytime = 400;
                break;
            case 10:
                mytime = 400;
                break;
            case 11:
                mytime = 400;
                break;
            case 12:
                mytime = 400;
                break;
            case 13:
                mytime = 900;
                break;
            case 14:
                mytime = 900;
                break;
            case 15:
                mytime = 900;
                break;
            case 16:
                mytime = 140;
                break;
            case 17:
                mytime = 140;
                break;
            case 18:
                mytime = 140;
                break;
            case 19:
                mytime = 140;
                break;
            case 20:
                mytime = 150;
                break;
            case 21:
                mytime = 110;
                break;

        }
    }

}
