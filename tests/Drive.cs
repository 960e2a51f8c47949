// Drives the game as the player does: a fresh engine with empty PlayerPrefs for each test, the same
// typed commands, and the saved values read back. Tests share the engine's static state, so the
// suite runs one test at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Drive : IDisposable
{
    protected Drive()
    {
        dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", dir);
        Player.Boot();
    }

    // A job that threw inside a frame (the engine logs it and goes on, as Unity does) has failed.
    public void Dispose()
    {
        Directory.Delete(dir, true);
        Assert.Empty(Engine.Errors.Select(e => e.ToString()));
    }

    readonly string dir;

    // Starts the program again on the same saved values, as a phone does after a restart.
    protected static void Restart() { Player.Boot(); }

    protected static string Do(string command) { return Player.Run(command); }

    // From the title to the hub: through the intro on a new game, else straight through loading.
    protected static void ToHub()
    {
        Do("tap cHomScene._StartCoroutine");
        Do("wait 4");
        if (Engine.SceneIndex == 6) Do("tap cIntro._ChangeScene");
        for (int i = 0; i < 8 && Engine.SceneIndex != 2; i++) Do("wait 1");
    }

    protected static string Pref(string key) { return PlayerPrefs.GetString(key); }

    protected static string Label(string name) { return Player.Labels().LastOrDefault(l => l.Key == name).Value; }

    protected static T Find<T>(int n = 0) where T : Component { return (T)Player.Find(typeof(T).Name + "#" + n); }
}
