/*
 * Runs the level-selection screen. On enable it makes sure "UnlockedLevel" is at least 1, enables
 * that many entries of levelButton and resets "Level" to 1. A level button passes its number as a
 * string to LoadLevel. LoadLevel stores it in "Level" and, if it is within the unlocked count,
 * loads "Level1" for levels 1–6 or "Level2" for 7 and up. The mission methods switch which level
 * group is visible, and the static instance lets UnityAddUnlockLevel reach the unlocking from a
 * static context.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
    public GameObject missionselectionimage;
    public GameObject levelselectionimage;
    public GameObject mission1levels;
    public GameObject mission2levels;
    public GameObject mission3levels;
    public GameObject loading;
 
    public List<Button> levelButton = new List<Button>();
    public int levelNum = 1;
    public int unlockLevelNum;
    /// <summary>
    /// Set in Awake, so the most recently awakened LevelSelection is the one UnityAddUnlockLevel
    /// acts on.
    /// </summary>
    static LevelSelection instance;
    public AudioClip buttonclicksound;
    private int ii;

    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        // GetInt returns 0 for a missing key, so a first run starts with level 1 unlocked.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else{
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        levelNum = 1;
        unlockLevels(unlockLevelNum);
        setLevelDefault();
    }
    public void nextButtonFunction()
    {
        // levelNum must be within the unlocked count. With 3 unlocked, levels 1–3 load and level 4
        // only logs.
        if (unlockLevelNum >= levelNum)
        {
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
        else
        {
            Debug.Log("play previous");
        }
    }
    void unlockLevels(int num)
    {
        // Enables buttons 0 to num-1, so levelButton needs at least num entries. Buttons are never
        // disabled here.
        for (int i = 0; i < num; i++)
        {
            levelButton[i].interactable = true;

        }
    }
    void setLevelDefault()
    {
        // Resets the chosen level to 1. LoadLevel calls this first and then overwrites the value.
        PlayerPrefs.SetInt("Level", 1);
        for (int j = 0; j < levelButton.Count; j++)
        {
            int levelNumber = j + 1;

        }
    }
    public void LoadLevel(string levelName)
    {
        setLevelDefault();
        Debug.Log("Level name"+levelName);
        // The string must hold an integer, or int.Parse throws.
        levelNum = int.Parse(levelName);
        Debug.Log("Level Number " + levelNum + " is Clicked ");
        PlayerPrefs.SetInt("Level", levelNum);
        nextButtonFunction();
    }
    public void BackButton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        SceneManager.LoadScene("Main Menu");
    }
    public void unlocklevelbutton()
    {
        // Stores a flag under "UnlockeLevelAdd" before the ad is shown.
        PlayerPrefs.SetInt("UnlockeLevelAdd", 1);
        Ads.instance.ShowUnityAd();
    }
    public static void UnityAddUnlockLevel()
    {
        // Re-enables buttons from the stored count, so "UnlockedLevel" must already be raised
        // before this call.
        instance.unlockLevels(PlayerPrefs.GetInt("UnlockedLevel"));
    }
    public void mission1()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        missionselectionimage.SetActive(false);
        levelselectionimage.SetActive(true);
        mission1levels.SetActive(true);
        mission2levels.SetActive(false);
        mission3levels.SetActive(false);
    }
    public void backtomissionselection()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        missionselectionimage.SetActive(true);
        levelselectionimage.SetActive(false);
    }
    public void mission2()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        missionselectionimage.SetActive(false);
        levelselectionimage.SetActive(true);
        mission1levels.SetActive(false);
        mission2levels.SetActive(true);
        mission3levels.SetActive(false);
    }
    public void mission3()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        missionselectionimage.SetActive(false);
        levelselectionimage.SetActive(true);
        mission1levels.SetActive(false);
        mission2levels.SetActive(false);
        mission3levels.SetActive(true);
    }

}
