using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game as the start does: its scenes, frames, taps, clicks and Android's answers.</summary>
static class Play
{
    /// <summary>A new app start in this scene (no frame run yet).</summary>
    public static void From(int buildIndex)
    {
        Scenes.Register();
        SecondCheck.lapsCount = 0;
        Engine.Start(buildIndex);
    }

    /// <summary>From the menu into the first level, one frame played.</summary>
    public static GameManager Level()
    {
        From(1);
        Engine.Frame();
        Click("Play");
        Engine.Frame();
        Engine.Frame();
        return UnityEngine.Object.FindObjectOfType<GameManager>();
    }

    /// <summary>A level played with no tap until all four runners have finished.</summary>
    public static GameManager Race()
    {
        var gm = Level();
        Assert.True(Until(() => gm.fourthWinner != "", 60));
        return gm;
    }

    public static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Engine.step) Engine.Frame();
        return done();
    }

    public static void Click(string button)
    {
        Engine.Tap(true);
        GameObject.Find(button).GetComponent<Button>().onClick.Invoke();
    }

    public static void Send(string method, string text) => GameObject.Find("AndroidObj").SendMessage(method, text);

    public static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static int Scene => SceneManager.GetActiveScene().buildIndex;

    /// <summary>What the game printed while it did this.</summary>
    public static string Printed(Action act)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { act(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
