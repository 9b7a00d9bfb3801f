using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// One ad object kept across scene loads. A finished Unity ad unlocks the next level when the level
/// menu's unlock button asked for it through "UnlockeLevelAdd".
/// </summary>
public class Ads : MonoBehaviour
{
    public static Ads instance;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void ShowUnityAd()
    {
        Advertisement.Show(new ShowOptions { resultCallback = HandleShowResult });
    }
    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished && PlayerPrefs.GetInt("UnlockeLevelAdd") == 1)
        {
            PlayerPrefs.SetInt("UnlockeLevelAdd", 0);
            PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
            LevelSelection.UnityAddUnlockLevel();
        }
    }
    public void ShowAdmobInterstitialAd()
    {
        new InterstitialAd().Show();
    }
    public void ShowAdmobBannerAd()
    {
        new BannerView().Show();
    }
}
