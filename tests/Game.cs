// The tests' helper: a fresh run of the example program per test, on a PlayerPrefs folder of its own, driven by typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a player: saved progress may be seeded first (a returning player), then Launch starts the program as a
/// fresh process would and Do types commands. Dispose fails the test if a script error was printed on the way.
/// </summary>
public abstract class Game : IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory("maze-tests-").FullName;
    readonly int errorsAtStart = Host.ErrorCount;

    protected Game()
    {
        Application.persistentDataPath = folder;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>Statics as a new process has them, the example's scene loaded and a few frames run; returns what was printed.</summary>
    protected string Launch()
    {
        MasterData.Level = 1;
        MasterData.Start = MasterData.Retry = MasterData.NextStage = MasterData.MissionFlg = false;
        MasterData.Sound = MasterData.Turn = true;
        MasterData.StarLevel = new int[100];
        TextFeild.LetterOpen = SettingButton.SettingOpenFlg = ToMap.ToMapOpenFlg = false;
        return Capture(() =>
        {
            Host.SceneBuilder = MainScene.Build;
            Host.LoadScene("main");
            for (int i = 0; i < 3; i++) Host.Step();
        });
    }

    /// <summary>Launches (past stage 10, as a player who has reached its group), then from the title starts that stage with Go (or MissionButton) and waits out the intro.</summary>
    protected string Play(int level, string button = "GoButton", float intro = 8f)
    {
        if (level > 10 && !PlayerPrefs.HasKey("MazeStageLevel")) PlayerPrefs.SetInt("MazeStageLevel", (level + 9) / 10);
        return Launch() + Do("click StartButton", "wait 2", "click Stage" + level + "Button", "wait 0.5", "click " + button, "wait " + intro);
    }

    /// <summary>Runs the commands as typed lines; returns what they printed.</summary>
    protected static string Do(params string[] commands) => string.Concat(commands.Select(Commands.Run));

    /// <summary>Presses each key ("Up Left Up") for a frame, waiting 0.4 s after each as a player would; returns what was printed.</summary>
    protected static string Keys(string keys) => Do(keys.Split(' ').SelectMany(key => new[] { "key " + key, "wait 0.4" }).ToArray());

    protected static string Look() => Do("look");

    /// <summary>The number of visible lines in a look's output that are exactly this.</summary>
    protected static int Count(string look, string line) => look.Split('\n').Count(l => l == line);

    protected static string Capture(Action action)
    {
        var printed = new System.Text.StringBuilder();
        Action<string> output = Host.Output;
        Host.Output = text => printed.Append(text).Append('\n');
        try
        {
            action();
        }
        finally
        {
            Host.Output = output;
        }
        return printed.ToString();
    }

    protected static void SaveStars(params int[] first)
    {
        var stars = new int[100];
        first.CopyTo(stars, 0);
        PlayerPrefsX.SetIntArray("MazeStarLevel", stars);
    }

    protected static int[] SavedStars() => PlayerPrefsX.GetIntArray("MazeStarLevel", 0, 100);

    protected static float[] Volumes() => GameObject.Find("SoundManager").GetComponents<AudioSource>().Select(source => source.volume).ToArray();

    public void Dispose()
    {
        Directory.Delete(folder, true);
        Assert.True(Host.ErrorCount == errorsAtStart, "a script error was printed: " + Host.LastError);
    }
}
