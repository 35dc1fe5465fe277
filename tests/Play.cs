// Starts the game in the host's own scene, with its own save folder, and reads its screen.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play : IDisposable
{
    public readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public Session session;

    public Play() { Restart(); }

    /// A new start over the same save folder, as after a quit.
    public void Restart()
    {
        UnityEngine.Random.InitState(7);
        session = new Session(saveDir);
        session.Start();
    }

    /// Quits, changes the saved game, and starts again.
    public void Relaunch(Action change)
    {
        Run("quit");
        change();
        PlayerPrefs.Save();
        Restart();
    }

    /// A saved game at that level (with what else change writes), started again.
    public void SavedGame(int level, Action change = null)
    {
        Relaunch(() =>
        {
            PlayerPrefs.SetInt("tl", level);
            PlayerPrefs.SetInt("cl", level);
            change?.Invoke();
        });
    }

    /// Runs typed commands, one a line, and returns what the host printed.
    public string Run(params string[] commands)
    {
        string output = "";
        foreach (string c in commands) output += session.Run(c);
        return output;
    }

    /// From the menu to lifting: the first tap starts play.
    public void StartPlay() { Run("wait 1", "tap", "wait 1.5"); }

    public string Text(string name) { return session.TextOf(name); }

    public void Dispose() { if (Directory.Exists(saveDir)) Directory.Delete(saveDir, true); }
}
