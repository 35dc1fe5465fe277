/*
 * Quest definition asset that QuestManager loads from Resources, sorts by id and lists; questState
 * and questCycles are overwritten from PlayerPrefs and written back to it.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class QuestInfo : ScriptableObject {
    public int id;
    public QuestStates questState;

    public string questName = "Unnamed Quest";
    public List<QuestRequirement> questConditionList = new List<QuestRequirement>();
    public List<QuestReward> questRewardList = new List<QuestReward>();
    public QuestCycles questCycles = QuestCycles.Once;

    public bool canShow;

    public bool Removed;
    public bool preLaunched;
    public bool questUnavailable;
}
