/*
 * One quest condition asset; questCondition decides which fields QuestManager reads, such as value
 * for Coin, Level and Killed, or charIndex and questIndex.
 */
using UnityEngine;

[System.Serializable]
public class QuestRequirement : ScriptableObject {
    public int id;
    public MonsterType myMonsterType;

    public string reqName = "Requirement Label";
    public QuestConditions questCondition;
    public float value;

    public int itemIndex;
    public int charIndex;
    public int questIndex;
    public MapArea myMapArea;
    public KillType myKillType;
}
