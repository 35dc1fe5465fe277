using System.Linq;
using UnityEngine;
using Xunit;

/// A typed command does only what a player could do on the screen.
public class HostTests
{
    [Fact]
    public void OnlyShownButtonsArePressedAndWhatAppearsToTapIsPrinted()
    {
        using var play = new Play();
        play.StartPlay();
        // A callback that the game or the store calls itself is no button: nothing bought, no level.
        Assert.Contains("(no button of scrollItem/scrollArea/CoinPack calls IAPUseItem)", play.Run("press CoinPack IAPUseItem"));
        Assert.Contains("(no button of PlayerStats calls LevelUp)", play.Run("press PlayerStats LevelUp"));
        Assert.False(PlayerPrefs.HasKey("inapp"));
        Assert.Equal(1, PlayerStats.singletonInstance.level);
        // What isn't shown can't be pressed, nor a panel shown that no button shows.
        Assert.Contains("(GameController/rewardCoinButton is not shown)", play.Run("press rewardCoinButton"));
        Assert.Contains("(no button shows or hides GameController/rewardCoinButton)", play.Run("press rewardCoinButton SetActive true"));
        Assert.Contains("+ PlayerGameStatus/coinBagContainer/coinBagContainer0\n", play.Run("tap 10"));

        // The bonus round's plates: refused in the countdown, then printed as they appear, a bomb
        // as a bomb; a shown plate pressed counts.
        play.Run("press SurpriseEventManager EnterEvent");
        Assert.Contains("is not shown", play.Run("press groupBlue0 ButtonHit"));
        var round = Session.FindObject("EventGameController").GetComponent<EventGameController>();
        string shown = play.Run("wait 5.5");
        var plates = round.listBlue.Where(p => p.activeInHierarchy).Select(p => p.GetComponent<EventPlateScript>()).ToList();
        Assert.NotEmpty(plates);
        foreach (EventPlateScript plate in plates)
            Assert.Contains("+ " + Session.Path(plate.transform) + (plate.plateType == EventPlateScript.PlateType.Bomb ? " (bomb)" : " (plate"), shown);
        play.Run("press " + Session.Path(plates.First(p => p.plateType != EventPlateScript.PlateType.Bomb).transform) + " ButtonHit");
        Assert.Equal(1, round.hitCounted);
    }
}
