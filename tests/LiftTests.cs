/*
 * Checks the lifting loop by tapping in a Play session. Taps on the menu lift nothing, reps pay
 * coin bags, a missed boss can be entered again, and levels 21 and 51 show the grow animation.
 * Crits are turned off in two tests, so every tap adds the same and the rep and boss weights can
 * be pinned. Rep reads progress from the set counter, and TapsUntil counts how many taps a goal
 * took.
 */
using UnityEngine;
using Xunit;

public class LiftTests
{
    /// <summary>
    /// Parses the text before the first space of the set counter, so "3 / 10" gives 3.
    /// </summary>
    static int Rep(Play play) { return int.Parse(play.Text("GameUi/textSet").Split(' ')[0]); }

    /// Taps one at a time until done: how many it took.
    static int TapsUntil(Play play, System.Func<bool> done)
    {
        int taps = 0;
        // done is checked before each tap, so a goal already met returns 0. The cap of 200 ends a
        // goal that never comes true, and 200 is then returned.
        for (; taps < 200 && !done(); taps++) play.Run("tap");
        return taps;
    }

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

        play.Run("tap 80");
        Assert.Equal("Total Level: 2", play.Text("GameUi/textLevel"));
        play.Run("tap 150");
        Assert.True(Session.FindObject("bossTimer").activeSelf);
        // If the boss timer runs out before the boss is beaten, the timer hides and
        // buttonEnterBoss shows in its place.
        play.Run("wait 11");
        Assert.True(Session.FindObject("buttonEnterBoss").activeSelf);
        Assert.False(Session.FindObject("bossTimer").activeSelf);
        play.Run("press buttonEnterBoss", "wait 0.1");
        Assert.Equal(MonsterRepState.BossRep, PlayerGameStatus.singletonInstance.monsterRepState);
        Assert.True(Session.FindObject("bossTimer").activeSelf);

        // With dps raised, reps come without taps, so the ten seconds after leaving the boss must
        // count at least five on their own.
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
        // The loop taps one at a time and stops on the tap that brings the boss, so curRep can be
        // checked at exactly 10.
        for (int taps = 0; taps < 40 && PlayerGameStatus.singletonInstance.monsterRepState != MonsterRepState.BossRep; taps++) play.Run("tap");
        Assert.Equal(MonsterRepState.BossRep, PlayerGameStatus.singletonInstance.monsterRepState);
        Assert.Equal(10, PlayerGameStatus.singletonInstance.curRep);
        Assert.Equal("Total Level: 21", play.Text("GameUi/textLevel"));

        // At 51 the grown character is medium-sized, and a tap on the grow closes it.
        play.SavedGame(50, () => { PlayerPrefs.SetInt("cr", 10); PlayerPrefs.SetFloat("dpc", 1e12f); });
        play.StartPlay();
        play.Run("press buttonEnterBoss", "tap 3", "wait 1");
        // SavedGame starts a new session, so the GameController from the first run is fetched
        // again.
        game = GameController.singletonInstance;
        Assert.Equal("Total Level: 51", play.Text("GameUi/textLevel"));
        Assert.True(game.growChars[2].GetComponent<Animator>().GetBool("isMed"));
        // Pressing the grow object must close it and also end the pause.
        play.Run("press animationGrowObject", "wait 1");
        Assert.False(game.animationGrowObject.activeSelf);
        Assert.False(game.pausePlay);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void TheLevelOneBossTakesMoreTapsThanALevelOneRep()
    {
        using var play = new Play();
        play.StartPlay();
        PlayerStats.singletonInstance.criticalChance = 0; // no crits: every tap lifts the same
        int rep = TapsUntil(play, () => Rep(play) == 1);
        // A rep: 1 + level³ × lvlRateMulti, plus weightBase; a boss: 5 + level³ × lvlRateMulti ×
        // bossDifficultyRate, plus weightBase.
        Assert.Equal(1 + 1.2f + 3, GameController.singletonInstance.weight, 3);
        TapsUntil(play, () => PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep);
        // Here level³ is 1 and bossDifficultyRate is 25, so the boss weighs 5 + 30 + 3 = 38
        // against a rep's 5.2. That is over seven times as much, so more than five times the taps
        // is expected.
        Assert.Equal(5 + 1.2f * 25 + 3, GameController.singletonInstance.weight, 3);
        int boss = TapsUntil(play, () => PlayerStats.singletonInstance.level == 2);
        Assert.True(boss > 5 * rep, boss + " taps for the boss, " + rep + " for a rep");
    }

    [Fact]
    public void TheFirstRepAfterALevelUpWeighsTheNewLevelsRep()
    {
        using var play = new Play();
        play.StartPlay();
        PlayerStats.singletonInstance.criticalChance = 0;
        // The taps counted here include the level-1 reps and the boss. Only reaching level 2
        // matters.
        TapsUntil(play, () => PlayerStats.singletonInstance.level == 2);
        // A level-2 rep, not the boss just beaten.
        Assert.Equal(1 + 8 * 1.2f + 3, GameController.singletonInstance.weight, 3);
        // The level-2 rep weighs 13.6, and the test accepts 13 or 14 equal taps for it.
        Assert.InRange(TapsUntil(play, () => Rep(play) == 1), 13, 14);
    }
}
