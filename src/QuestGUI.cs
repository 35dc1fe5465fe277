/*
 * Fills a UI Text with the quest list from the QuestManager on the same GameObject, and holds the
 * notification objects that QuestManager uses when a quest completes. UpdateQuestGUI rebuilds
 * listOfQuests in the showAll format, then shows or hides it according to listQuestTab, which
 * SetQuestTab sets from an integer index. Quests marked questUnavailable are left out of that
 * list. Each listed quest gets a rich-text color tag with its name and a one-line requirement
 * summary.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestGUI : MonoBehaviour {
    public Text listOfQuests;
    public Text listOfCompletedQuests;
    public Text listOfIncompletedQuests;
    QuestManager questManager;
    public ListQuestStates listQuestTab;

    public GameObject questContainer;
    public GameObject questNotification;
    public Text textQuestNotification;
    public bool showQuests;
    public ScrollArea skinInfo;

    void Start() {
        questManager = GetComponent<QuestManager>();

    }

    void FixedUpdate() {

    }

    public void UpdateQuestGUI() {
        SetTextListOfQuests(listOfQuests, ListQuestStates.showAll);
        // The text is rebuilt on every call, even when the tab hides it.
        if (listQuestTab == ListQuestStates.showAll) {
            listOfQuests.gameObject.SetActive(true);
        }
        else {
            listOfQuests.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-fetching the QuestManager lets this run even if Start has not yet run. The text is
    /// cleared first because every branch appends to it.
    /// </summary>
    void SetTextListOfQuests(Text textList, ListQuestStates questState) {
        questManager = GetComponent<QuestManager>();
        textList.text = string.Empty;
        for (int i = 0; i < questManager.myQuestInfos.Count; i++) {
            string showCompIncomp = string.Empty;

            if (questState == ListQuestStates.showAll) {
                if (questManager.myQuestInfos[i].questUnavailable == false) {
                    // Completed quests are drawn black and all others grey, inside a rich-text
                    // color tag that is closed at the end of the entry.
                    string incompleteColor = "#7e7e7e";
                    string completedColor = "#000000";
                    string questColor = string.Empty;
                    if (questManager.myQuestInfos[i].questState == QuestStates.QuestCompleted) {
                        questColor = completedColor;
                    }
                    else {
                        questColor = incompleteColor;
                    }
                    textList.text += "<color=" + questColor + ">";
                    textList.text += questManager.myQuestInfos[i].questName;
                    textList.text += "\n";
                    if (questManager.myQuestInfos[i].questConditionList.Count > 0) {
                        for (int j = 0; j < questManager.myQuestInfos[i].questConditionList.Count; j++) {
                            // Conditions are joined by commas. Level and Coin entries add a space
                            // after the comma and Character entries do not, so Level 5 then Coin
                            // -500 reads "Reach lvl 5, Spend " followed by the formatted 500.
                            if (j > 0) {
                                textList.text += ",";
                            }
                            if (questManager.myQuestInfos[i].questConditionList[j].questCondition == QuestConditions.Level) {
                                if (j > 0) {
                                    textList.text += " ";
                                }
                                textList.text += "Reach ";
                                textList.text += "lvl ";
                                textList.text += questManager.myQuestInfos[i].questConditionList[j].value.ToString();
                            }
                            if (questManager.myQuestInfos[i].questConditionList[j].questCondition == QuestConditions.Character) {
                                textList.text += "Unlock ";
                                // charIndex indexes skinInfo.itemList, so it must be within that
                                // list's range.
                                int itemNum = questManager.myQuestInfos[i].questConditionList[j].charIndex;
                                textList.text += skinInfo.itemList[itemNum].GetComponent<Items>().itemName + " ";
                            }
                            if (questManager.myQuestInfos[i].questConditionList[j].questCondition == QuestConditions.Coin) {
                                if (j > 0) {
                                    textList.text += " ";
                                }
                                textList.text += "Spend ";
                                // Spending conditions hold zero or negative values, so Abs turns
                                // -500 into "500" before GameUi.simplifiedMyCurrency formats it.
                                string tempValue = Mathf.Abs(questManager.myQuestInfos[i].questConditionList[j].value).ToString();
                                tempValue = GameUi.simplifiedMyCurrency(tempValue);
                                textList.text += tempValue;
                            }
                        }
                    }
                    textList.text += "</color>";
                    textList.text += "\n";
                    textList.text += "\n";
                }


            }
            // The showCompleted and showIncomplete branches print the bare name and let the check
            // below append a status word; within this class only showAll is passed.
            if (questState == ListQuestStates.showCompleted) {
                if (questManager.myQuestInfos[i].questState == QuestStates.QuestCompleted) {
                    showCompIncomp = "Completed";
                    textList.text += questManager.myQuestInfos[i].questName;
                }
            }
            if (questState == ListQuestStates.showIncomplete) {
                if (questManager.myQuestInfos[i].questState != QuestStates.QuestCompleted) {
                    showCompIncomp = "Incompleted";
                    textList.text += questManager.myQuestInfos[i].questName;
                }
            }
            // showCompIncomp stays empty in showAll mode, so no status suffix or extra newline is
            // added there.
            if (showCompIncomp.Length > 0) {
                textList.text += " " + showCompIncomp;
                textList.text += "\n";
            }

        }
    }

    public void SetQuestTab(int value) {
        // The names array only supplies the count. Value i selects the i-th enum member in
        // declaration order, and a value outside the range leaves listQuestTab unchanged.
        string[] names = System.Enum.GetNames(typeof(ListQuestStates));
        ListQuestStates[] statesName = (ListQuestStates[])System.Enum.GetValues(typeof(ListQuestStates));

        for (int i = 0; i < names.Length; i++) {
            if (value == i) {

                listQuestTab = statesName[i];
            }
        }
    }

    public void QuestToggle() {
        showQuests = !showQuests;
    }
}
