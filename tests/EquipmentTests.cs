using UnityEngine;
using Xunit;

public class EquipmentTests
{
    static AccessoryManager Slots { get { return AccessoryManager.singletonInstance; } }

    /// The piece each slot shows: the index of its one active child, or -1.
    static int Shown(GameObject slot)
    {
        for (int i = 0; i < slot.transform.childCount; i++) if (slot.transform.GetChild(i).gameObject.activeSelf) return i;
        return -1;
    }

    static bool WornOn(GameObject slot, GameObject bodyPart) { return slot.activeInHierarchy && slot.transform.parent == bodyPart.transform; }

    [Fact]
    public void BuyEquipSwapUnequipAndStillWornAfterRestart()
    {
        using var play = new Play();
        play.SavedGame(5, () =>
        {
            PlayerPrefs.SetFloat("c", 600);
            PlayerPrefs.SetInt("tutstack", 4);
        });
        play.StartPlay();
        play.Run("press itemMenu ActivateEquipTab");
        characterBodyParts lifter = Session.FindObject("Lifter").GetComponent<characterBodyParts>();

        // Buying the belt takes its price (a spending quest may pay some back) and puts it on:
        // the HUD tap damage gains its +5.
        float coins = GameController.singletonInstance.coins;
        int spent = GameController.singletonInstance.coinsSpent;
        play.Run("press LiftingBelt UseItem", "wait 0.2");
        Assert.Equal(spent + 500, GameController.singletonInstance.coinsSpent);
        Assert.True(GameController.singletonInstance.coins < coins);
        Assert.Equal("6 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal(0, Shown(Slots.accWaistSlot));
        Assert.True(WornOn(Slots.accWaistSlot, lifter.lowerBody));
        Assert.False(Session.FindObject("LiftingBelt/coinSpot").activeSelf);

        // Too few coins for the power belt: nothing bought, the belt stays on.
        play.Run("press PowerBelt UseItem", "wait 0.2");
        Assert.False(Session.FindObject("PowerBelt").GetComponent<Items>().purchased);
        Assert.Equal("6 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal(0, Shown(Slots.accWaistSlot));

        // With coins, the power belt takes the belt's place and its +20 replaces the +5.
        GameController.singletonInstance.UpdateCoin(100000);
        play.Run("press PowerBelt UseItem", "wait 0.2");
        Assert.Equal("21 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal(1, Shown(Slots.accWaistSlot));

        // Gloves add auto damage on both hands; taking them off removes it.
        play.Run("press GripGloves UseItem", "wait 0.2");
        Assert.Equal("3 AUTO TAP", play.Text("GameUi/textDps"));
        Assert.True(WornOn(Slots.accGloveLSlot, lifter.forearmLeft) && WornOn(Slots.accGloveRSlot, lifter.forearmRight));
        play.Run("press GripGloves UseItem", "wait 0.2");
        Assert.Equal("0 AUTO TAP", play.Text("GameUi/textDps"));
        Assert.False(Slots.accGloveLSlot.transform.IsChildOf(lifter.transform));

        // Unequipping the power belt removes its stat; equipping it again costs nothing.
        play.Run("press PowerBelt UseItem", "wait 0.2");
        Assert.Equal("1 TAP", play.Text("GameUi/textDpc"));
        Assert.False(Slots.accWaistSlot.transform.IsChildOf(lifter.transform));
        spent = GameController.singletonInstance.coinsSpent;
        play.Run("press PowerBelt UseItem", "press GripGloves UseItem", "press BaseballCap UseItem", "wait 0.2");
        Assert.Equal(spent + 200, GameController.singletonInstance.coinsSpent);
        Assert.Equal(1, Shown(Slots.accHeadSlot));
        Assert.True(WornOn(Slots.accHeadSlot, lifter.head));
        Assert.Equal("21 TAP", play.Text("GameUi/textDpc"));

        // A new start wears the same pieces with the same stats.
        play.Run("quit");
        play.Restart();
        play.StartPlay();
        lifter = Session.FindObject("Lifter").GetComponent<characterBodyParts>();
        Assert.Equal(spent + 200, GameController.singletonInstance.coinsSpent);
        Assert.Equal("21 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal("3 AUTO TAP", play.Text("GameUi/textDps"));
        Assert.Equal(1, Shown(Slots.accWaistSlot));
        Assert.Equal(1, Shown(Slots.accHeadSlot));
        Assert.True(WornOn(Slots.accWaistSlot, lifter.lowerBody) && WornOn(Slots.accHeadSlot, lifter.head) && WornOn(Slots.accGloveLSlot, lifter.forearmLeft));
        Assert.False(Session.FindObject("PowerBelt/coinSpot").activeSelf);

        // C takes off what is worn, and its stats with it.
        play.Run("press itemMenu ActivateEquipTab", "key C", "wait 0.2");
        Assert.False(Slots.accessoryWasitOn || Slots.accessoryGlovesOn);
        Assert.Equal("1 TAP", play.Text("GameUi/textDpc"));
        Assert.Equal("0 AUTO TAP", play.Text("GameUi/textDps"));
        Assert.Empty(Engine.exceptions);
    }
}
