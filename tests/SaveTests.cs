/*
 * Checks that progress survives a restart, both through the local save file and through a cloud
 * snapshot restored on a fresh install. Each test builds a Play session and seeds a save through a
 * Relaunch callback. It then drives the game with scripted commands such as "tap", "press", "wait"
 * and "quit", and compares HUD texts and singleton state before and after Restart. Values to
 * compare later are captured into locals before quitting. Every test ends by asserting that
 * Engine.exceptions is empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using Xunit;

public class SaveTests
{
    /// A saved game at level 4 with coins and a strong tap, so a level goes by in a few taps.
    static void StrongAtLevel4()
    {
        // Passed to Relaunch as its setup step, so these prefs are in place when the relaunched
        // game loads.
        PlayerPrefs.SetInt("tl", 4);
        PlayerPrefs.SetInt("cl", 4);
        PlayerPrefs.SetFloat("c", 50000);
        PlayerPrefs.SetFloat("dpc", 1000);
    }

    /// <summary>
    /// These paths double as dictionary keys when the whole HUD is snapshotted before a restart and
    /// compared wholesale after it.
    /// </summary>
    static readonly string[] Hud = { "GameUi/textLevel", "GameUi/textSet", "GameUi/textCoin", "GameUi/textDpc", "GameUi/textDps", "GemStoreManager/textGem" };

    /// <summary>
    /// Reads state from the Items component rather than from displayed text, so a display that
    /// disagrees with the stored level or purchase flag still fails.
    /// </summary>
    static Items Item(string path) { return Session.FindObject(path).GetComponent<Items>(); }

    /// Plays to the next level, then taps a few reps of it.
    static void LevelUpAndLift(Play play, int level)
    {
        // Taps in bursts of five, at most 20 bursts (100 taps), stopping once the target level is
        // reached; the bound makes a game that never levels fail the assertion below rather than
        // hang.
        for (int i = 0; i < 20 && PlayerStats.singletonInstance.level < level; i++) play.Run("tap 5");
        // An exact text match, so overshooting the target level also fails here.
        Assert.Equal("Total Level: " + level, play.Text("GameUi/textLevel"));
        // Extra taps after the level-up leave the rep counter non-zero, so a restored rep count is
        // actually tested rather than a fresh "0 / 10".
        play.Run("tap 4");
    }

    [Fact]
    public void LevelCoinsGemsItemsAndTheWornCharacterSurviveARestart()
    {
        using var play = new Play();
        play.Relaunch(StrongAtLevel4);
        play.StartPlay();
        // The save starts at level 4, so this is a single level-up.
        LevelUpAndLift(play, 5);
        // Gems are granted directly; the HUD snapshot then expects exactly "3".
        GameController.singletonInstance.AddGem(3);
        // The character is pressed twice; afterwards curCharacterId must be 1, and after the
        // restart the "sc" pref must be 1 and the coin spot hidden.
        play.Run("press scrollItem/scrollArea/AutoTap UseItem",
            "press scrollChar/scrollArea/robotcop UseItem", "press scrollChar/scrollArea/robotcop UseItem",
            "press scrollHeroes/scrollArea/Coach UseItem",
            "press scrollEquip/scrollArea/LiftingBelt UseItem", "wait 1");
        Assert.Equal("2", play.Text("scrollItem/scrollArea/AutoTap/textLvl"));
        Assert.Equal(1, GameController.singletonInstance.curCharacterId);
        Assert.True(HeroesManager.singletonInstance.heroesPurchaseState[0]);
        Assert.True(AccessoryManager.singletonInstance.accessoryWasitOn);
        // Passes play.Text as a method group, so each entry maps a HUD path to its current text.
        var before = Hud.ToDictionary(t => t, play.Text);
        Assert.NotEqual("0 / 10", before["GameUi/textSet"]);
        Assert.Equal("3", before["GemStoreManager/textGem"]);
        Assert.Empty(Engine.exceptions);

        play.Run("quit");
        play.Restart();
        // Waits 1.5 s after the restart so the loaded values reach the HUD before it is compared.
        play.Run("wait 1.5");
        foreach (string text in Hud) Assert.Equal(before[text], play.Text(text));
        Assert.Equal("2", play.Text("scrollItem/scrollArea/AutoTap/textLvl"));
        // Checks the component's itemLevel as well as the label read just above, so both the
        // display and the stored level must come back.
        Assert.Equal(2, Item("scrollItem/scrollArea/AutoTap").itemLevel);
        Assert.True(Item("scrollChar/scrollArea/robotcop").purchased);
        // A bought character hides its price spot, so this checks that the UI was rebuilt from the
        // purchase flag, not only that the flag was set.
        Assert.False(Session.FindObject("scrollChar/scrollArea/robotcop/coinSpot").activeSelf);
        Assert.Equal(1, GameController.singletonInstance.curCharacterId);
        Assert.Equal(1, PlayerPrefs.GetInt("sc"));
        Assert.True(HeroesManager.singletonInstance.heroesPurchaseState[0]);
        Assert.True(Item("scrollEquip/scrollArea/LiftingBelt").purchased);
        Assert.True(AccessoryManager.singletonInstance.accessoryWasitOn);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void SignedInProgressIsSavedToTheCloudAndRestoredOnANewDevice()
    {
        using var play = new Play();
        play.Relaunch(StrongAtLevel4);
        play.StartPlay();
        Assert.True(Session.FindObject("googlePrompt").activeSelf);
        // Keeps the text returned by this press, because the notice check below has to cover both
        // this press and the next 5 s.
        string shown = play.Run("press googlePrompt Yes");
        Assert.True(Prime31.PlayGameServices.isSignedIn());
        Assert.False(Session.FindObject("googlePrompt").activeSelf);
        // Nothing in the cloud yet: no restore offer, and no notice about it either.
        Assert.DoesNotContain("No Data Cached", shown + play.Run("wait 5"));
        Assert.False(Session.FindObject("restoreBox").activeSelf);

        // Each level-up saves to the cloud; the save prompt saves what was bought since.
        LevelUpAndLift(play, 5);
        GameController.singletonInstance.AddGem(2);
        play.Run("press scrollItem/scrollArea/AutoTap UseItem", "press scrollHeroes/scrollArea/Coach UseItem",
            "press cloudSave PromptCheck", "press PromptManager UseButton");
        Assert.False(Session.FindObject("PromptManager").activeSelf);
        var before = Hud.ToDictionary(t => t, play.Text);
        // Coins are kept as a raw float and later compared with >=, because they are left out of
        // the exact HUD comparison after the restore.
        float coins = GameController.singletonInstance.coins;
        play.Run("quit");

        // A new device: no local save. Signing in finds the cloud save and offers it.
        File.Delete(Path.Combine(play.saveDir, "playerprefs.json"));
        // With the prefs file gone, the restart comes up at level 1, signed out, and with no
        // restore box until sign-in.
        play.Restart();
        play.Run("wait 1");
        Assert.Equal("Total Level: 1", play.Text("GameUi/textLevel"));
        Assert.False(Prime31.PlayGameServices.isSignedIn());
        Assert.False(Session.FindObject("restoreBox").activeSelf);
        play.Run("press googlePrompt Yes");
        Assert.True(Session.FindObject("restoreBox").activeSelf);
        Assert.Equal("A saved game was found on Google Play. Restore it?", play.Text("restoreBox/restoreText"));
        // ChooseType 0 only moves the box to the confirmation text; ChooseType 2 then loads the
        // snapshot and closes the box.
        play.Run("press RestoreWarning ChooseType 0");
        Assert.Equal("Are you sure?", play.Text("restoreBox/restoreText"));
        Assert.Contains("Data loaded", play.Run("press RestoreWarning ChooseType 2", "wait 1"));
        Assert.False(Session.FindObject("restoreBox").activeSelf);
        // Only level, DPS and gems are compared exactly; coins, reps and the tap text are left
        // out.
        foreach (string text in new[] { "GameUi/textLevel", "GameUi/textDps", "GemStoreManager/textGem" })
            Assert.Equal(before[text], play.Text(text));
        // The coins come back, and the quests, kept on the device only, pay their rewards again.
        Assert.True(GameController.singletonInstance.coins >= coins);
        // The upgrade is the second in the list: it comes back on its own row, not on the first.
        Assert.Equal(2, Item("scrollItem/scrollArea/AutoTap").itemLevel);
        Assert.Equal(1, Item("scrollItem/scrollArea/TapPower").itemLevel);
        Assert.True(HeroesManager.singletonInstance.heroesPurchaseState[0]);
        // Only the first hero was bought, so the second must stay false after the restore.
        Assert.False(HeroesManager.singletonInstance.heroesPurchaseState[1]);
        Assert.Empty(Engine.exceptions);

        // The restore is saved locally: the next start resumes it.
        play.Run("quit");
        play.Restart();
        // Checked straight after the restart with no wait, which shows the restore was written
        // into the local save.
        Assert.Equal(before["GameUi/textLevel"], play.Text("GameUi/textLevel"));
        Assert.Equal("2", play.Text("scrollItem/scrollArea/AutoTap/textLvl"));
        Assert.True(HeroesManager.singletonInstance.heroesPurchaseState[0]);
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void ACloudSaveWithFewerCharactersRestoresTheOthersAsNotBought()
    {
        using var play = new Play();
        play.Relaunch(StrongAtLevel4);
        play.StartPlay();
        play.Run("press scrollChar/scrollArea/robotcop UseItem");
        Assert.True(Item("scrollChar/scrollArea/robotcop").purchased);
        // A level-6 cloud save from a version that listed only the first character.
        string[] fields = SaveData.singletonInstance.GenerateStrToSaveForRestoration().Split("*^t*");
        // Field 2 is set to "6"; the restore is then expected to show "Total Level: 6".
        fields[2] = "6";
        // Cuts field 10 just after its first "*^it*" marker and drops everything that followed it.
        fields[10] = fields[10].Substring(0, fields[10].IndexOf("*^it*") + "*^it*".Length);
        // The relaunch setup writes the rebuilt string into cloud.json as a JSON object with a
        // snapshot property.
        play.Relaunch(() => File.WriteAllText(Path.Combine(play.saveDir, "cloud.json"),
            JsonSerializer.Serialize(new { snapshot = string.Join("*^t*", fields) })));
        play.Run("wait 1", "press googlePrompt Yes", "press RestoreWarning ChooseType 0");
        Assert.Contains("Data loaded", play.Run("press RestoreWarning ChooseType 2", "wait 1"));
        Assert.Equal("Total Level: 6", play.Text("GameUi/textLevel"));
        // The character was bought before the restore and is absent from the cut field, so the
        // restore must reset it to not bought.
        Assert.False(Item("scrollChar/scrollArea/robotcop").purchased);
        play.Run("quit");
        play.Restart();
        // Still not bought after a restart, which shows the reset was also saved locally.
        Assert.False(Item("scrollChar/scrollArea/robotcop").purchased);
        Assert.Empty(Engine.exceptions);
    }
}
