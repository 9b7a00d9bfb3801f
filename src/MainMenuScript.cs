/*
 * Runs the main menu. It shows a banner ad on start, restores the control and sound choices from
 * PlayerPrefs and handles the menu buttons. Choices are stored as ints: "Controls" 0 is steering
 * and 1 is tilt, while "Sound" 0 gives full volume and 1 mutes. Each setter writes its key and
 * toggles the same pair of objects that checkpreferences sets at start, so the two must stay in
 * step. Update also raycasts from HudCamera under the mouse and, on left-button release, passes
 * the hit to buttonFunctions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using AudienceNetwork;
using UnityEngine.Purchasing;



public class MainMenuScript : MonoBehaviour

{
    public Camera HudCamera;
    public GameObject playButton;
    public GameObject moreappsButton;
    public GameObject feedbackButton;
    public GameObject tilt;
    public GameObject steering;
    public GameObject soundof;
    public GameObject soundon;
    public GameObject exitDialog;
    public GameObject exitDialogYesButton;
    public GameObject exitDialogNoButton;
    public GameObject SettingsPanel;
    public GameObject loading;
    public AudioClip buttonclicksound;
    RaycastHit hit;
    Ray myRay;


    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Ads.instance.ShowAdmobBannerAd();
        if (Application.platform == RuntimePlatform.Android)
        {
        }
        checkpreferences();
    }

    // Update is called once per frame
    void Update()
    {

        // Casts every frame, but acts only when a collider is hit and the left button is released
        // in that same frame.
        myRay = HudCamera.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(myRay, out hit))
        {
            if (Input.GetMouseButtonUp(0))
            {
                buttonFunctions(hit);
            }
        }

        if (Input.GetKey(KeyCode.Escape))
        {
        }

    }

    /// <summary>
    /// Compares the hit collider's GameObject with each button field. Only the exit-yes match does
    /// anything, and it quits on every platform.
    /// </summary>
    void buttonFunctions(RaycastHit mhit)
    {
        if (mhit.collider.gameObject == playButton)
        {
        }
        if (mhit.collider.gameObject == moreappsButton)
        {
        }
        if (mhit.collider.gameObject == exitDialogYesButton)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Application.Quit();
            }
            else
            {
                Application.Quit();
            }
        }
        if (mhit.collider.gameObject == exitDialogNoButton)
        {
        }

    }

    void checkpreferences()
    {
        // Values other than 0 or 1 match neither branch, so both objects stay as set in the scene.
        if (PlayerPrefs.GetInt("Controls") == 0)
        {
            tilt.SetActive(false);
            steering.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Controls") == 1)
        {
            tilt.SetActive(true);
            steering.SetActive(false);
        }
        // Sound 0 means audible: volume 1 with the soundof object showing. A missing key reads as
        // 0, so sound starts on.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 1;
            soundof.SetActive(true);
            soundon.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {

            AudioListener.volume = 0;
            soundof.SetActive(false);
            soundon.SetActive(true);
        }
    }
    public void Steeringfn()
    {
        PlayerPrefs.SetInt("Controls", 0);
        tilt.SetActive(false);
        steering.SetActive(true);

    }
    public void Tiltfn()
    {
        PlayerPrefs.SetInt("Controls", 1);
        tilt.SetActive(true);
        steering.SetActive(false);
    }
    /// <summary>
    /// Writes Sound 0 and sets volume 1, the same state that checkpreferences restores for 0.
    /// </summary>
    public void onclicksoundof()
    {
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 1;
        soundon.SetActive(false);
        soundof.SetActive(true);
    }
    /// <summary>
    /// Writes Sound 1 and mutes all audio through AudioListener.volume 0.
    /// </summary>
    public void onclickdownsoundon()
    {
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0;
        soundof.SetActive(false);
        soundon.SetActive(true);
    }
    public void onclick()
    {
        SettingsPanel.SetActive(true);
    }
    public void onclickdown()
    {
        SettingsPanel.SetActive(false);
    }
    public void playbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        // Requests an interstitial while still in the menu scene, then loads "gunselection".
        Ads.instance.ShowAdmobInterstitialAd();
        SceneManager.LoadScene("gunselection");

    }
    public void fbbutton()
    {
        Application.OpenURL("https://www.facebook.com/samplestudiogames");
    }
    public void moreappsbutton()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }
    public void playstore()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.furyflyingtigerwildsim");
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.0001f);
        StopCoroutine("wait");
    }
    public void exitclose()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        exitDialog.SetActive(true);
    }
    /// <summary>
    /// Hides the dialog and quits. Application.Quit has no effect in the Editor.
    /// </summary>
    public void exitcloseyes()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        exitDialog.SetActive(false);
        Application.Quit();
    }
    public void exitcloseno()
    {
        GetComponent<AudioSource>().PlayOneShot(buttonclicksound);
        exitDialog.SetActive(false);
    }
}
