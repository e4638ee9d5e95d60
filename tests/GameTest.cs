using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs in a file of its own and the scenes as example/
/// registers them.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const float Frame = 1f / 30f;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected GameTest()
    {
        PlayerPrefs.filePath = prefs;
        PlayerPrefs.DeleteAll();
        Billing.paid = false;
        GlobalConstant.isGameOver = GlobalConstant.isGameStarted = false;
        I2.Loc.LocalizationManager.CurrentLanguage = "English";
        UnityEngine.Random.InitState(7);
        Scenes.Register(Scenes.DefaultConfig);
    }

    public void Dispose()
    {
        Assert.Empty(Host.errors);
        File.Delete(prefs);
    }

    protected static void Load(int scene, float seconds = 0.1f)
    {
        Host.Start(scene);
        Run(seconds);
    }

    /// <summary>GamePlay with the city switched off before anything starts, so nothing but the blocks moves.</summary>
    protected static void LoadEmptyCity()
    {
        Host.Start(2);
        Find("City").SetActive(false);
        Run(0.1f);
    }

    protected static void Run(float seconds, float frame = Frame) { Host.Run(seconds, frame); }
    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static T Get<T>(string name) { return Scenes.Get<T>(name); }
    protected static void Click(string name) { Assert.True(Scenes.Click(name), "no button " + name); }
    protected static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }

    /// <summary>What the action prints: addresses opened, logs.</summary>
    protected static string Output(Action action)
    {
        TextWriter before = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(before); }
        return writer.ToString();
    }
}
