/*
 * Walks the tutorial moments in one session. Reaching level 3 opens the item menu with a speech
 * bubble, and taps are held until four free TapPower upgrades. A level-9 save that reaches level
 * 10 offers the belt at no cost. At level 11 a milestone screen stops reps until its button is
 * pressed. LiftTo drives levels and Rep reads the current rep count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
    /// <summary>
    /// Takes the first space-separated token of the rep text, for example "3 / 10" gives 3.
    /// </summary>
    static int Rep(Play play) { return int.Parse(play.Text("GameUi/textSet").Split(' ')[0]); }

    /// Lifts, and fights the boss when it waits, until the level is reached.
    static void LiftTo(Play play, int level)
    {
        // At most 600 steps; each step presses the boss button when it is active in the hierarchy,
        // and otherwise taps.
        for (int i = 0; i < 600 && PlayerStats.singletonInstance.level < level; i++)
            play.Run(Session.FindObject("buttonEnterBoss").activeInHierarchy ? "press buttonEnterBoss" : "tap");
        // A short wait so the level text has updated before it is checked.
        play.Run("wait 0.1");
        Assert.Equal("Total Level: " + level, play.Text("GameUi/textLevel"));
    }

    [Fact]
    public void TapTutorialAtLevel3FreeBeltAtLevel10MilestoneAtLevel11()
    {
        using var play = new Play();
        play.StartPlay();
        LiftTo(play, 3);
        play.Run("wait 1");
        PopUpMenu itemMenu = Session.FindObject("itemMenu").GetComponent<PopUpMenu>();
        Assert.True(itemMenu.itemTab.activeSelf && itemMenu.popUpBool && itemMenu.myMenuIs == MenuTypes.items);
        Assert.True(itemMenu.DpcSpeech.activeSelf);
        play.Run("tap 5");
        // The held tutorial ignores taps, so the rep count stays 0.
        Assert.Equal(0, Rep(play));

        // The tutorial's tap upgrades are free and add their value once; the fourth ends the hold.
        Items tapPower = Session.FindObject("TapPower").GetComponent<Items>();
        // Expected DPC starts from the current value and gains one tapPower.value per free
        // upgrade.
        float dpc = PlayerStats.singletonInstance.dpc, coins = GameController.singletonInstance.coins;
        for (int i = 0; i < 4; i++)
        {
            // Touch stays disabled before each of the four presses; after the fourth, taps move
            // reps again.
            Assert.False(TouchInput.singletonInstance.canTouch);
            dpc += tapPower.value;
            play.Run("press TapPower UseItem");
            Assert.Equal(dpc, PlayerStats.singletonInstance.dpc);
        }
        Assert.Equal(coins, GameController.singletonInstance.coins);
        // The label is the float's default string followed by " TAP".
        Assert.Equal(dpc + " TAP", play.Text("GameUi/textDpc"));
        Assert.False(itemMenu.DpcSpeech.activeSelf);
        play.Run("tap 5");
        Assert.True(Rep(play) > 0);

        // A saved game at level 9 with strong taps: level 10 offers the first belt for free.
        play.SavedGame(9, () =>
        {
            PlayerPrefs.SetFloat("dpc", 10000000);
        });
        play.StartPlay();
        play.Run("press DailyRewardManager CloseBox");
        LiftTo(play, 10);
        Assert.True(Session.FindObject("beltIntro").activeSelf);
        Assert.Equal("This one is on us.\n Equip the belt and dominate!", play.Text("beltIntroText"));
        Assert.Equal("0", play.Text("LiftingBelt/coinSpot/textCost"));
        Assert.Equal(MenuTypes.equips, GameController.singletonInstance.popMenu.myMenuIs);
        coins = GameController.singletonInstance.coins;
        play.Run("press LiftingBelt UseItem");
        Assert.True(Session.FindObject("LiftingBelt").GetComponent<Items>().purchased);
        // Checked with >= because the belt costs 0 here.
        Assert.True(GameController.singletonInstance.coins >= coins);
        Assert.False(Session.FindObject("beltIntro").activeSelf);

        // Level 11 shows the milestone screen, which holds play until its button.
        LiftTo(play, 11);
        Assert.True(Session.FindObject("MileStone").activeSelf);
        Assert.Equal("10", play.Text("MileStone/levelText"));
        int rep = Rep(play);
        play.Run("tap 5");
        // With the milestone screen up, taps leave the rep count unchanged.
        Assert.Equal(rep, Rep(play));
        play.Run("press MileStone TurnOffTarget", "tap 5");
        Assert.False(Session.FindObject("MileStone").activeSelf);
        Assert.True(Rep(play) > rep);
        Assert.DoesNotContain(Engine.exceptions, e => new[] { "tutorial", "MarketScript", "MileStoneMananger", "GameController", "PopUpMenu" }
            .Any(t => e.StackTrace?.Contains(t + ".") == true));
    }
}
