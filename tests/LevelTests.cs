/*
 * Drives the in-level game manager. Each test stores a level number, opens the scene for that
 * level and steps frames. It then checks spawn points, countdown, active enemies, story typing,
 * steering, document collection, pause handling, and win or loss. Results are read back from
 * PlayerPrefs keys and from the switch to the game over scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Levels 1 to 6 share the Level1 scene and higher levels use Level2, so level 7 is the first
    /// to open Level2.
    /// </summary>
    gamemanager Play(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        return Open<gamemanager>(level <= 6 ? "Level1" : "Level2");
    }

    /// <summary>
    /// Level 4 starts with 200 seconds and three enemies, level 5 adds enemy1 to those, and level 9
    /// has 400 seconds and no active enemy. Names are joined in array order.
    /// </summary>
    [Theory]
    [InlineData(4, 200, "enemy4,enemy5,enemy6")]
    [InlineData(5, 200, "enemy1,enemy4,enemy5,enemy6")]
    [InlineData(9, 400, "")]
    public void LevelStartsAtItsPointsWithItsCountdownEnemiesAndStory(int level, float seconds, string enemies)
    {
        gamemanager game = Play(level);

        // Spawn and document points are indexed by level minus one, so level 4 reads element 3.
        Assert.Equal(game.playerpos[level - 1].position, game.player.position);
        Assert.Equal(game.doc[level - 1].position, game.ENDPOS.position);
        Assert.Equal(seconds, game.mytime);
        Assert.Equal(enemies, string.Join(",", game.enemies.Where(e => e.activeSelf).Select(e => e.name)));

        MissionTextTyping typing = GameObject.FindObjectOfType<MissionTextTyping>();
        Host.Step(20);
        Assert.Equal(typing.story[level - 1].Substring(0, 20), typing.GetComponent<Text>().text);
        // After 20 steps the story shows its first 20 characters. The timer shows the start value
        // minus 20 frames' worth, cut to an int, between a leading space and " Sec".
        Assert.Equal(" " + (int)(seconds - 20 * Host.Frame) + " Sec", game.mytimetext.text);
    }

    [Fact]
    public void SteeringAxisTurnsThePlayer()
    {
        gamemanager game = Play(1);
        // Ten steps at full right input, then ten at zero, must leave a yaw of -0.7 degrees, so
        // turning stops when the axis is released. Only y and w are compared, to 5 places.
        Input.axes["Horizontal1"] = 1;
        Host.Step(10);
        Input.axes["Horizontal1"] = 0;
        Host.Step(10);

        Quaternion turned = Quaternion.Euler(0, -0.7f, 0);
        Assert.Equal(turned.y, game.player.rotation.y, 5);
        Assert.Equal(turned.w, game.player.rotation.w, 5);
    }

    [Fact]
    public void StayingOnTheDocumentFillsTheBarAndLeavingEmptiesIt()
    {
        gamemanager game = Play(1);
        game.player.position = game.ENDPOS.position;
        Host.Step(10);
        Assert.True(game.Docimageparent.activeSelf);
        // Ten steps on the document fill the bar to 0.01, which is 0.001 per step.
        Assert.Equal(0.01f, game.docementcollectimage.fillAmount, 4);

        game.player.position = game.playerpos[0].position;
        Host.Step();
        Assert.False(game.Docimageparent.activeSelf);
        Assert.Equal(0, game.docementcollectimage.fillAmount);
    }

    /// <summary>
    /// From 0.9995, one step's fill reaches full and wins, saving 750 earning and 99 whole seconds
    /// left from 100. With 0.01 seconds and an empty bar the run ends as TimeUp. When both happen
    /// on the same step the win is recorded, with 0 seconds saved.
    /// </summary>
    [Theory]
    [InlineData(0.9995f, 100, "LevelComplete", 750, 99)]
    [InlineData(0, 0.01f, "TimeUp", 0, 0)]
    [InlineData(0.9995f, 0.01f, "LevelComplete", 750, 0)]
    public void FullBarWinsAndTheCountdownAtZeroLoses(float fill, float seconds, string result, int earning, int secondsLeft)
    {
        gamemanager game = Play(1);
        game.player.position = game.ENDPOS.position;
        game.docementcollectimage.fillAmount = fill;
        game.mytime = seconds;
        Host.Step();

        Assert.Equal(result, PlayerPrefs.GetString("GameOver"));
        Assert.Equal(earning, PlayerPrefs.GetInt("Earning"));
        Assert.Equal(secondsLeft, PlayerPrefs.GetInt("Time"));
        Assert.Equal("Game Over", Scene);
    }

    [Fact]
    public void PauseFreezesTheCountdownUntilResume()
    {
        gamemanager game = Play(1);
        game.pausefunction();
        Host.Step(50);
        Assert.Contains("Ad: Unity video", output.ToString());
        Assert.True(game.pausedialouge.activeSelf);
        // Fifty paused steps must leave the countdown at exactly its starting 200.
        Assert.Equal(200, game.mytime);

        game.resumefunction();
        Host.Step();
        Assert.False(game.pausedialouge.activeSelf);
        Assert.True(game.mytime < 200);

        game.helpok();
        Assert.False(game.help.activeSelf);
    }

    [Theory]
    [InlineData("restartfunction", "Level2")]
    [InlineData("mainmenu", "Main Menu")]
    public void PauseDialogRestartsOrLeavesWithTimeRunning(string button, string scene)
    {
        gamemanager game = Play(8);
        game.pausefunction();
        Host.Press(button);
        Host.Step();

        // Both buttons must put Time.timeScale back to 1. A new manager instance shows that the
        // scene was really loaded again, even when restart reopens the same Level2.
        Assert.Equal(1, Time.timeScale);
        Assert.NotSame(game, GameObject.FindObjectOfType<gamemanager>());
        Assert.Equal(scene, Scene);
    }
}
