// Stand-in for the Facebook SDK helper scripts the game calls: FacebookManager (login state,
// friends' scores, profile pictures), LeaderboardEntry, and Manager_Leaderboard (posts the score).
// Signed out unless the environment variable FACEBOOK_PLAYER names the player. Posted scores are
// kept in memory and come back from RequestScores; pictures are blank textures. Answers come at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FacebookManager
{
    static FacebookManager instance;
    readonly Dictionary<string, int> scores = new Dictionary<string, int>();

    public static FacebookManager Instance { get { return instance ?? (instance = new FacebookManager()); } }

    internal static string PlayerName { get { return Environment.GetEnvironmentVariable("FACEBOOK_PLAYER"); } }

    public bool LoggedIn { get { return !string.IsNullOrEmpty(PlayerName); } }

    /// Every posted score, highest first, as new entries (the caller may change them).
    public void RequestScores(Action<List<LeaderboardEntry>> success, Action<string> error)
    {
        if (!LoggedIn) { error?.Invoke("not logged in to Facebook"); return; }
        success?.Invoke(scores.OrderByDescending(s => s.Value)
            .Select(s => new LeaderboardEntry(s.Key, s.Key, s.Value)).ToList());
    }

    public void RequestPicture(string id, int width, int height, bool ignoreCache, Action<Texture2D> success, Action<string> error)
    {
        if (!LoggedIn) { error?.Invoke("not logged in to Facebook"); return; }
        success?.Invoke(new Texture2D(width, height) { name = id });
    }

    internal void PostScore(int score) { scores[PlayerName] = score; }
}

public class LeaderboardEntry
{
    public LeaderboardEntry(string id, string name, int score) { Id = id; Name = name; Score = score; }

    public string Id { get; }
    public string Name { get; set; }
    public int Score { get; }
    public Texture2D Picture { get; set; }
    public int RankLoc { get; set; }
}

/// Posts the player's score to Facebook when logged in.
public class Manager_Leaderboard : MonoBehaviour
{
    /// Gives the score to post; the host may point it at the live level. By default the level
    /// last saved in PlayerPrefs ("tl").
    public static Func<int> scoreSource = () => PlayerPrefs.GetInt("tl");

    public void PostScoreToFacebook()
    {
        if (!FacebookManager.Instance.LoggedIn) return;
        int score = scoreSource();
        FacebookManager.Instance.PostScore(score);
        Debug.Log("[Facebook] " + FacebookManager.PlayerName + " posted score " + score);
    }
}
