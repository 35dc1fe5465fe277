/*
 * Checks a bought hero end to end from a level-5 save with one auto damage and some gems: its coin
 * price, its extra auto damage, a level-up, and its skill bought with gems, used once and then
 * held on cooldown. Growth of the progress bar over equal waits is the measure that the hero lifts
 * on its own.
 */
using System;
using UnityEngine;
using Xunit;

public class HeroesTests
{
    /// <summary>
    /// Any exception whose text mentions Hero counts against the test; others are ignored.
    /// </summary>
    static bool Mine(Exception e) { return e.ToString().Contains("Hero"); }

    static float Bar() { return GameUi.singletonInstance.fillBar.fillAmount; }

    [Fact]
    public void AHeroIsBoughtLiftsOnItsOwnLevelsUpAndUsesItsSkillOnce()
    {
        using var play = new Play();
        // A saved game at level 5 with an auto lifter and some gems.
        play.SavedGame(5, () =>
        {
            PlayerPrefs.SetFloat("c", 1000);
            PlayerPrefs.SetFloat("dps", 1);
            PlayerPrefs.SetFloat("gemsav", 15);
            PlayerPrefs.SetInt("ghbus0", 1);
        });
        play.StartPlay();
        play.Run("press DailyRewardManager CloseBox", "press itemMenu ActivateHeroesTab");
        Assert.Equal(MenuTypes.heroes, GameController.singletonInstance.popMenu.myMenuIs);
        Assert.Equal("1 AUTO TAP", play.Text("GameUi/textDps"));
        // Bar growth over five seconds with only the player's auto damage, the baseline for the
        // check after buying.
        float bar = Bar();
        play.Run("wait 5");
        float alone = Bar() - bar;

        // Buying hero 0 takes its cost and shows it; it adds its value to the auto damage.
        HeroInfo coach = Session.FindObject("heroesContainer0").GetComponent<HeroInfo>();
        float coins = GameController.singletonInstance.coins;
        Assert.Equal("100", play.Text("Coach/coinSpot/textCost"));
        play.Run("press Coach UseItem", "wait 1");
        Assert.Equal(coins - 100, GameController.singletonInstance.coins);
        Assert.True(coach.model.activeInHierarchy);
        Assert.Equal("3 AUTO TAP", play.Text("GameUi/textDps"));
        bar = Bar();
        play.Run("wait 5");
        Assert.True(Bar() - bar > 2 * alone, "the hero lifts on its own timer");

        // A level raises its value.
        coins = GameController.singletonInstance.coins;
        play.Run("press Coach UseItem", "wait 0.1");
        Assert.Equal("2", play.Text("Coach/textLvl"));
        Assert.StartsWith("5", play.Text("Coach/valueSpot/textValue"));
        Assert.Equal("6 AUTO TAP", play.Text("GameUi/textDps"));
        // The level-up costs the same 100 as the purchase did.
        Assert.Equal(coins - 100, GameController.singletonInstance.coins);

        // The gem store unlocks its skill, which runs for its duration, then shows its cooldown
        // and refuses another use.
        Assert.False(HeroesManager.singletonInstance.buttonSkills[0].activeInHierarchy);
        play.Run("press GemStoreManager", "press heroSkill0 UseButton", "press storePanel SetActive false", "wait 1.1");
        Assert.True(HeroesManager.singletonInstance.buttonSkills[0].activeInHierarchy);
        play.Run("press heroesContainer0 UseSkill", "wait 1");
        Assert.True(coach.sfxInfo.activeSelf);
        Assert.Equal(0.25f, PlayerStats.singletonInstance.h0Skill);
        play.Run("wait 30");
        Assert.False(coach.sfxInfo.activeSelf);
        Assert.Equal(0, PlayerStats.singletonInstance.h0Skill);
        // Thirty seconds after use the skill's effect has ended but its fill is still short of
        // full. The stored mhsk0 key and the refused second use show that the cooldown is still
        // running.
        Assert.InRange(coach.skillFillImage.fillAmount, 0.9f, 0.96f);
        Assert.True(PlayerPrefs.HasKey("mhsk0"));
        play.Run("press heroesContainer0 UseSkill", "wait 1");
        Assert.False(coach.sfxInfo.activeSelf);
        Assert.DoesNotContain(Engine.exceptions, Mine);
    }
}
