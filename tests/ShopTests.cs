using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// What one tap adds to the bar.
    static float Lift(Play play)
    {
        float before = PlayerAnimation.singletonInstance.powerTo;
        play.Run("tap");
        return PlayerAnimation.singletonInstance.powerTo - before;
    }

    static bool Shop(Exception e)
    {
        return new[] { "MarketScript", "Items", "HoldTest", "PowerUp", "BarManager", "coinBag" }.Any(t => e.StackTrace?.Contains(t + ".") == true);
    }

    [Fact]
    public void TapUpgradesCostCoinsRepeatWhileHeldAndBoostsWearOff()
    {
        using var play = new Play();
        play.SavedGame(5);
        play.StartPlay();
        GameController.singletonInstance.UpdateCoin(100 - GameController.singletonInstance.coins);
        play.Run("press itemMenu ActivateItemTab");

        // Each tap upgrade takes its cost, adds a tap of damage, and prices the next level.
        play.Run("press TapPower UseItem");
        Assert.Equal("90", play.Text("GameUi/textCoin"));
        Assert.Equal("2 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal("2", play.Text("TapPower/textLvl"));
        Assert.Equal("25", play.Text("TapPower/coinSpot/textCost"));
        play.Run("press TapPower UseItem", "press TapPower UseItem");
        Assert.Equal("15", play.Text("GameUi/textCoin"));
        Assert.Contains("RewardNotification/textReward: Not enough coins", play.Run("press TapPower UseItem"));
        Assert.Equal("15", play.Text("GameUi/textCoin"));
        Assert.Equal("4", play.Text("TapPower/textLvl"));

        // The level, the tap damage and the coins spent are saved.
        play.Relaunch(() => { });
        play.StartPlay();
        Assert.Equal(85, GameController.singletonInstance.coinsSpent);
        Assert.Equal("7 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal("4", play.Text("TapPower/textLvl"));
        Assert.Equal("85", play.Text("TapPower/coinSpot/textCost"));

        // Held, the button buys after 1 s, then 0.92 s later, then 0.84 s; released, it stops.
        GameController.singletonInstance.UpdateCoin(10000);
        play.Run("hold TapPower 3", "wait 2");
        Assert.Equal("7", play.Text("TapPower/textLvl"));
        Assert.Equal("22 TAP", play.Text("GameUi/textDpc"));

        // A +50% tap boost lifts the bar half as much again per tap for its 30 s, then no more.
        PlayerStats.singletonInstance.criticalChance = 0; // no crits: every tap lifts the same
        float lift = Lift(play);
        string shown = play.Run("press TapFrenzy UseItem");
        Assert.Contains("powerUpInstancesParent0/powerUpText: +11 Tap", shown);
        Assert.Equal("22", play.Text("GameUi/textDpc"));
        Assert.Equal(lift * 1.5f, Lift(play), 4);
        // While it runs it cannot be bought again.
        float coins = GameController.singletonInstance.coins;
        play.Run("press TapFrenzy UseItem");
        Assert.Equal(coins, GameController.singletonInstance.coins);
        Assert.Equal(lift * 1.5f, Lift(play), 4);
        play.Run("wait 28");
        Assert.Equal("22", play.Text("GameUi/textDpc"));
        play.Run("wait 2");
        Assert.Equal("22 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal(lift, Lift(play), 4);
        Assert.Equal(0, PlayerStats.singletonInstance.dpcTemp);
        Assert.DoesNotContain(Engine.exceptions, Shop);
    }

    [Fact]
    public void APickupDroppedInPlayBoostsTapsForItsTimeOnly()
    {
        using var play = new Play();
        play.SavedGame(12, () => PlayerPrefs.SetFloat("dpc", 1000000));
        play.StartPlay();

        // From level 10 boss reps drop pickups among the coin bags.
        GameObject pickup = Session.FindObject("pickUpContainer0");
        for (int i = 0; i < 300 && !pickup.activeSelf; i++)
            play.Run(Session.FindObject("buttonEnterBoss").activeInHierarchy ? "press buttonEnterBoss" : "tap");
        Assert.True(pickup.activeSelf);

        // A swipe opens it: +50% taps for 30 s.
        string shown = play.Run("swipe pickUpContainer0");
        Assert.False(pickup.activeSelf);
        Assert.Contains("powerUpInstancesParent0/powerUpText: +500.0K Tap", shown);
        Assert.Equal(500000, PlayerStats.singletonInstance.dpcTemp);
        play.Run("wait 30.5");
        Assert.False(Session.FindObject("powerUpInstancesParent0").activeSelf);
        Assert.Equal(0, PlayerStats.singletonInstance.dpcTemp);
        Assert.DoesNotContain(Engine.exceptions, Shop);
    }
}
