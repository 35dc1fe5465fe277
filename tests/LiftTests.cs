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

    [Fact]
    public void Levels21And51ShowTheGrowHoldPlayAndCloseIt()
    {
        using var play = new Play();
        // A saved level-20 game at its boss, lifting a rep in two taps, wearing character 2.
        play.SavedGame(20, () =>
        {
            PlayerPrefs.SetInt("cr", 10); PlayerPrefs.SetFloat("dpc", 10000000); PlayerPrefs.SetString("tut1", "done"); PlayerPrefs.SetInt("sc", 2);
        });
        play.StartPlay();
        play.Run("press buttonEnterBoss", "tap 3", "wait 1");
        GameController game = GameController.singletonInstance;
        Assert.Equal("Total Level: 21", play.Text("GameUi/textLevel"));
        Assert.True(game.animationGrowObject.activeSelf);
        Assert.True(game.growChars[2].activeSelf);
        Assert.True(game.growChars[2].GetComponent<Animator>().GetBool("isSmall"));
        play.Run("tap 5");
        Assert.Equal(0, Rep(play));

        // It leaves by itself; then ten reps bring the level-21 boss.
        play.Run("wait 8");
        Assert.False(game.animationGrowObject.activeSelf);
        Assert.False(game.growChars[2].activeSelf);
        for (int taps = 0; taps < 40 && PlayerGameStatus.singletonInstance.monsterRepState != MonsterRepState.BossRep; taps++) play.Run("tap");
        Assert.Equal(MonsterRepState.BossRep, PlayerGameStatus.singletonInstance.monsterRepState);
        Assert.Equal(10, PlayerGameStatus.singletonInstance.curRep);
        Assert.Equal("Total Level: 21", play.Text("GameUi/textLevel"));

        // At 51 the grown character is medium-sized, and a tap on the grow closes it.
        play.SavedGame(50, () => { PlayerPrefs.SetInt("cr", 10); PlayerPrefs.SetFloat("dpc", 1e12f); });
        play.StartPlay();
        play.Run("press buttonEnterBoss", "tap 3", "wait 1");
        game = GameController.singletonInstance;
        Assert.Equal("Total Level: 51", play.Text("GameUi/textLevel"));
        Assert.True(game.growChars[2].GetComponent<Animator>().GetBool("isMed"));
        play.Run("press animationGrowObject", "wait 1");
        Assert.False(game.animationGrowObject.activeSelf);
        Assert.False(game.pausePlay);
        Assert.Empty(Engine.exceptions);
    }
}
