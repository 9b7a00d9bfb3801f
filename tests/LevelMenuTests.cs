/*
 * Exercises the level selection menu through the shared test base. Each test seeds PlayerPrefs,
 * opens the menu scene, calls button handlers and steps frames. It then checks which level buttons
 * can be pressed, which panels are visible, which scene loads and what is written back to
 * PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelMenuTests : GameTest
{
    [Fact]
    public void FirstLaunchUnlocksLevelOneAndResetsLevel()
    {
        // A stale Level value is stored first, so the test shows that opening the menu on first
        // launch overwrites it with 1.
        PlayerPrefs.SetInt("Level", 5);
        LevelSelection menu = Open<LevelSelection>("gunselection");

        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(new[] { true, false }, menu.levelButton.Take(2).Select(b => b.interactable));
    }

    [Fact]
    public void MissionsShowTheirLevelsAndBackLeavesTheMenu()
    {
        LevelSelection menu = Open<LevelSelection>("gunselection");
        menu.mission2();
        Assert.False(menu.missionselectionimage.activeSelf);
        Assert.True(menu.levelselectionimage.activeSelf);
        // Only the chosen mission's level group is visible, so choosing mission 2 gives false,
        // true, false.
        Assert.Equal(new[] { false, true, false }, new[] { menu.mission1levels, menu.mission2levels, menu.mission3levels }.Select(g => g.activeSelf));

        menu.backtomissionselection();
        Assert.True(menu.missionselectionimage.activeSelf);
        Assert.False(menu.levelselectionimage.activeSelf);

        menu.BackButton();
        Host.Step();
        Assert.Equal("Main Menu", Scene);
    }

    /// <summary>
    /// With UnlockedLevel at 7, levels 6 and 7 load their scenes (level 6 and below use Level1),
    /// while 8 leaves the menu scene open. Level is saved as the pressed number in all three cases.
    /// </summary>
    [Theory]
    [InlineData(6, "Level1")]
    [InlineData(7, "Level2")]
    [InlineData(8, "gunselection")]
    public void PickingALevelLoadsItsSceneOnlyWhenUnlocked(int level, string scene)
    {
        PlayerPrefs.SetInt("UnlockedLevel", 7);
        Open<LevelSelection>("gunselection");
        Host.Press("GetName", "" + level);
        Host.Step();

        Assert.Equal(scene, Scene);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void UnlockButtonUnlocksTheNextLevelWhenTheUnityAdFinishes()
    {
        LevelSelection menu = Open<LevelSelection>("gunselection");
        menu.unlocklevelbutton();

        Assert.Contains("Ad: Unity video", output.ToString());
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        // Once the ad has granted the unlock, this counter is expected back at 0.
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockeLevelAdd"));
        Assert.Equal(new[] { true, true, false }, menu.levelButton.Take(3).Select(b => b.interactable));
    }
}
