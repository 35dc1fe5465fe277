/*
 * Checks social sharing and the friends leaderboard. Each share appends to SocialShares.posts, and
 * its coin reward only lands after a pause and resume. Only the first share on each network
 * through MySocialInfo pays 250 coins, and that payout stays claimed across restarts. The
 * leaderboard test signs in and out through the FACEBOOK_PLAYER environment variable and always
 * clears it in finally. Failures count only if an exception's text mentions one of the social
 * classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
    /// <summary>
    /// Exception.ToString includes the type, message and stack trace, so a name matching anywhere
    /// in them counts.
    /// </summary>
    static bool Mine(Exception e) { return new[] { "MySocialInfo", "FacebookUI", "twitterUI", "InstaUI", "SocialMedia", "FBbGameManager", "Leaderboard", "Facebook" }.Any(e.ToString().Contains); }

    [Fact]
    public void TheFirstShareOnEachNetworkPaysOnceOnResume()
    {
        using var play = new Play();
        play.Run("wait 1");
        // The post count and coins are baselines, and later checks are relative to them.
        int posts = SocialShares.posts.Count;
        float coins = GameController.singletonInstance.coins;
        play.Run("press MySocialInfo FacebookScreenshot");
        // While a share is in progress the hideThese0 group is hidden and activateThese0 shown; a
        // second later they swap back.
        Assert.False(Session.FindObject("MySocialInfo/hideThese0").activeSelf);
        Assert.True(Session.FindObject("MySocialInfo/activateThese0").activeSelf);
        play.Run("wait 1");
        Assert.Equal("Facebook: screenshot", SocialShares.posts.Last());
        Assert.True(Session.FindObject("MySocialInfo/hideThese0").activeSelf);
        Assert.False(Session.FindObject("MySocialInfo/activateThese0").activeSelf);
        // The post alone adds no coins; the reward is paid on the resume, shown with "n0"
        // grouping.
        Assert.Equal(coins, GameController.singletonInstance.coins);
        play.Run("pause", "resume");
        Assert.Equal((coins + 250).ToString("n0"), play.Text("GameUi/textCoin"));
        Assert.Equal("Rewarded 250 coins!", play.Text("RewardNotification/textReward"));

        // A second share posts but pays nothing, in this session and after a restart.
        play.Run("press MySocialInfo FacebookScreenshot", "wait 1", "pause", "resume", "quit");
        play.Restart();
        // After the restart the Facebook reward marker stays hidden while the Twitter one still
        // shows.
        Assert.False(Session.FindObject("MySocialInfo/fbReward").activeSelf);
        Assert.True(Session.FindObject("MySocialInfo/twitReward").activeSelf);
        play.Run("wait 1", "press MySocialInfo FacebookScreenshot", "wait 1", "pause", "resume");
        Assert.Equal(coins + 250, GameController.singletonInstance.coins);

        // The shop's share entry posts without a reward.
        Session.FindObject("ShareTwitterLabel").transform.parent.GetComponent<Items>().UseItem();
        play.Run("wait 1", "pause", "resume");
        Assert.Equal("Twitter: screenshot", SocialShares.posts.Last());
        Assert.Equal(coins + 250, GameController.singletonInstance.coins);

        play.Run("press MySocialInfo TwitterScreenshot", "wait 3", "pause", "resume");
        Assert.Equal(coins + 500, GameController.singletonInstance.coins);
        play.Run("press MySocialInfo InstaScreenshot", "wait 3", "pause", "resume");
        Assert.Equal("Instagram: screenshot", SocialShares.posts.Last());
        Assert.Equal(coins + 750, GameController.singletonInstance.coins);
        // Six posts in all: three on Facebook, two on Twitter and one on Instagram.
        Assert.Equal(posts + 6, SocialShares.posts.Count);
        Assert.DoesNotContain(Engine.exceptions, Mine);
    }

    static List<LeaderboardEntry> Scores()
    {
        List<LeaderboardEntry> scores = null;
        // Keeps whatever the success callback passes; if it does not run before this returns, the
        // result is null.
        FacebookManager.Instance.RequestScores(s => scores = s, e => { });
        return scores;
    }

    [Fact]
    public void SignedInTheFriendsLeaderboardShowsThePostedLevel()
    {
        try
        {
            // Set before the Play is built, so the session starts signed in as this player.
            Environment.SetEnvironmentVariable("FACEBOOK_PLAYER", "Alex Lifter");
            using var play = new Play();
            // The row shows only the first word of the player name.
            Assert.Equal("Alex", play.Text("groupOfUsers0/textName"));
            Assert.Equal("1", play.Text("groupOfUsers0/textScore"));
            Assert.NotNull(Session.FindObject("groupOfUsers0/imageProfile").GetComponent<UnityEngine.UI.Image>().sprite);
            Assert.False(Session.FindObject("groupOfUsers1").activeSelf);

            // A level-up posts the new level; the rows take it at the next start.
            play.StartPlay();
            // From a new game, 95 taps reach exactly level 2, and that level is posted as the
            // score.
            play.Run("tap 95");
            Assert.Equal("Total Level: 2", play.Text("GameUi/textLevel"));
            Assert.Equal(2, Scores().Single(s => s.Name == "Alex Lifter").Score);
            play.Run("quit");
            play.Restart();
            Assert.Equal("Alex", play.Text("groupOfUsers0/textName"));
            Assert.Equal("2", play.Text("groupOfUsers0/textScore"));

            // Signed out: the game plays on, nothing is posted and no row shows.
            Environment.SetEnvironmentVariable("FACEBOOK_PLAYER", null);
            play.Run("quit");
            play.Restart();
            play.Run("wait 1");
            // Levels up directly while signed out; the level still reaches 3.
            PlayerStats.singletonInstance.LevelUp();
            play.Run("wait 1");
            Assert.Equal(3, PlayerStats.singletonInstance.level);
            Assert.False(Session.FindObject("groupOfUsers0").activeSelf);
            // Signs back in only so the query can run; it must return an empty list.
            Environment.SetEnvironmentVariable("FACEBOOK_PLAYER", "Alex Lifter");
            Assert.Empty(Scores());
            Assert.DoesNotContain(Engine.exceptions, Mine);
        }
        finally
        {
            // Cleared in finally so that later tests start signed out even when an assertion
            // fails.
            Environment.SetEnvironmentVariable("FACEBOOK_PLAYER", null);
        }
    }
}
