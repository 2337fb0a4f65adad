using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from the example's scene, fed with typed input as at the start command.</summary>
public abstract class Play
{
    static readonly string[] playthrough = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "playthrough.txt"));
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        Console.SetOut(log);
        Host.Build();
    }

    /// <summary>The play-through's lines from its start to the end of the named section.</summary>
    protected static string[] Through(string section)
    {
        int end = Array.FindIndex(playthrough, Array.IndexOf(playthrough, "# " + section) + 1, line => line.StartsWith("# "));
        return playthrough.Take(end < 0 ? playthrough.Length : end).ToArray();
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Get(string name) => Host.Find(name);
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static float Alpha(string name) => Get<SpriteRenderer>(name).color.a;
    protected static float Fill => Get<UnityEngine.UI.Image>("ProgressBarFiller").fillAmount;
    protected static GameManager.GameState State => GameManager.Instance.currentState;
    protected static GamePlay.TreatmentMode Treatment => Get<GamePlay>("GamePlay(Clone)").currTraetmentMode;

    protected static void AssertAt(string name, float x, float y)
    {
        Vector3 position = Get(name).transform.position;
        Assert.Equal(x, position.x, 2);
        Assert.Equal(y, position.y, 2);
    }
}
