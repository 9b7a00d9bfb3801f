using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test opens a scene as the game's start builds it, with fresh PlayerPrefs, and reads what
/// the scripts print.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        // The last test's scene runs its last frame on its own PlayerPrefs, then goes.
        SceneManager.builders["Empty"] = delegate { };
        Host.Open("Empty");
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Input.axes.Clear();
        Console.SetOut(output);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Open<T>(string scene) where T : MonoBehaviour
    {
        Host.Open(scene);
        return GameObject.FindObjectOfType<T>();
    }
}
