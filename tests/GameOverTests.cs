/*
 * Tests the game-over scene. Each case stores a result, level and unlocked count in PlayerPrefs
 * and opens the scene through the host's builder. It then checks the ad printed, which result
 * panels are active, the unlocked count and the labels. The button cases also press a button and
 * step one more frame so the pending load is applied.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameOverTests : GameTest
{
    /// <summary>
    /// The prefs are set before the scene opens, so they are in place during the opening frame,
    /// when Awake and Start run.
    /// </summary>
    static GameOverScript Finish(string result, int level, int unlocked)
    {
        PlayerPrefs.SetString("GameOver", result);
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("UnlockedLevel", unlocked);
        return Open<GameOverScript>("Game Over");
    }

    /// <summary>
    /// Names of the active panels in a fixed order, e.g. "levelComplete,nextButton".
    /// </summary>
    static string Panels(GameOverScript over) => string.Join(",",
        new[] { over.crash, over.timeUp, over.levelComplete, over.missionComplete, over.nextButton }.Where(g => g.activeSelf).Select(g => g.name));

    [Fact]
    public void WinShowsTheResultUnlocksTheNextLevelAndAddsTheEarning()
    {
        PlayerPrefs.SetInt("Earning", 750);
        PlayerPrefs.SetInt("Time", 42);
        PlayerPrefs.SetInt("TotalEarning", 100);
        GameOverScript over = Finish("LevelComplete", 3, 3);

        Assert.Contains("Ad: AdMob interstitial", output.ToString());
        Assert.Equal("levelComplete,nextButton", Panels(over));
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        // The stored 100 plus the 750 earned gives 850.
        Assert.Equal(850, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Equal(new[] { "3", " 42 Sec", " 750" }, new[] { over.levelTxt.text, over.timeTxt.text, over.earningTxt.text });
    }

    [Theory]
    [InlineData("LevelComplete", 2, 5, "levelComplete,nextButton", 5, "AdMob interstitial")]
    [InlineData("LevelComplete", 6, 6, "missionComplete", 7, "AdMob interstitial")]
    [InlineData("TimeUp", 3, 3, "timeUp", 3, "Unity video")]
    public void ResultPanelsAdAndUnlockFollowTheResultAndLevel(string result, int level, int unlocked, string panels, int unlockedAfter, string ad)
    {
        GameOverScript over = Finish(result, level, unlocked);

        Assert.Contains("Ad: " + ad, output.ToString());
        Assert.Equal(panels, Panels(over));
        Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("UnlockedLevel"));
    }

    [Theory]
    [InlineData("nextbutton", "Level2", 7)]
    [InlineData("restart", "Level1", 6)]
    [InlineData("mainmenu", "Main Menu", 6)]
    public void ButtonsLoadTheNextLevelTheSameLevelOrTheMainMenu(string button, string scene, int level)
    {
        GameOverScript over = Finish("LevelComplete", 6, 7);
        Host.Press(button);
        Assert.True(over.loading.activeSelf);
        // The press only requests the load, and this frame applies it.
        Host.Step();

        Assert.Equal(scene, Scene);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
    }
}
