/*
 * Checks the main menu. On opening it shows a banner ad and applies the saved Controls and Sound
 * preferences to its toggle objects and to the audio listener. The settings buttons write those
 * preferences back, while the play, link and exit buttons show an ad, open addresses or quit.
 * These side effects are checked as text in the captured output.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void OpeningShowsTheBannerAndAppliesSavedSettings()
    {
        // Sound set to 1 means muted: the sound-on object is shown yet AudioListener.volume is 0.
        // Controls 1 selects tilt over steering.
        PlayerPrefs.SetInt("Controls", 1);
        PlayerPrefs.SetInt("Sound", 1);
        MainMenuScript menu = Open<MainMenuScript>("Main Menu");

        Assert.Contains("Ad: AdMob banner", output.ToString());
        Assert.True(menu.tilt.activeSelf);
        Assert.False(menu.steering.activeSelf);
        Assert.True(menu.soundon.activeSelf);
        Assert.False(menu.soundof.activeSelf);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SettingsSaveControlsAndSound()
    {
        MainMenuScript menu = Open<MainMenuScript>("Main Menu");
        menu.onclick();
        Assert.True(menu.SettingsPanel.activeSelf);

        // Tilt stores Controls 1 and steering stores 0. The sound-on button stores Sound 1 with
        // volume 0, and the sound-off button sets the volume back to 1.
        menu.Tiltfn();
        menu.onclickdownsoundon();
        Assert.Equal(1, PlayerPrefs.GetInt("Controls"));
        Assert.True(menu.tilt.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0, AudioListener.volume);

        menu.Steeringfn();
        menu.onclicksoundof();
        Assert.Equal(0, PlayerPrefs.GetInt("Controls"));
        Assert.True(menu.steering.activeSelf);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(menu.soundof.activeSelf);

        menu.onclickdown();
        Assert.False(menu.SettingsPanel.activeSelf);
    }

    [Fact]
    public void PlayShowsTheInterstitialAndOpensTheLevelMenu()
    {
        Open<MainMenuScript>("Main Menu").playbutton();
        Host.Step();

        Assert.Contains("Ad: AdMob interstitial", output.ToString());
        Assert.Equal("gunselection", Scene);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        MainMenuScript menu = Open<MainMenuScript>("Main Menu");
        menu.fbbutton();
        menu.moreappsbutton();
        menu.playstore();

        // Only address prefixes are compared, so the page or app identifiers after them can differ
        // without failing.
        Assert.Contains("OpenURL https://www.facebook.com/", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", output.ToString());
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void ExitDialogNoClosesAndYesQuits()
    {
        MainMenuScript menu = Open<MainMenuScript>("Main Menu");
        menu.exitclose();
        Assert.True(menu.exitDialog.activeSelf);
        menu.exitcloseno();
        Assert.False(menu.exitDialog.activeSelf);
        // Answering no must close the dialog without quitting.
        Assert.DoesNotContain("Application.Quit", output.ToString());

        menu.exitclose();
        menu.exitcloseyes();
        Assert.False(menu.exitDialog.activeSelf);
        Assert.Contains("Application.Quit", output.ToString());
    }

    /// <summary>
    /// The yes button is hit-tested in world space from the mouse position. A release at (320, 140)
    /// quits, the same point without a release does nothing, and a release at (400, 300) misses the
    /// button.
    /// </summary>
    [Theory]
    [InlineData(320, 140, true, true)]
    [InlineData(400, 300, true, false)]
    [InlineData(320, 140, false, false)]
    public void OnlyAReleaseOverTheWorldSpaceYesButtonQuits(float x, float y, bool release, bool quits)
    {
        Open<MainMenuScript>("Main Menu");
        Input.mousePosition = new Vector3(x, y, 0);
        Input.mouseButtonUp = release;
        Host.Step();

        Assert.Equal(quits, output.ToString().Contains("Application.Quit"));
    }
}
