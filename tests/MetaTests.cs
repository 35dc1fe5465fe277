/*
 * Exercises the systems around lifting: quests and their cups, the saved rep count, sign-in with
 * the leaderboard and achievements, the daily box, the promo code, the gift cooldown and the
 * vending machine. Most tests change the save between a quit and a Restart to prove what is kept
 * over a new start. Printed collects what is written to the console while commands run. Cup finds
 * a quest's cup, and NoneThrown checks the recorded exceptions.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MetaTests
{
    /// What the outside services' stand-ins print while the commands run.
    static string Printed(Play play, params string[] commands) { return Printed(() => play.Run(commands)); }

    static string Printed(Action run)
    {
        // The old writer is kept so that finally can put it back even when a command throws.
        // Without that, later tests would print into this StringWriter.
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { run(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    static cupScript Cup(int quest)
    {
        // Single throws unless exactly one active object has a cupScript with that quest id, so a
        // missing or doubled cup fails at once. Inactive objects are skipped.
        return Engine.Objects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<cupScript>())
            .Single(c => c != null && c.questInfoId == quest);
    }

    /// Nothing thrown on these paths (Items.Awake of rows other jobs are still wiring is left out).
    static void NoneThrown() { Assert.Empty(Engine.exceptions.Where(e => !(e.StackTrace ?? "").Contains("at Items.Awake()"))); }

    static Items Character(string name) { return Session.FindObject("scrollChar/scrollArea/" + name).GetComponent<Items>(); }

    [Fact]
    public void QuestCompletesOnItsConditionPaysOnceShowsDoneAndStaysDoneAfterARestart()
    {
        using var play = new Play();
        play.Run("wait 1");
        // Cup 3 turns complete once 1000 coins are held below, so it is checked as incomplete
        // before that.
        Assert.Same(Cup(3).incompleteSprite, Cup(3).thisImage.sprite);

        // Piggy Bank asks for 1000 coins held and pays 250.
        GameController.singletonInstance.UpdateCoin(1000);
        play.Run("wait 1");
        // From no coins, 1000 plus the 250 reward makes 1250, which the counter shows as "1.250K".
        Assert.Equal("1.250K", play.Text("GameUi/textCoin"));
        Assert.Equal("Piggy Bank\nRewarded 250 Coins", play.Text("SaveData/textQuestNotification"));
        Assert.True(Session.FindObject("SaveData/questNotification").GetComponent<PopUpMenu>().popUpBool);
        play.Run("press SaveData UpdateQuestGUI");
        // In the list, a completed quest is tagged black and an open one grey, by the colour tag
        // before its name.
        Assert.Contains("<color=#000000>Piggy Bank\n", play.Text("SaveData/listOfQuests"));
        Assert.Contains("<color=#7e7e7e>First Steps\nReach lvl 2", play.Text("SaveData/listOfQuests"));
        Assert.Same(Cup(3).completedSprite, Cup(3).thisImage.sprite);
        Assert.Same(Cup(0).incompleteSprite, Cup(0).thisImage.sprite);

        // A quest added after the save has no saved state: the later quests still load theirs.
        play.Run("quit");
        PlayerPrefs.DeleteKey("0First Steps");
        PlayerPrefs.Save();
        play.Restart();
        play.Run("wait 1");
        Assert.Equal("1.250K", play.Text("GameUi/textCoin"));
        Assert.Same(Cup(3).completedSprite, Cup(3).thisImage.sprite);

        // A goal in the billions reads as such in the list.
        Session.FindObject("SaveData").GetComponent<QuestManager>().myQuestInfos[1].questConditionList[0].value = -5000000000f;
        play.Run("press SaveData UpdateQuestGUI");
        Assert.Contains("Big Spender\nSpend 5B</color>", play.Text("SaveData/listOfQuests"));
        NoneThrown();
    }

    [Fact]
    public void RepsDoneAreKeptOverARestartAndCountForTheRepQuest()
    {
        using var play = new Play();
        play.StartPlay();
        play.Run("tap 12");
        int reps = GameController.singletonInstance.repDone;
        Assert.True(reps >= 2);
        play.Run("quit");
        play.Restart();
        // repDone after the restart must equal the count read before the quit.
        Assert.Equal(reps, GameController.singletonInstance.repDone);

        // Rep Counter asks for 50 reps: with 49 saved, the next rep completes it.
        play.Run("quit");
        PlayerPrefs.SetInt("rd", 49);
        PlayerPrefs.Save();
        play.Restart();
        play.StartPlay();
        // Twelve taps gave at least two reps above, so here they carry the count past 50.
        play.Run("tap 12");
        Assert.Equal("Rep Counter\nRewarded 100 Coins", play.Text("SaveData/textQuestNotification"));
    }

    [Fact]
    public void SignInSendsTheLevelAsScoreAndTheAchievementsFastTapsAndAMillionCoinsUnlock()
    {
        using var play = new Play();
        play.StartPlay();
        Assert.Equal("SIGN IN", play.Text("googleSign/textSign"));
        // Signed in, the taps reach level 2, and that level is the score ShowLeaderboard prints.
        play.Run("press googleSign UseButton", "tap 95");
        Assert.Equal("SIGN OUT", play.Text("googleSign/textSign"));
        Assert.Equal("Total Level: 2", play.Text("GameUi/textLevel"));
        Assert.Contains("leaderboard YOUR_LEADERBOARD_ID: Local Player best score 2", Printed(play, "press gameServiceController ShowLeaderboard"));
        play.Run("press googleSign UseButton");
        Assert.Equal("SIGN IN", play.Text("googleSign/textSign"));

        // Signed out, with the 9000-tap count done already: 150 taps within 15 s still unlock.
        play.Run("quit");
        PlayerPrefs.SetInt("is9000O", 1);
        PlayerPrefs.Save();
        play.Restart();
        play.StartPlay();
        for (int i = 0; i < 150; i++) play.Run("tap Lifter");
        play.Run("wait 10");
        // The saved "achrem" string holds ten slash-separated slots. While signed out, the fast
        // taps only mark the first slot, to be reported on the next sign-in.
        Assert.Equal("1/0/0/0/0/0/0/0/0/0", PlayerPrefs.GetString("achrem"));

        string printed = Printed(play, "press googleSign UseButton", "wait 4");
        Assert.Contains("achievement unlocked: ACHIEVEMENT_ID_0", printed);
        // The saved 9000-tap flag unlocks its own achievement on that sync.
        Assert.Contains("achievement unlocked: ACHIEVEMENT_ID_1", printed);
        Assert.Contains("achievement unlocked: ACHIEVEMENT_ID_5", Printed(() => GameController.singletonInstance.UpdateCoin(1000000)));
        // After the sign-in sync and the million coins, slots 0, 1 and 5 are set. These match the
        // three ids ShowAchievements prints.
        Assert.Equal("1/1/0/0/0/1/0/0/0/0", PlayerPrefs.GetString("achrem"));
        Assert.Contains("achievements unlocked (3): ACHIEVEMENT_ID_0, ACHIEVEMENT_ID_1, ACHIEVEMENT_ID_5",
            Printed(play, "press gameServiceController ShowAchievements"));
        NoneThrown();
    }

    [Fact]
    public void DailyBoxOfADayAgoIsClaimedThroughTheGiftOnlyOnce()
    {
        using var play = new Play();
        // The first start only starts the clock.
        Assert.False(Session.FindObject("dailyReward").activeSelf);
        play.Run("quit");
        // The saved start time is moved one day back, so the next start sees that a day has
        // passed.
        DateTime first = DateTime.Parse(PlayerPrefs.GetString("daiTmL"));
        PlayerPrefs.SetString("daiTmL", first.AddDays(-1).ToString());
        PlayerPrefs.Save();
        play.Restart();
        play.Run("wait 1");
        Assert.True(Session.FindObject("dailyReward/window").activeInHierarchy);
        Assert.Equal("Claim", play.Text("day1/textTimeLeft"));
        // Day 2 falls a day after day 1, so its countdown is just under 24 hours, and day 3 is
        // still two days off.
        Assert.Matches(@"^23:\d\d:\d\d$", play.Text("day2/textTimeLeft"));
        Assert.Equal("2 Days", play.Text("day3/textTimeLeft"));
        Assert.True(GameController.singletonInstance.pausePlay);

        // Claiming day 1 pays 500, shown both in the coin counter and as the gift's reward value.
        play.Run("press day1 ButtonUsed", "wait 3");
        Assert.Equal("500", play.Text("GameUi/textCoin"));
        Assert.Equal("500", play.Text("GiftManager/textRewardValue"));
        Assert.False(Session.FindObject("dailyReward/window").activeInHierarchy);
        Assert.False(GameController.singletonInstance.pausePlay);
        play.Run("wait 4");

        // A day later the window opens for day 2; day 1 stays claimed.
        play.Run("quit");
        PlayerPrefs.SetString("daiTmL", first.AddDays(-2).ToString());
        PlayerPrefs.Save();
        play.Restart();
        play.Run("wait 1");
        Assert.True(Session.FindObject("dailyReward/window").activeInHierarchy);
        Assert.Equal("Claimed", play.Text("day1/textTimeLeft"));
        Assert.Equal("Claim", play.Text("day2/textTimeLeft"));
        // Pressing the claimed day 1 again pays nothing: coins stay at 500 and the window stays
        // open.
        play.Run("press day1 ButtonUsed", "wait 3");
        Assert.Equal("500", play.Text("GameUi/textCoin"));
        Assert.True(Session.FindObject("dailyReward/window").activeInHierarchy);
        Assert.Matches(@"^23:\d\d:\d\d$", play.Text("day3/textTimeLeft"));

        // The device's culture changes while the game is away: the stored time reads the same.
        CultureInfo.CurrentCulture = new CultureInfo("th-TH");
        play.Run("pause", "resume", "wait 1");
        // Put back so that later tests parse under the invariant culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Matches(@"^23:\d\d:\d\d$", play.Text("day3/textTimeLeft"));
        NoneThrown();
    }

    [Fact]
    public void PromoCodeGivesCharacterTwoThroughTheGiftAndTheCouponBoxThenStaysClosed()
    {
        using var play = new Play();
        play.Run("wait 1");
        Assert.False(Session.FindObject("coupon/box").activeSelf);
        play.Run("press coupon RequestCoupon");
        Assert.True(Session.FindObject("coupon/box").activeSelf);

        // Both "nothing" and an empty field are submitted. Neither may show a state message, grant
        // the character or pay coins.
        play.Run("type coupon/box/field nothing", "press coupon Submit", "type coupon/box/field", "press coupon Submit", "wait 3");
        Assert.Equal("", play.Text("coupon/textState"));
        Assert.False(Character("goku").purchased);
        Assert.Equal("0", play.Text("GameUi/textCoin"));

        play.Run("type coupon/box/field promocode");
        // The field shows the typed code in capitals.
        Assert.Equal("PROMOCODE", play.Text("coupon/box/field"));
        play.Run("press coupon Submit", "wait 3");
        Assert.Equal("Vouncher Submitted", play.Text("coupon/textState"));
        Assert.Equal("goku", play.Text("GiftManager/textRewardValue"));
        Assert.True(Character("goku").purchased);
        play.Run("wait 4");
        Assert.False(Session.FindObject("scrollChar/scrollArea/goku/coinSpot").activeInHierarchy);

        play.Run("quit");
        play.Restart();
        play.Run("wait 1", "press coupon RequestCoupon");
        // After a restart, asking for the coupon again keeps the box closed, and the character
        // stays owned.
        Assert.False(Session.FindObject("coupon/box").activeSelf);
        Assert.True(Character("goku").purchased);
        NoneThrown();
    }

    [Fact]
    public void GiftOpensOnceItsCooldownHasRunPaysAndRestartsTheCooldown()
    {
        using var play = new Play();
        play.SavedGame(10);
        play.Run("wait 1");
        // On a fresh level-10 save the gift button starts disabled, and a press is refused with
        // that message.
        Assert.StartsWith("(GiftManager/buttonGift is not enabled)", play.Run("press buttonGift"));
        play.Run("wait 60");
        Assert.True(Session.FindObject("buttonGift").GetComponent<Button>().enabled);

        float coins = GameController.singletonInstance.coins;
        var lists = new[] { "scrollChar", "scrollCos" }.Select(l => Session.FindObject(l).GetComponent<ScrollArea>().itemList);
        // The gift may pay coins or unlock one item, so the coin total and the owned count over
        // both lists are taken before the press.
        int owned = lists.Sum(l => l.Count(i => i.GetComponent<Items>().purchased));
        play.Run("press buttonGift", "wait 2.5");
        Assert.NotEqual("", play.Text("GiftManager/textRewardValue"));
        Assert.True(GameController.singletonInstance.coins > coins || lists.Sum(l => l.Count(i => i.GetComponent<Items>().purchased)) == owned + 1);
        Assert.False(Session.FindObject("buttonGift").GetComponent<Button>().enabled);
        play.Run("wait 4");
        // The timer is read 2.5 + 4 = 6.5 seconds after the press. A cooldown of five minutes that
        // starts at the press would read 4:53.
        Assert.Matches(@"^4:5\d$", play.Text("GiftManager/timeText"));
        Assert.False(Session.FindObject("GiftManager/gift").activeSelf);
        NoneThrown();

        // A scene whose first cooldown is the field's own default, 0: the gift is ready at once.
        play.Run("quit");
        // The scene is built again over the same save folder, and currentSeconds is set to 0
        // before any frame runs.
        GameScene.Build(play.saveDir);
        GiftManager.singletonInstance.currentSeconds = 0;
        play.Run("wait 1");
        Assert.True(Session.FindObject("buttonGift").GetComponent<Button>().enabled);
    }

    [Fact]
    public void VendingMachinePaysTheTappedCardOnceThenReturnsToPlay()
    {
        using var play = new Play();
        play.SavedGame(10);
        play.Run("wait 1", "press buttonVend", "wait 5");
        // The machine shows nine cards, groupCard0 to groupCard8. Each must have a type assigned
        // once it has run for five seconds.
        var cards = Enumerable.Range(0, 9).Select(i => Session.FindObject("groupCard" + i).GetComponent<CardScript>()).ToList();
        Assert.DoesNotContain(cards, c => c.vendTypes == VendTypes.unassigned);
        // A coin card (else a gem card), whose payment shows in the counts.
        CardScript card = cards.OrderBy(c => c.vendTypes).First(c => c.vendTypes == VendTypes.coins || c.vendTypes == VendTypes.gems);
        bool isCoins = card.vendTypes == VendTypes.coins;
        float value = card.value, coins = GameController.singletonInstance.coins, gems = GameController.singletonInstance.gem;
        Assert.True(value > 0);

        // The card is tapped three times, half a second apart. The counts below prove it paid only
        // once.
        play.Run("tap " + card.name, "wait 0.5", "tap " + card.name, "wait 0.5", "tap " + card.name);
        Assert.All(Enumerable.Range(0, 9).Select(i => "groupCard" + i).Where(n => n != card.name), n => Assert.False(Session.FindObject(n).activeInHierarchy));
        Assert.True(card.textName.gameObject.activeInHierarchy);
        Assert.Equal(coins + (isCoins ? value : 0), GameController.singletonInstance.coins);
        Assert.Equal(gems + (isCoins ? 0 : value), GameController.singletonInstance.gem);

        // After six seconds the machine is closed, and three more seconds let play resume.
        play.Run("wait 6");
        Assert.False(Session.FindObject("vendController").activeSelf);
        play.Run("wait 3");
        Assert.False(GameController.singletonInstance.pausePlay);
        NoneThrown();
    }
}
