/*
 * Exercises the settings menu. Escape opens it, and its sound toggle silences every playing
 * AudioSource. Its link buttons grant a gem and hide themselves, and its quit button writes the
 * save before ending the session. Helpers detect sound by scanning all engine objects and the
 * toggle's state by its icon sprite. A helper also captures console output around a command. The
 * test restarts midway to check that the sound choice and the hidden link persist, then turns
 * sound back on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    /// Taps until the rep counter moves.
    static void LiftARep(Play play)
    {
        string before = play.Text("GameUi/textSet");
        // Taps one at a time, at most 40 times, until the rep text changes.
        for (int i = 0; i < 40 && play.Text("GameUi/textSet") == before; i++) play.Run("tap");
        Assert.NotEqual(before, play.Text("GameUi/textSet"));
    }

    /// <summary>
    /// The null-conditional treats objects with no AudioSource as silent, so only a source that is
    /// really playing counts.
    /// </summary>
    static bool AnySoundPlaying() { return Engine.Objects().Any(g => g.GetComponent<AudioSource>()?.isPlaying == true); }

    static bool IconShowsOff()
    {
        GameObject icon = Session.FindObject("menuSetting/buttonSound");
        // Compares sprite references, so the icon must be the exact off sprite held by the sound
        // component.
        return icon.GetComponent<Image>().sprite == icon.GetComponent<sound>().iconSoundOff;
    }

    static string Printed(Play play, string command)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        // Returns the captured console text followed by Run's own changes; the finally block
        // restores Console.Out even if Run throws.
        try { string changes = play.Run(command); return printed + changes; }
        finally { Console.SetOut(console); }
    }

    [Fact]
    public void SoundToggleBackKeyLinksAndQuit()
    {
        using var play = new Play();
        play.StartPlay();
        LiftARep(play);
        Assert.True(Session.FindObject("repClearedSound").GetComponent<AudioSource>().isPlaying);

        play.Run("key Escape");
        Assert.True(Session.FindObject("menuSetting").activeSelf);
        Assert.True(Session.FindObject("menuSetting").GetComponent<PopUpMenu>().popUpBool);

        play.Run("wait 1.5", "press buttonSound");
        Assert.False(Session.FindObject("SoundManager").activeSelf);
        Assert.True(IconShowsOff());
        LiftARep(play);
        Assert.False(AnySoundPlaying());

        string output = Printed(play, "press linkFacebook GoToFacebookPage");
        Assert.Contains("[open URL] fb://page/000000000000000", output);
        // The gem counter reads "1" after following the Facebook link, and the link then hides.
        Assert.Equal("1", play.Text("GemStoreManager/textGem"));
        Assert.False(Session.FindObject("linkFacebook").activeSelf);
        Assert.Contains("is not enabled", play.Run("press linkRate"));

        // The choice and the liked page survive a restart; pressing the toggle again turns sound on.
        play.Run("quit");
        play.Restart();
        Assert.False(Session.FindObject("SoundManager").activeSelf);
        Assert.True(IconShowsOff());
        play.StartPlay();
        // The daily reward box is closed first, because the start after the restart shows it.
        play.Run("press DailyRewardManager CloseBox");
        LiftARep(play);
        Assert.False(AnySoundPlaying());
        play.Run("key Escape");
        Assert.False(Session.FindObject("linkFacebook").activeSelf);
        play.Run("press buttonSound");
        Assert.True(Session.FindObject("SoundManager").activeSelf);
        Assert.False(IconShowsOff());
        LiftARep(play);
        Assert.True(Session.FindObject("repClearedSound").GetComponent<AudioSource>().isPlaying);

        // Quitting from the menu ends the host after saving, the away time included.
        Assert.Contains("[quit]", play.Run("press TouchInput QuitApp"));
        Assert.True(play.session.Ended);
        string saved = File.ReadAllText(Path.Combine(play.saveDir, "playerprefs.json"));
        Assert.Contains("\"tmme\"", saved);
        // The saved file is read as JSON text, checking the "tmme" key and a 0 value for "sinfo".
        Assert.Contains("\"sinfo\": 0", saved);
        // Matches stack traces against these names so that only failures from the settings, sound
        // and link code fail the test.
        Assert.DoesNotContain(Engine.exceptions, e => new[] { "SoundManager", "sound.", "soundListener", "GoToLink", "TouchInput", "PopUpMenu" }
            .Any(t => e.StackTrace?.Contains(t) == true));
    }
}
