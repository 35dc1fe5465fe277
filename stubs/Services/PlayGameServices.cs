// Stand-in for Google Play Game Services (the Prime31 PlayGameServices plugin) and for the cloud
// save helpers the game uses with it (PlayGameServicesUI, GPGSEventListener).
// There is one local player: authenticate signs them in at once. Their account (unlocked
// achievements, the best score of each leaderboard, the saved-game snapshot) is kept in memory and,
// when the host sets PlayGameServices.cloudPath, in that JSON file, so it survives a restart.
// The show calls print to standard output what the player would see.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
    public static class PlayGameServices
    {
        /// File holding the local player's account; the host sets it (e.g. beside the PlayerPrefs
        /// file). Null keeps the account in memory only.
        public static string cloudPath;

        const string playerName = "Local Player";
        static bool signedIn;

        internal class Account
        {
            public List<string> achievements { get; set; } = new List<string>();
            public Dictionary<string, long> bestScores { get; set; } = new Dictionary<string, long>();
            public string snapshot { get; set; } = "";
        }

        static Account account;
        static string accountPath;

        internal static Account Data
        {
            get
            {
                if (account == null || accountPath != cloudPath)
                {
                    accountPath = cloudPath;
                    account = accountPath != null && File.Exists(accountPath)
                        ? JsonSerializer.Deserialize<Account>(File.ReadAllText(accountPath))
                        : new Account();
                }
                return account;
            }
        }

        internal static void Store()
        {
            if (accountPath == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(accountPath)));
            File.WriteAllText(accountPath, JsonSerializer.Serialize(account, new JsonSerializerOptions { WriteIndented = true }));
        }

        static void Say(string text) { Console.Out.WriteLine("[Google Play Games] " + text); }

        public static bool isSignedIn() { return signedIn; }

        public static void authenticate()
        {
            if (signedIn) return;
            signedIn = true;
            Say("signed in as " + playerName);
        }

        public static void signOut()
        {
            if (!signedIn) return;
            signedIn = false;
            Say("signed out");
        }

        /// Unlocking an id twice changes nothing; an empty id is not an achievement and is ignored.
        public static void unlockAchievement(string achievementId, bool showNotification)
        {
            if (!signedIn || string.IsNullOrEmpty(achievementId) || Data.achievements.Contains(achievementId)) return;
            Data.achievements.Add(achievementId);
            Store();
            if (showNotification) Say("achievement unlocked: " + achievementId);
        }

        public static void showAchievements()
        {
            if (!signedIn) { Say("sign in to see achievements"); return; }
            Say(Data.achievements.Count == 0
                ? "achievements: none unlocked yet"
                : "achievements unlocked (" + Data.achievements.Count + "): " + string.Join(", ", Data.achievements));
        }

        public static void showLeaderboard(string leaderboardId)
        {
            if (!signedIn) { Say("sign in to see the leaderboard"); return; }
            Say(Data.bestScores.TryGetValue(leaderboardId ?? "", out long best)
                ? "leaderboard " + leaderboardId + ": " + playerName + " best score " + best
                : "leaderboard " + leaderboardId + ": no score yet");
        }

        /// Keeps the best score submitted to each leaderboard.
        public static void submitScore(string leaderboardId, long score, string tag)
        {
            if (!signedIn || leaderboardId == null) return;
            if (Data.bestScores.TryGetValue(leaderboardId, out long best) && best >= score) return;
            Data.bestScores[leaderboardId] = score;
            Store();
        }

        internal static void SaveSnapshot(string text)
        {
            Data.snapshot = text ?? "";
            Store();
        }
    }
}

/// The game's cloud-save component: saves strForMeToSave as the snapshot and loads it back into
/// GPGSEventListener.stringLoaded. Both need the player signed in.
public class PlayGameServicesUI : MonoBehaviour
{
    public string strForMeToSave = "";

    /// Signs in, then loads the saved game, so RestoreWarning can compare the cloud level.
    public void InitAndLogin()
    {
        Prime31.PlayGameServices.authenticate();
        LoadSnapShot();
    }

    public void ButtonSaveSnapShot()
    {
        if (!Prime31.PlayGameServices.isSignedIn()) { Debug.Log("[Google Play Games] not signed in: game not saved"); return; }
        Prime31.PlayGameServices.SaveSnapshot(strForMeToSave);
        Debug.Log("[Google Play Games] game saved to the cloud");
    }

    public void LoadSnapShot()
    {
        if (!Prime31.PlayGameServices.isSignedIn()) { Debug.Log("[Google Play Games] not signed in: no saved game loaded"); return; }
        string saved = Prime31.PlayGameServices.Data.snapshot;
        if (string.IsNullOrEmpty(saved)) { Console.Out.WriteLine("[Google Play Games] no saved game in the cloud"); return; }
        GPGSEventListener.stringLoaded = saved;
        Console.Out.WriteLine("[Google Play Games] saved game loaded from the cloud");
    }
}

/// Receives the loaded snapshot text.
public class GPGSEventListener : MonoBehaviour
{
    /// The text of the last loaded snapshot; "" until one is loaded, never null.
    public static string stringLoaded = "";
}
