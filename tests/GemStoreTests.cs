using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GemStoreTests
{
    [Fact]
    public void CoinsBuyGemsAndGemsBuyUpgradesThatLastAcrossRestarts()
    {
        using var play = new Play();
        // A saved game past its first gem, so the store is out, with 9 gems.
        play.SavedGame(25, () =>
        {
            PlayerPrefs.SetInt("ghbus0", 1);
            PlayerPrefs.SetFloat("gemsav", 9);
        });
        play.StartPlay();
        Assert.Equal("9", play.Text("GemStoreManager/textGemOutside"));
        GameController.singletonInstance.UpdateCoin(100000000000f - GameController.singletonInstance.coins);

        // The store pauses play while it is open.
        play.Run("press GemStoreManager");
        Assert.True(Session.FindObject("storePanel").activeSelf);
        Assert.True(GameController.singletonInstance.pausePlay);
        Assert.Equal("Critical Chance 3% > 5%", play.Text("crit/textNextLevel"));

        // One gem costs 100B coins.
        Assert.Contains("RewardNotification/textReward: +1 gems!", play.Run("press buyGem BuyGem"));
        Assert.Equal("0", play.Text("GameUi/textCoin"));
        Assert.Equal("10", play.Text("GemStoreManager/textGem"));
        Assert.Contains("RewardNotification/textReward: Not enough coins", play.Run("press buyGem BuyGem"));
        Assert.Equal("10", play.Text("GemStoreManager/textGem"));

        // Ten gems raise the crit chance the lift rolls for; the next level is out of reach.
        play.Run("press crit UseButton");
        Assert.Equal("0", play.Text("GemStoreManager/textGem"));
        Assert.Equal("Critical Chance 5% > 8%", play.Text("crit/textNextLevel"));
        Assert.Equal(5, PlayerStats.singletonInstance.criticalChance);
        play.Run("press crit UseButton");
        Assert.True(Session.FindObject("NotEnoughGemBox").activeSelf);
        Assert.Equal("Not enough gems!", play.Text("NotEnoughGemBox/notEnoughGemsText"));
        Assert.Equal(2, PlayerStats.singletonInstance.critLevel);

        // A hero's speed needs the hero bought first: nothing is taken.
        Assert.Contains("You have not purchased this hero", play.Run("press heroSpeed0 UseButton"));

        play.Run("press storePanel SetActive false");
        Assert.False(GameController.singletonInstance.pausePlay);

        // Gems and the crit level are saved.
        play.Run("quit");
        play.Restart();
        play.StartPlay();
        Assert.Equal("0", play.Text("GemStoreManager/textGemOutside"));
        Assert.Equal(5, PlayerStats.singletonInstance.criticalChance);
        play.Run("press GemStoreManager");
        Assert.Equal("Critical Chance 5% > 8%", play.Text("crit/textNextLevel"));
        Assert.DoesNotContain(Engine.exceptions, e => new[] { "GemInfo", "GemStore", "BuyGemWithMoney", "PlayerStats" }
            .Any(t => e.StackTrace?.Contains(t) == true));
    }
}
