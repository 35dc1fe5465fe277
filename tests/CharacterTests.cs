/*
 * Drives one saved game through scripted input and checks characters end to end: choosing one in
 * the carousel, being refused a locked one, buying, wearing, keeping it across a restart, and
 * skipping leg day. Each step is a Play.Run command, and the checks read labels, the
 * GameController and PlayerStats singletons, and the saved PlayerPrefs. A character's buff is
 * measured by OneTap, and each block ends by asserting that Engine.exceptions is empty.
 */
using UnityEngine;
using Xunit;

public class CharacterTests
{
    /// <summary>
    /// Replaces the save with one at the given level and coin count. The test also calls it midway
    /// to move to levels 100 and 101.
    /// </summary>
    static void SavedGame(Play play, int level, float coins)
    {
        play.SavedGame(level, () =>
        {
            PlayerPrefs.SetFloat("c", coins);
            PlayerPrefs.SetInt("tutstack", 4);
        });
    }

    /// How far one tap lifts the bar, in taps of the base damage.
    static float OneTap(Play play)
    {
        // Divides the bar's rise by dpc over weight, so a tap worth exactly the base damage reads
        // 1. The rise at 1.05 after robotcop is worn is what shows its buff taking effect.
        float before = PlayerAnimation.singletonInstance.powerTo;
        play.Run("tap");
        return (PlayerAnimation.singletonInstance.powerTo - before) * GameController.singletonInstance.weight / PlayerStats.singletonInstance.dpc;
    }

    [Fact]
    public void ChooseBuyAndWearACharacterThenSkipLegDayAtLevel101()
    {
        using var play = new Play();
        SavedGame(play, 5, 100000);
        play.StartPlay();
        // The last argument compares to three decimal places.
        Assert.Equal(1f, OneTap(play), 3);

        // The carousel opens on the worn character; dragging it one place on selects the next.
        play.Run("press characterButton UseButton");
        Assert.Equal("genericModel", play.Text("CharacterSelection/textCharacterName"));
        Assert.Equal("Purchased", play.Text("CharacterSelection/textCost"));
        // A drag of -230 moves the carousel one place on; the drag of -300 at the next step moves
        // one further, to riffRaff.
        play.Run("drag CharacterSelection -230");
        Assert.Equal("robotcop", play.Text("CharacterSelection/textCharacterName"));
        Assert.Equal("500", play.Text("CharacterSelection/textCost"));
        Assert.Equal("Buy", play.Text("CharacterSelection/textButtonBuy"));
        Assert.Equal(new Vector3(4, 4, 4), Session.FindObject("characterSet1/characterSet1").transform.localScale);

        // A locked character cannot be bought.
        int spent = GameController.singletonInstance.coinsSpent;
        // An unchanged coinsSpent proves the locked character was refused and nothing was charged.
        play.Run("drag CharacterSelection -300", "press buttonBuy");
        Assert.Equal("riffRaff", play.Text("CharacterSelection/textCharacterName"));
        Assert.Equal("The skill is locked", play.Text("RewardNotification/textReward"));
        Assert.Equal("Buy", play.Text("CharacterSelection/textButtonBuy"));
        Assert.Equal(spent, GameController.singletonInstance.coinsSpent);

        // Buying takes the price and shows it owned; Ok wears it, and the page closes.
        play.Run("drag CharacterSelection 300", "press buttonBuy");
        Assert.Equal("robotcop", play.Text("CharacterSelection/textCharacterName"));
        Assert.Equal("Purchased", play.Text("CharacterSelection/textCost"));
        Assert.Equal(spent + 500, GameController.singletonInstance.coinsSpent);
        // The wait gives the page time to close before its state is read.
        play.Run("press buttonOk", "wait 4.5");
        Assert.False(Session.FindObject("CharacterSelection").activeSelf);
        Assert.Equal(1, GameController.singletonInstance.curCharacterId);
        Assert.Equal(CharacterBuffs.One, PlayerStats.singletonInstance.characterBuffType);
        Assert.Equal(1.05f, OneTap(play), 3);

        // A new start wears it still: on the menu, in the carousel and in each tap.
        play.Run("quit");
        // Restart reloads from the saved PlayerPrefs, so what follows checks what was persisted.
        play.Restart();
        // The menu shows the parent object numbered by the worn character's id, which is 1 for
        // robotcop.
        Assert.True(Session.FindObject("allCharactersParent1").activeSelf);
        Assert.False(Session.FindObject("allCharactersParent0").activeSelf);
        play.StartPlay();
        Assert.Equal(1.05f, OneTap(play), 3);

        // Worn from the shop's character list, a character brings its buff at once.
        play.Run("press itemMenu ActivateSkinTab", "press genericModel UseItem");
        Assert.Equal(1f, OneTap(play), 3);
        play.Run("press robotcop UseItem");
        Assert.Equal(1.05f, OneTap(play), 3);
        play.Run("press characterButton UseButton");
        Assert.Equal("robotcop", play.Text("CharacterSelection/textCharacterName"));
        Assert.Equal("Purchased", play.Text("CharacterSelection/textCost"));
        Assert.Empty(Engine.exceptions);

        // Skipping leg day waits for level 101, then is a saved choice that thins the legs.
        SavedGame(play, 100, 0);
        CharacterSettingController settings = Session.FindObject("charSetControl").GetComponent<CharacterSettingController>();
        play.Run("press charSetControl ButtonSkipLeg");
        Assert.Equal("Skipp'n Leg Day unlocks at Level 101", play.Text("RewardNotification/textReward"));
        Assert.False(CharacterSettingController.isSkipLegDay);
        Assert.True(settings.lockLeg.activeSelf);
        SavedGame(play, 101, 0);
        settings = Session.FindObject("charSetControl").GetComponent<CharacterSettingController>();
        Assert.False(settings.lockLeg.activeSelf);
        Transform legs = Session.FindObject("Lifter").GetComponent<characterBodyParts>().lowerBody.transform;
        Assert.Equal(1f, legs.localScale.x);
        play.Run("press charSetControl ButtonSkipLeg");
        Assert.Equal(settings.legSprites[0], settings.buttonLeg.sprite);
        Assert.Equal(0.5f, legs.localScale.x);
        play.Run("quit");
        play.Restart();
        // After the skip and a restart, the saved leg-day setting reads 1/0/0/0 and the flag comes
        // back true.
        Assert.Equal("1/0/0/0", PlayerPrefs.GetString("charsetin"));
        Assert.True(CharacterSettingController.isSkipLegDay);
        // The short wait lets the restarted scene thin the legs before they are measured.
        play.Run("wait 0.1");
        Assert.Equal(0.5f, Session.FindObject("Lifter").GetComponent<characterBodyParts>().lowerBody.transform.localScale.x);
        Assert.Empty(Engine.exceptions);
    }
}
