/*
 * Plays a saved level-30 game through the ad features: a rewarded video that pays coins, a second
 * one that pays a gem, the cooldown both share, and the milestone interstitial that a stored
 * purchase keeps away. Console output is captured so the ad stubs' printed lines can be checked.
 * Advertisement.nextResult is static, so the finally block restores it and the console for later
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Picks out engine exceptions whose text names the ad scripts, so the final check ignores
    /// errors from unrelated code.
    /// </summary>
    static bool Mine(Exception e) { return new[] { "UnityAdControl", "AdMob", "MileStone" }.Any(e.ToString().Contains); }

    [Fact]
    public void RewardedVideosPayAfterTheCooldownAndInterstitialsShowUntilAdsAreBought()
    {
        using var play = new Play();
        play.SavedGame(30);
        TextWriter stdout = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            play.Run("wait 1");
            float coins = GameController.singletonInstance.coins;
            Assert.Equal("Earn 472", play.Text("UnityAdControl/earnCoinText"));
            Assert.Equal("472", play.Text("UnityAdControl/textTimeBeforeAvail"));

            // A skipped video pays nothing and leaves the ad ready.
            Advertisement.nextResult = ShowResult.Skipped;
            play.Run("press imageUnityBox");
            Assert.Equal(coins, GameController.singletonInstance.coins);
            Advertisement.nextResult = ShowResult.Finished;

            play.Run("press imageUnityBox", "wait 0.5");
            Assert.Contains("[Unity Ads] video ad shown: Finished", printed.ToString());
            // The balance gains 472.5 although the labels say 472, so the expected text formats
            // the exact sum with n0.
            Assert.Equal((coins + 472.5f).ToString("n0"), play.Text("GameUi/textCoin"));
            Assert.Equal("Rewarded 472 coins!", play.Text("RewardNotification/textReward"));
            Assert.Equal("0:09", play.Text("UnityAdControl/textTimeBeforeAvail"));

            // During the cooldown both buttons refuse.
            Assert.Contains("is not enabled", play.Run("press imageUnityBox", "press imageUnityBox2"));
            Assert.Equal(coins + 472.5f, GameController.singletonInstance.coins);
            Assert.Equal(0, GameController.singletonInstance.gem);

            // Waiting past the 0:09 shown above lets the gem button pay.
            play.Run("wait 10", "press imageUnityBox2");
            Assert.Equal(1, GameController.singletonInstance.gem);
            Assert.Equal("Rewarded 1 gem!", play.Text("RewardNotification/textReward"));

            // The milestone at level 31 preloads an interstitial; it shows once two minutes passed.
            play.Run("wait 121");
            PlayerStats.singletonInstance.LevelUp();
            Assert.True(Session.FindObject("MileStone").activeSelf);
            play.Run("press MileStone StartAdMob");
            Assert.Contains("[AdMob] interstitial ad shown", printed.ToString());

            // Any purchase, even one from an earlier session, keeps interstitials away.
            play.SavedGame(30, () =>
            {
                PlayerPrefs.SetString("inapp", "True");
            });
            // Cleared so that the DoesNotContain check sees only output from this second session.
            printed.GetStringBuilder().Clear();
            play.Run("wait 121");
            PlayerStats.singletonInstance.LevelUp();
            play.Run("wait 0.1", "press MileStone StartAdMob");
            Assert.True(Session.FindObject("MileStone").activeSelf);
            Assert.DoesNotContain("interstitial", printed.ToString());
            Assert.DoesNotContain(Engine.exceptions, Mine);
        }
        finally
        {
            Advertisement.nextResult = ShowResult.Finished;
            Console.SetOut(stdout);
        }
    }
}
