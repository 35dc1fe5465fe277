using System;
using UnityEngine;
using Xunit;

public class AwayCoinsTests
{
    static void HourEarlier()
    {
        PlayerPrefs.SetString("tmme", DateTime.Parse(PlayerPrefs.GetString("tmme")).AddHours(-1).ToString());
    }

    [Fact]
    public void CoinsEarnedWhileAwayAreBankedAndPaidOnce()
    {
        using var play = new Play();
        // A saved game at level 22 with auto damage (and coins enough for the coin quest, which
        // pays at once): the first gem drops on the next rep.
        play.SavedGame(22, () =>
        {
            PlayerPrefs.SetFloat("c", 1000);
            PlayerPrefs.SetFloat("dpc", 100000);
            PlayerPrefs.SetFloat("dps", 100000);
        });
        play.StartPlay();
        play.Run("press DailyRewardManager CloseBox", "tap 3");
        for (int i = 0; i < 20 && GameController.singletonInstance.gem == 0; i++) play.Run("swipe gemContainer0");

        // The first gem opens the gem store's tutorial, and buys the earn-while-away upgrade.
        Assert.True(Session.FindObject("gemTutorial").activeSelf);
        Assert.True(Session.FindObject("earnWhileAway").activeInHierarchy);
        Assert.True(GameController.singletonInstance.pausePlay);
        Assert.Contains("Next time you return to the game, you can collect coins!", play.Run("press earnWhileAway UseButton"));
        Assert.Equal("0", play.Text("GemStoreManager/textGem"));
        Assert.False(Session.FindObject("earnWhileAway").activeInHierarchy);
        Assert.False(GameController.singletonInstance.pausePlay);

        // An hour after quitting, the start shows the collect button; it pays the bank once.
        play.Relaunch(HourEarlier);
        Assert.True(Session.FindObject("rewardCoinButton").activeSelf);
        float coins = GameController.singletonInstance.coins;
        float banked = GameController.singletonInstance.coinsInMyBank;
        // One auto lift a second, damage over the level's weight capped at 1, the coin gain, halved.
        float perSecond = (1 + PlayerGameStatus.singletonInstance.GetCoinGain()) * 0.5f;
        Assert.InRange(banked, 3600 * perSecond, 3660 * perSecond);
        string shown = play.Run("press rewardCoinButton");
        Assert.Contains("You've earned " + GameUi.singletonInstance.ConvertStr(banked.ToString("n0")) + " coins while being away!", shown);
        Assert.Equal(coins + banked, GameController.singletonInstance.coins);
        Assert.Equal(GameUi.singletonInstance.ConvertStr((coins + banked).ToString("n0")), play.Text("GameUi/textCoin"));
        Assert.False(Session.FindObject("rewardCoinButton").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetFloat("ctr"));

        // Paused for an hour with the auto-lift interval upgraded to 0: one lift a fixed step.
        MarketScript.singletonInstance.addDpc(0, PlayerStats.singletonInstance.dpsTimerMax, ItemTypes.itemDpsInterval);
        play.Run("pause");
        HourEarlier();
        play.Run("resume");
        Assert.True(Session.FindObject("rewardCoinButton").activeSelf);
        Assert.InRange(GameController.singletonInstance.coinsInMyBank, 3600 / Time.fixedDeltaTime * perSecond, 3660 / Time.fixedDeltaTime * perSecond);
        Assert.DoesNotContain(Engine.exceptions, e => e.StackTrace?.Contains("GameController") == true || e.StackTrace?.Contains("GemInfo") == true);
    }
}
