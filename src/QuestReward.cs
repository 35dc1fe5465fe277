/*
 * One quest reward asset. QuestManager pays Coin rewards by value and unlocks Character rewards by
 * charIndex, and GetQuote shows descriptions.
 */
using UnityEngine;

[System.Serializable]
public class QuestReward : ScriptableObject {
    public int id;
    public string rewardName;
    public string descriptions;
    public QuestRewards myReward;
    public VariableType myVar;
    public float value;
    public int itemIndex;
    public int charIndex;
    public bool lockCharacter;
    public LockState lockState;
}
