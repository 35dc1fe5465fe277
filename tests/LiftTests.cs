using UnityEngine;
using Xunit;

public class LiftTests
{
    static int Rep(Play play) { return int.Parse(play.Text("GameUi/textSet").Split(' ')[0]); }

    [Fact]
    public void TapsLiftRepsPayCoinsTheBossLevelsUpAndAutoLifts()
    {
        using var play = new Play();
        play.Run("tap 5");
        Assert.Equal(0, Rep(play));
        play.StartPlay();
        play.Run("tap 12");
        Assert.True(Rep(play) >= 2);
        Assert.True(Session.FindObject("coinBagContainer0").activeSelf);
        play.Run("swipe coinBagContainer0");
        Assert.NotEqual("0", play.Text("GameUi/textCoin"));

        play.Run("tap 60");
        Assert.Equal("Total Level: 2", play.Text("GameUi/textLevel"));
        play.Run("tap 150");
        Assert.True(Session.FindObject("bossTimer").activeSelf);
        play.Run("wait 11");
        Assert.True(Session.FindObject("buttonEnterBoss").activeSelf);
        Assert.False(Session.FindObject("bossTimer").activeSelf);
        play.Run("press buttonEnterBoss", "wait 0.1");
        Assert.Equal(MonsterRepState.BossRep, PlayerGameStatus.singletonInstance.monsterRepState);
        Assert.True(Session.FindObject("bossTimer").activeSelf);

        PlayerStats.singletonInstance.dps = 1000;
        play.Run("press buttonLeaveBoss", "wait 10");
        Assert.True(Rep(play) >= 5);
        Assert.Empty(Engine.exceptions);
    }
}
