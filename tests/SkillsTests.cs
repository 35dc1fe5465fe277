/*
 * Drives one game through typed commands to check the tap skill: it stays locked and free to press
 * until the level-9 boss falls, then levels up for coins and multiplies tap power while it runs.
 * Its cooldown is then checked across a restart. Each SavedGame call restarts over the same save
 * folder, so the cooldown and skill levels carry forward while the level and listed prefs are
 * overwritten. The auto-power skill and the gem store's refresh are checked on the same run.
 */
using System;
using UnityEngine;
using Xunit;

public class SkillsTests
{
    /// <summary>
    /// An exception counts as this area's when its full text, stack trace included, mentions Skill,
    /// so other areas' exceptions don't fail this test.
    /// </summary>
    static bool Mine(Exception e) { return e.ToString().Contains("Skill"); }

    [Fact]
    public void ASkillUnlocksAtItsLevelMultipliesPowerForItsTimeAndItsCooldownOutlastsARestart()
    {
        using var play = new Play();
        // These prefs give the starting values the later assertions read, such as "100 TAP" and
        // "100 AUTO TAP".
        play.SavedGame(9, () =>
        {
            PlayerPrefs.SetFloat("c", 100000);
            PlayerPrefs.SetFloat("dpc", 100);
            PlayerPrefs.SetFloat("dps", 100);
        });
        play.StartPlay();
        play.Run("press DailyRewardManager CloseBox");
        Skills tapSkill = SkillManager.singletonInstance.skillList[0];
        Assert.False(tapSkill.gameObject.activeSelf);
        float coins = GameController.singletonInstance.coins;
        play.Run("press PowerTap UseItem");
        Assert.Equal("The skill is locked", play.Text("RewardNotification/textReward"));
        Assert.Equal(coins, GameController.singletonInstance.coins);

        // Beating the level-9 boss (23,700) unlocks the tap skill.
        PlayerStats.singletonInstance.dps = 5000;
        // Each pass enters the boss when its button shows and taps otherwise. The 600-pass bound
        // makes a stalled game fail on the asserts instead of hanging.
        for (int i = 0; i < 600 && PlayerStats.singletonInstance.level < 10; i++)
            play.Run(Session.FindObject("buttonEnterBoss").activeInHierarchy ? "press buttonEnterBoss" : "tap");
        // Auto power goes back to 100 after being raised for the boss fight, so the later "100
        // AUTO TAP" checks hold.
        PlayerStats.singletonInstance.dps = 100;
        Assert.Equal("Skill Unlocked!", play.Text("RewardNotification/textReward"));
        Assert.True(tapSkill.gameObject.activeSelf);
        play.Run("wait 0.2");
        Assert.Equal("2x TAP", play.Text("skillList0/textValue"));

        // Its item levels it up for coins.
        int spent = GameController.singletonInstance.coinsSpent;
        play.Run("press PowerTap UseItem", "wait 0.2");
        Assert.Equal(spent + 100, GameController.singletonInstance.coinsSpent);
        Assert.Equal("2", play.Text("PowerTap/textLvl"));
        Assert.Equal("3x TAP", play.Text("skillList0/textValue"));

        // Used, it triples tap power for its 5 s, then shows its cooldown and refuses.
        Assert.Equal("100 TAP", play.Text("GameUi/textDpc"));
        play.Run("press skillList0 UseSkill");
        Assert.Equal("300 TAP", play.Text("GameUi/textDpc"));
        // Waiting 5.2 s leaves a margin past the 5 s effect. By then the cooldown shows just under
        // five minutes, starting "4:5".
        play.Run("wait 5.2");
        Assert.Equal("100 TAP", play.Text("GameUi/textDpc"));
        Assert.StartsWith("4:5", play.Text("skillList0/textTime"));
        play.Run("press skillList0 UseSkill");
        Assert.Equal("100 TAP", play.Text("GameUi/textDpc"));

        // After a restart (now at level 15) the cooldown still runs; x2 auto power doubles it.
        play.SavedGame(15, () =>
        {
            PlayerPrefs.SetInt("ghbus0", 1);
            PlayerPrefs.SetFloat("gemsav", 5);
        });
        play.StartPlay();
        // The skill is pressed straight after the restart to show that the running cooldown still
        // refuses it.
        play.Run("press DailyRewardManager CloseBox", "press skillList0 UseSkill");
        Assert.StartsWith("4:5", play.Text("skillList0/textTime"));
        Assert.Equal("100 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal("100 AUTO TAP", play.Text("GameUi/textDps"));
        play.Run("press skillList1 UseSkill");
        Assert.Equal("200 AUTO TAP", play.Text("GameUi/textDps"));

        // The gem store's refresh ends the cooldown but not the running effect; used again, the
        // skill runs its full 5 s from then.
        play.Run("wait 1", "press GemStoreManager", "press refreshSkills UseButton", "press storePanel SetActive false", "wait 0.5");
        Assert.Equal("200 AUTO TAP", play.Text("GameUi/textDps"));
        // The 4 s and then 1.2 s waits bracket the 5 s run: power is still doubled at 4 s and back
        // to 100 at 5.2 s.
        play.Run("press skillList1 UseSkill", "wait 4");
        Assert.Equal("200 AUTO TAP", play.Text("GameUi/textDps"));
        play.Run("wait 1.2");
        Assert.Equal("100 AUTO TAP", play.Text("GameUi/textDps"));
        Assert.DoesNotContain(Engine.exceptions, Mine);
    }
}
