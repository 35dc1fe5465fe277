using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModesTests
{
    /// The exceptions thrown in these scripts (other areas' may still show up while being wired).
    static System.Collections.Generic.IEnumerable<System.Exception> Mine(params string[] scripts)
    {
        return Engine.exceptions.Where(e => scripts.Any(s => e.StackTrace.Contains(s)));
    }

    static bool Unlocked(string stage) { return Session.FindObject(stage).GetComponent<Button>().enabled; }

    [Fact]
    public void ChallengeStagesClearFailReplayAndKeepProgress()
    {
        using var play = new Play();
        play.StartPlay();
        play.Run("tap 3", "press ChallengeManager StartChallenge", "tap 2", "wait 3");
        Assert.Contains("is not enabled", play.Run("press stage2 UseButton"));

        // Stage 1 (its backdrop in place of the green one): 20 reps in 30 s against its boss pay its
        // 100 coins and open stage 2.
        play.Run("press stage1 UseButton", "wait 6");
        Assert.True(Session.FindObject("challBossController").activeSelf);
        Assert.False(Session.FindObject("activeOnGreen").activeSelf);
        play.Run("tap 100");
        Assert.Equal("Stage Clear!!", play.Text("textResultWinLose"));
        var boss = Session.FindObject("challBossController").GetComponent<challBossController>();
        Assert.Contains("Exit", boss.characters[boss.indexToLoad].GetComponent<Animator>().triggers);
        Assert.Contains(play.Text("textResultRank"), new[] { "S", "A", "B", "C", "D" });
        Assert.Equal("100", play.Text("GameUi/textCoin"));
        Assert.True(Unlocked("stage2"));
        Assert.False(Unlocked("stage3"));

        // Stage 2 left to time out: failed, no gems, no progress; a replay clears it.
        play.Run("press ChallengeManager CloseLevel", "wait 4", "press stage2 UseButton", "wait 40");
        Assert.Equal("Stage Failed", play.Text("textResultWinLose"));
        Assert.Equal("F", play.Text("stage2/textRank"));
        Assert.Equal("0", play.Text("GemStoreManager/textGem"));
        Assert.Equal(0f, GameController.singletonInstance.gem);
        Assert.Equal(2, PlayerGameStatus.singletonInstance.challengeManager.challengeLevel);
        play.Run("press ChallengeManager ReplayLevel", "wait 6", "tap 150");
        Assert.Equal("Stage Clear!!", play.Text("textResultWinLose"));
        Assert.Equal("5", play.Text("GemStoreManager/textGem"));
        Assert.Equal(5f, GameController.singletonInstance.gem);
        string rank = play.Text("stage2/textRank");
        Assert.Equal(play.Text("textResultRank"), rank);

        // Leaving a replay before its timer starts ends it: no late failure, the stage buttons stay.
        play.Run("press ChallengeManager ReplayLevel", "wait 1", "press ChallengeManager CloseLevel", "wait 40");
        Assert.False(Session.FindObject("ResultPage").activeSelf);
        Assert.True(Session.FindObject("stage1").activeInHierarchy);

        // Leaving a stage mid-level ends it: no late failure.
        play.Run("press ChallengeManager CloseLevel", "wait 4", "press stage1 UseButton", "wait 7", "press ChallengeManager CloseLevel", "wait 40");
        Assert.False(Session.FindObject("ResultPage").activeSelf);
        Assert.Equal("Stage Clear!!", play.Text("textResultWinLose"));

        // Back to normal lifting and the green backdrop, the boss gone.
        play.Run("press ChallengeManager EndChallenge", "wait 4", "tap 20");
        Assert.NotEqual("0 / 10", play.Text("GameUi/textSet"));
        Assert.False(Session.FindObject("challBossController").activeSelf);
        Assert.True(Session.FindObject("activeOnGreen").activeSelf);
        Assert.Empty(Mine("Challenge", "SceneArtAwareness", "challBoss"));

        play.Run("quit");
        play.Restart();
        Assert.True(Unlocked("stage2"));
        Assert.Equal(rank, play.Text("stage2/textRank"));
        Assert.True(Session.FindObject("stage1/textCleared").activeSelf);
    }

    [Fact]
    public void BonusRoundPlatesRaiseTheRankPayTheShownCoinsAndCoolDown()
    {
        using var play = new Play();
        // A saved game at level 20, where the round's coin reward is above 0, strong enough to lift.
        play.SavedGame(20, () =>
        {
            PlayerPrefs.SetFloat("dpc", 2000);
        });
        play.StartPlay();

        play.Run("press SurpriseEventManager EnterEvent");
        Assert.Equal("3", play.Text("textCountDown"));
        play.Run("wait 3");
        Assert.Equal("GO!", play.Text("textCountDown"));

        // The slowest player: each plate pressed only as it fades, a hit and never also a miss.
        var round = Session.FindObject("EventGameController").GetComponent<EventGameController>();
        float coins = 0;
        while (!round.sEventManager.isShowResult)
        {
            coins = GameController.singletonInstance.coins;
            foreach (GameObject go in round.listBlue.Where(p => p.activeInHierarchy))
            {
                var plate = go.GetComponent<EventPlateScript>();
                if (!plate.isHit && plate.plateType != EventPlateScript.PlateType.Bomb && plate.myImage.color.a < 1)
                    play.Run("press " + Session.Path(go.transform) + " ButtonHit");
            }
            play.Run("wait 0.03");
        }
        Assert.True(Session.FindObject("eventResultWindow").activeSelf);
        Assert.NotEqual("0", play.Text("eventResultWindow/textHit"));
        Assert.Equal("0", play.Text("eventResultWindow/textMissed"));
        Assert.Equal("A", play.Text("EventGameController/textRank"));
        Assert.NotEqual("0", play.Text("eventResultWindow/textToken"));
        Assert.Equal(play.Text("eventResultWindow/textToken"), GameUi.singletonInstance.ConvertStr((GameController.singletonInstance.coins - coins).ToString("n0")));

        // Back to lifting; the lobby counts down the 10 minutes, then the next round starts afresh.
        play.Run("press SurpriseEventManager TerminateEvent", "wait 4");
        Assert.False(Session.FindObject("EventGameController").activeSelf);
        Assert.True(Session.FindObject("event2").activeInHierarchy);
        Assert.StartsWith("9:5", play.Text("textTimeToEvent2"));
        string set = play.Text("GameUi/textSet");
        play.Run("tap 10");
        Assert.NotEqual(set, play.Text("GameUi/textSet"));
        play.Run("press SurpriseEventManager EnterEvent");
        Assert.False(Session.FindObject("EventGameController").activeSelf);
        play.Run("wait 600", "press SurpriseEventManager EnterEvent");
        Assert.True(Session.FindObject("EventGameController").activeSelf);
        Assert.Equal(101, round.rateValue);
        Assert.Equal(1f, round.timerMax);
        Assert.Empty(Mine("Event", "Plate"));
    }
}
