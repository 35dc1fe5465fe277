/*
 * Shows the current quest in UI Text fields. Each OnGUI call re-reads the QuestManager on the same
 * object, writes the first two quest names and the current quest's state, then lists the quest's
 * requirements and rewards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class QuestManagerGUI : MonoBehaviour {
    public QuestManager questManager;
    public QuestInfo questInfo;
    public List<QuestInfo> myQuestInfos;
    public Text textReward, textRequirement, textState, textQ1, textQ2;
    /// <summary>
    /// testing quest
    /// </summary>
    void OnGUI() {
        questManager = GetComponent<QuestManager>();
        myQuestInfos = questManager.myQuestInfos;
        questInfo = questManager.questInfo;
        // Needs at least two quests loaded.
        textQ1.text = myQuestInfos[0].questName;
        textQ2.text = myQuestInfos[1].questName;

        textState.text = questInfo.questState.ToString();
        textRequirement.text = string.Empty;
        ShowReward();
        // Only Level, Coin, Killed and QuestCompleted conditions are listed; Character conditions
        // add nothing.
        for (int i = 0; i < questInfo.questConditionList.Count; i++) {
            if (questInfo.questConditionList[i].questCondition == QuestConditions.Level
             || questInfo.questConditionList[i].questCondition == QuestConditions.Coin) {
                // The name and value run together, so Level 5 shows as "Level5".
                textRequirement.text += questInfo.questConditionList[i].questCondition.ToString() + questInfo.questConditionList[i].value + "\n";
            }

            if (questInfo.questConditionList[i].questCondition == QuestConditions.Killed) {
                textRequirement.text += "KILL : " + questInfo.questConditionList[i].value + "\n";
                textRequirement.text += "MONSTER : " + questInfo.questConditionList[i].myMonsterType + "\n";
                textRequirement.text += " MAP : " + questInfo.questConditionList[i].myMapArea + "\n";
            }

            if (questInfo.questConditionList[i].questCondition == QuestConditions.QuestCompleted) {
                int tempNumber = questInfo.questConditionList[i].questIndex;
                // questIndex refers to the id-sorted quest list.
                textRequirement.text += "Need to finish quest ---- " + myQuestInfos[tempNumber].questName + "\n";
            }


        }

    }

    /// <summary>
    /// Reads questInfo, which OnGUI sets before calling this. Text, Coin and Level rewards are
    /// listed and other reward kinds are skipped; the text is cleared first because OnGUI can run
    /// several times a frame.
    /// </summary>
    public void ShowReward() {
        textReward.text = string.Empty;
        for (int i = 0; i < questInfo.questRewardList.Count; i++) {
            if (questInfo.questRewardList[i].myReward == QuestRewards.Text) {

                textReward.text += questInfo.questRewardList[i].descriptions + "\n";
            }
            if (questInfo.questRewardList[i].myReward == QuestRewards.Coin) {

                textReward.text += questInfo.questRewardList[i].value + "Coins \n";
            }
            if (questInfo.questRewardList[i].myReward == QuestRewards.Level) {

                textReward.text += questInfo.questRewardList[i].value + "Levels \n";
            }
        }
    }
}
