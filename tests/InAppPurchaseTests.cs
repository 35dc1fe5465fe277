/*
 * Checks the coin pack and the gem pack against the store. A press is refused until
 * IAP.testOnlyApproveNextPurchase is set; an approved press pays, saves "inapp" as "True" and
 * turns on noAd. Purchase picks out the recorded exceptions thrown in the purchase path.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class InAppPurchaseTests
{
    const string Refused = "RewardNotification/textReward: Please check your internet connection";

    static bool Purchase(System.Exception e)
    {
        // An exception matches when its stack trace names a frame of one of these types, written
        // as the type name and a dot. A null stack trace gives null, which is not equal to true,
        // so it never matches.
        return new[] { "inAppUi", "Items", "GemInfo", "SaveData" }.Any(t => e.StackTrace?.Contains(t + ".") == true);
    }

    [Fact]
    public void ACoinPackIsPaidOnlyWhenTheStoreSaysPaid()
    {
        using var play = new Play();
        play.StartPlay();
        float coins = GameController.singletonInstance.coins;
        Assert.Equal("$0.99", play.Text("CoinPack/coinSpot/textCost"));
        Assert.Equal("100K Coins", play.Text("CoinPack/nameBG/textName"));

        // With no approval set, the output holds the refusal notice, and neither the coins nor the
        // saved key may change.
        Assert.Contains(Refused, play.Run("press CoinPack IAPPurhcaseItem"));
        Assert.Equal(coins, GameController.singletonInstance.coins);
        Assert.False(PlayerPrefs.HasKey("inapp"));

        // Coins are read again, so only what the approved press pays is measured against the
        // 100000.
        coins = GameController.singletonInstance.coins;
        IAP.testOnlyApproveNextPurchase = true;
        string shown = play.Run("press CoinPack IAPPurhcaseItem");
        Assert.Contains("RewardNotification/textReward: Successfully Purchased | 100000 Coins", shown);
        // (A coin quest may pay its reward on top in the same frame.)
        Assert.True(GameController.singletonInstance.coins >= coins + 100000);
        // The counter is compared with GameUi's own formatting of the live total, so a quest
        // payout in the same frame still matches.
        Assert.Equal(GameUi.singletonInstance.ConvertStr(GameController.singletonInstance.coins.ToString("n0")), play.Text("GameUi/textCoin"));
        Assert.Equal("True", PlayerPrefs.GetString("inapp"));
        Assert.True(Session.FindObject("UnityAdControl").GetComponent<AdMobBannerInterstitial>().noAd);
        Assert.DoesNotContain(Engine.exceptions, Purchase);
    }

    [Fact]
    public void AGemPackIsPaidOnlyWhenTheStoreSaysPaid()
    {
        using var play = new Play();
        play.Run("quit");
        PlayerPrefs.SetInt("ghbus0", 1);
        PlayerPrefs.Save();
        play.Restart();
        play.StartPlay();
        play.Run("press GemStoreManager", "wait 3");
        Assert.Equal("N/A", play.Text("gemPack0/textCost"));

        Assert.Contains(Refused, play.Run("press gemPack0 UseButton"));
        Assert.Equal("0", play.Text("GemStoreManager/textGem"));
        Assert.False(PlayerPrefs.HasKey("inapp"));

        IAP.testOnlyApproveNextPurchase = true;
        play.Run("press gemPack0 UseButton");
        Assert.Equal("10", play.Text("GemStoreManager/textGem"));
        Assert.Equal("True", PlayerPrefs.GetString("inapp"));
        Assert.True(Session.FindObject("UnityAdControl").GetComponent<AdMobBannerInterstitial>().noAd);
        Assert.DoesNotContain(Engine.exceptions, Purchase);
    }
}
