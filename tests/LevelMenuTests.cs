using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelMenuTests
{
    LevelSelection menu;

    public LevelMenuTests()
    {
        PlayerPrefs.DeleteAll();
        if (!Ads.instance)
            new GameObject("Ads").AddComponent<Ads>();
        SceneManager.builders["gunselection"] = () =>
        {
            GameObject camera = new GameObject("Main Camera");
            camera.SetActive(false);
            camera.AddComponent<AudioSource>();
            menu = camera.AddComponent<LevelSelection>();
            for (int i = 1; i <= 18; i++)
            {
                Button button = new GameObject("" + i).AddComponent<Button>();
                button.interactable = false;
                menu.levelButton.Add(button);
            }
            camera.SetActive(true);
        };
        SceneManager.LoadScene("gunselection");
        Engine.Step(0.02f);
    }

    [Fact]
    public void UnlockButtonUnlocksTheNextLevelWhenTheUnityAdFinishes()
    {
        menu.unlocklevelbutton();

        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(0, PlayerPrefs.GetInt("UnlockeLevelAdd"));
        Assert.True(menu.levelButton[1].interactable);
        Assert.False(menu.levelButton[2].interactable);
    }
}
