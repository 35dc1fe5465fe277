using UnityEngine;
using Xunit;

public class LevelPickerTests
{
    [Fact]
    public void LevelBadgeFollowsLevelUpsAndPickerSavesTheSelectedEntry()
    {
        using var play = new Play();
        play.Run("quit");
        PlayerPrefs.SetFloat("dpc", 10000000);
        PlayerPrefs.Save();
        play.Restart();
        play.StartPlay();
        Assert.Equal("1", play.Text("LevelScrollMenu/curLevel/levelSelected"));
        for (int i = 0; i < 100 && PlayerStats.singletonInstance.level < 2; i++)
            play.Run(Session.FindObject("buttonEnterBoss").activeInHierarchy ? "press buttonEnterBoss" : "tap");
        play.Run("wait 0.2");
        Assert.Equal("2", play.Text("LevelScrollMenu/curLevel/levelSelected"));

        // The picker selects the entry at its centre: the first, then the one dragged there.
        play.Run("press picker SetActive true");
        Assert.Equal("", play.Text("picker/lastSelectedText"));
        Assert.Equal("genericModel", play.Text("picker/itemText"));
        play.Run("drag picker/scrollArea -340", "wait 0.5");
        Assert.Equal("goku", play.Text("picker/itemText"));
        Assert.True(Session.FindObject("picker/scrollArea/goku").transform.localScale.x > 1f);
        Assert.Equal(0.8f, Session.FindObject("picker/scrollArea/genericModel").transform.localScale.x, 3);

        // Next saves the choice and asks for the next scene; the picker shows it at the next start.
        Assert.Contains("[load scene 1]", play.Run("press picker NextFunction"));
        play.Run("quit");
        play.Restart();
        play.Run("press picker SetActive true");
        Assert.Equal("goku", play.Text("picker/lastSelectedText"));
        Assert.Empty(Engine.exceptions);
    }

    [Fact]
    public void LevelStripHoldsAnEntryPerLevelAndWeightPickerSavesTheChosenWeight()
    {
        using var play = new Play();
        play.SavedGame(3, () => PlayerPrefs.SetFloat("dpc", 10000000));
        play.StartPlay();
        play.Run("press LevelScroll SetActive true", "wait 0.5");
        LevelScroll strip = Session.FindObject("LevelScroll").GetComponent<LevelScroll>();
        Assert.Equal(3, strip.itemList.Count);
        Assert.Equal("genericModel", play.Text("LevelScroll/itemText"));

        // Dragging one entry's width centres the second entry, the list's second character, which
        // grows; a level-up adds an entry.
        play.Run("drag LevelScroll/scrollArea -170", "wait 0.5");
        Assert.Same(strip.itemList[1], strip.selectedItem);
        Assert.Equal("robotcop", play.Text("LevelScroll/itemText"));
        Assert.True(strip.itemList[1].transform.localScale.x > 1f);
        for (int i = 0; i < 100 && PlayerStats.singletonInstance.level < 4; i++)
            play.Run(Session.FindObject("buttonEnterBoss").activeInHierarchy ? "press buttonEnterBoss" : "tap");
        play.Run("wait 0.5");
        Assert.Equal(4, strip.itemList.Count);

        // The weight picker saves the weight at its centre and asks for the next scene.
        play.Run("press LevelScroll SetActive false", "press weightPicker SetActive true", "drag weightPicker/scrollArea -170", "wait 0.5");
        Assert.Equal("Barbell", play.Text("weightPicker/itemText"));
        Assert.Contains("[load scene 1]", play.Run("press weightPicker NextFunction"));
        Assert.Equal("Barbell", PlayerPrefs.GetString("prefWeightSelected"));
        Assert.Empty(Engine.exceptions);
    }
}
