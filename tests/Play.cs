using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh game on the engine stand-in, with the example's scenes and an empty
/// save, and fails if a script logged an error.
/// </summary>
public abstract class Play : IDisposable
{
    protected const float Frame = 0.02f;
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        GameEnums.sSceneToBeLoaded = string.Empty;
        GameEnums.iCurrentLevel = 0;
        ReadXML.rateme_id = ReadXML.rateme_text = null;
        Application.internetReachability = NetworkReachability.NotReachable;
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Assert.DoesNotContain("Error:", log.ToString());
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Frame); i++) Engine.Frame(Frame);
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(Frame * 2);
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>The menu, then the level selection, as a player reaches it with the levels unlocked.</summary>
    protected static void ToLevelSelection(int? unlocked = null)
    {
        Load("Menu");
        if (unlocked.HasValue) PlayerPrefs.SetInt(GameEnums.sTotalUnlockedLevels, unlocked.Value);
        Load("LevelSelection");
    }

    /// <summary>Plays the next new level from the level selection, through the loading screen.</summary>
    protected static void PlayNextLevel()
    {
        ToLevelSelection();
        LevelManager.instance.LoadLevelNew();
        Run(2.2f);
    }

    /// <summary>The back gear touches the runway's end zone.</summary>
    protected static void TouchEndZone(string message = "OnTriggerEnter") =>
        Find("BackLandingGear").SendMessage(message, Find("RunwayEnd").GetComponent<Collider>());
}
