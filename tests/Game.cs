using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Static state (PlayerPrefs.txt, GameManager's statics, the engine) is shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens MainScene with play/'s builder, as a fresh start of the app at a saved level, and drives
/// it with play/'s own commands.
/// </summary>
public abstract class Game
{
    protected readonly StringWriter log = new StringWriter();
    protected GameManager gm;

    protected void Play(int level, int score = 0, bool tutorialSeen = true)
    {
        File.Delete("PlayerPrefs.txt");
        PlayerPrefs.SetInt("Quest", level - 1);
        PlayerPrefs.SetInt("TotalScore", score);
        GameManager.failCounter = 1;
        GameManager.tutorialSeen = tutorialSeen;
        Time.timeScale = 1;
        Console.SetError(log);
        MainScene.Register();
        Engine.Open("MainScene");
        Run("wait 0.017");
    }

    /// <summary>
    /// Past the level's instructions, with the game running.
    /// </summary>
    protected void Playing(int level)
    {
        Play(level);
        Run("wait 2.1", "click startOk");
    }

    protected void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
        gm = (GameManager)UnityEngine.Object.FindObjectOfType(typeof(GameManager));
    }

    protected static T Active<T>() => (T)(object)UnityEngine.Object.FindObjectOfType(typeof(T));

    protected Transform Child(params int[] path)
    {
        var t = gm.levels[gm.Level - 1].transform;
        foreach (var i in path) t = t.GetChild(i);
        return t;
    }

    protected bool Anim(string name) => gm.Character.GetComponent<Animator>().GetBool(name);

    protected static bool On(string name) => Engine.objects.Any(o => o.name == name && o.activeInHierarchy);

    protected void TimeUp()
    {
        gm.timer = 0.6f;
        Run("wait 4.5");
    }
}
