/*
 * Loads every QuestInfo asset under Resources/Database/Quests, sorts them by id and keeps them in
 * myQuestInfos, whose order is what questIndex values in requirements refer to. Awake builds the
 * prelaunched, completed and available sublists and only then overwrites each quest's state and
 * cycle from PlayerPrefs, so myCompletedQuests reflects the asset values rather than the saved
 * ones. Each FixedUpdate validates every prelaunched quest. A quest whose conditions all hold is
 * marked completed, announced through the QuestGUI notification and paid out, and then every
 * quest's state is saved. It relies on SaveData, QuestGUI, and the GameController and PlayerStats
 * singletons.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class QuestManager : MonoBehaviour {
    public QuestInfo questInfo;
    public List<QuestInfo> myQuestInfos;
    /// <summary>
    /// These lists are only appended to here, so they rely on Unity's serialization to exist.
    /// </summary>
    public List<QuestInfo> myPreLaunchedQuests;
    public List<QuestInfo> myCompletedQuests;
    public List<QuestInfo> myAvailableQuests;

    ScrollArea itemScrollArea;
    ScrollArea charScrollArea;

    /// <summary>
    /// Separates the state from the cycle in each saved PlayerPrefs value.
    /// </summary>
    public string stringSeperator = "*removed*";

    void Awake() {
        itemScrollArea = GetComponent<SaveData>().itemScrollContainer;
        charScrollArea = GetComponent<SaveData>().skinScrollContainer;
        GetQuests();
        LoadQuestData();
    }

    void GetQuests() {
        QuestInfo[] questInfos = System.Array.ConvertAll(Resources.LoadAll("Database/Quests/", typeof(QuestInfo)), o => (QuestInfo)o);
        myQuestInfos = new List<QuestInfo>(questInfos);
        myQuestInfos = myQuestInfos.OrderBy(go => go.id).ToList();
        // Assumes at least one quest asset; the quest with the lowest id becomes the current quest
        // and is reset to not started.
        questInfo = myQuestInfos[0];
        questInfo.questState = QuestStates.QuestNotStarted;
        GetPreLaunchedQuests();
        GetCompletedQuests();
        GetAvailQuests();

    }

    void GetPreLaunchedQuests() {
        for (int i = 0; i < myQuestInfos.Count; i++) {
            if (myQuestInfos[i].preLaunched == true) {
                myPreLaunchedQuests.Add(myQuestInfos[i]);
            }
        }
    }

    void GetAvailQuests() {
        for (int i = 0; i < myQuestInfos.Count; i++) {
            if (myQuestInfos[i].questUnavailable == false) {
                myAvailableQuests.Add(myQuestInfos[i]);
            }
        }
    }

    void GetCompletedQuests() {
        for (int i = 0; i < myQuestInfos.Count; i++) {
            if (myQuestInfos[i].questState == QuestStates.QuestCompleted) {
                myCompletedQuests.Add(myQuestInfos[i]);
            }
        }
    }
    void FixedUpdate() {
        CheckPrelaunchedQuests();
    }

    public string GetQuote() {
        // Players at level 2 or below get a fixed hint instead of a reward quote.
        if (PlayerStats.singletonInstance.level <= 2) {
            return " Tap to lift!";
        }
        int quoteQuestListNum = 0;
        for (int i = 0; i < myQuestInfos.Count; i++) {
            if (myQuestInfos[i].questUnavailable && myQuestInfos[i].questConditionList.Count>0) {
                // maxQuote and totalConditions both start at 0, so the first quest that is
                // unavailable and has at least one condition is taken; if none is found, quest 0
                // is used.
                int maxQuote = 0;
                int totalConditions=0;
                    if (maxQuote==totalConditions){
                        quoteQuestListNum=i;
                        break;                        

                    }

            }
        }
        string tempQuote =string.Empty;
        if (myQuestInfos[quoteQuestListNum].questRewardList.Count > 0) {

            // Random.Range with ints excludes the upper bound, so any index of the reward list can
            // come up.
            int randomNum =Random.Range(0,myQuestInfos[quoteQuestListNum].questRewardList.Count);


            tempQuote= myQuestInfos[quoteQuestListNum].questRewardList[randomNum].descriptions;
            return tempQuote;
                
        }
        return  "I have no quotes";
    }

    void CheckPrelaunchedQuests() {
        for (int i = 0; i < myPreLaunchedQuests.Count; i++) {
            ValidateQuestCompletion(myPreLaunchedQuests[i]);
        }
    }

    void LoadQuestData() {
        for (int i = 0; i < myQuestInfos.Count; i++) {
            QuestStates tempState = QuestStates.QuestNotStarted;
            // The key joins id and name, so id 3 with name "Lift" reads key "3Lift"; a missing key
            // returns an empty string.
            string data = PlayerPrefs.GetString(myQuestInfos[i].id + myQuestInfos[i].questName);
            // A saved value such as "QuestCompleted" + separator + "Once" splits into the state
            // name and the cycle name.
            string[] words = data.Split(new string[] { stringSeperator }, System.StringSplitOptions.RemoveEmptyEntries);
            QuestCycles tempCycle = QuestCycles.None;
            // With no saved data, the asset's own state and cycle are left untouched.
            if (words.Length < 1) {

                continue;
            }
            string stateName = words[0];
            // Expects both parts, as SaveQuestData writes them.
            string cycleName = words[1];

            // Unrecognised state names fall back to not started, and unrecognised cycle names fall
            // back to None.
            if (stateName == string.Empty || stateName == QuestStates.QuestNotStarted.ToString()) {
                tempState = QuestStates.QuestNotStarted;
            }
            if (stateName == QuestStates.QuestBegun.ToString()) {
                tempState = QuestStates.QuestBegun;
            }
            if (stateName == QuestStates.QuestInProgress.ToString()) {
                tempState = QuestStates.QuestInProgress;
            }
            if (stateName == QuestStates.QuestCompleted.ToString()) {
                tempState = QuestStates.QuestCompleted;
            }

            if (cycleName == QuestCycles.None.ToString()) {
                tempCycle = QuestCycles.None;
            }
            if (cycleName == QuestCycles.Once.ToString()) {
                tempCycle = QuestCycles.Once;
            }
            if (cycleName == QuestCycles.Cycle.ToString()) {
                tempCycle = QuestCycles.Cycle;
            }
            if (cycleName == QuestCycles.Choose.ToString()) {
                tempCycle = QuestCycles.Choose;
            }
            myQuestInfos[i].questCycles = tempCycle;
            myQuestInfos[i].questState = tempState;
        }
    }

    void SaveQuestData() {
        for (int i = 0; i < myQuestInfos.Count; i++) {
            string state = myQuestInfos[i].questState.ToString();
            string cycle = myQuestInfos[i].questCycles.ToString();
            // Every quest is written, not only the one that changed.
            PlayerPrefs.SetString(myQuestInfos[i].id + myQuestInfos[i].questName, state + stringSeperator + cycle);
        }

    }

    public void StartQuest(int value) {
        questInfo = myQuestInfos[value];
        questInfo.questState = QuestStates.QuestBegun;
    }

    /// <summary>
    /// Counts satisfied conditions and completes the quest only when the count equals the list
    /// length, so a quest with no conditions completes on its first check unless its cycle is None.
    /// </summary>
    public void ValidateQuestCompletion(QuestInfo myQuestInfo) {
        if (myQuestInfo.questCycles == QuestCycles.None) {
            return;
        }
        int satisfiedCondition = 0;
        for (int i = 0; i < myQuestInfo.questConditionList.Count; i++) {
            // A positive Coin value means holding at least that many coins. Zero or negative means
            // having spent its absolute value, so -500 is met once coinsSpent reaches 500.
            if (myQuestInfo.questConditionList[i].questCondition == QuestConditions.Coin) {

                if (GameController.singletonInstance.coins >= myQuestInfo.questConditionList[i].value && myQuestInfo.questConditionList[i].value > 0) {
                    satisfiedCondition += 1;
                }

                if (myQuestInfo.questConditionList[i].value <= 0) {
                    if (GameController.singletonInstance.coinsSpent >= Mathf.Abs(myQuestInfo.questConditionList[i].value)) {
                        satisfiedCondition += 1;
                    }


                }
            }
            if (myQuestInfo.questConditionList[i].questCondition == QuestConditions.Level) {
                if (PlayerStats.singletonInstance.level >= myQuestInfo.questConditionList[i].value) {
                    satisfiedCondition += 1;
                }

            }
            if (myQuestInfo.questConditionList[i].questCondition == QuestConditions.QuestCompleted) {
                int tempNumber = myQuestInfo.questConditionList[i].questIndex;
                // questIndex points into the id-sorted myQuestInfos.
                if (myQuestInfos[tempNumber].questState == QuestStates.QuestCompleted) {
                    satisfiedCondition += 1;
                }
            }
            if (myQuestInfo.questConditionList[i].questCondition == QuestConditions.Character) {
                int tempNumber = myQuestInfo.questConditionList[i].charIndex;
                if (charScrollArea.itemList[tempNumber].GetComponent<Items>().purchased == true) {
                    satisfiedCondition += 1;
                }
            }
            if (myQuestInfo.questConditionList[i].questCondition == QuestConditions.Killed) {
                print(GameController.singletonInstance.repDone);
                // Only the WeightRep kill type adds to the count, compared against repDone.
                if (myQuestInfo.questConditionList[i].myKillType == KillType.WeightRep) {
                    if (GameController.singletonInstance.repDone >= myQuestInfo.questConditionList[i].value) {
                        satisfiedCondition += 1;
                    }
                }
            }
        }
        if (satisfiedCondition == myQuestInfo.questConditionList.Count) {
            myQuestInfo.questState = QuestStates.QuestCompleted;
            print(myQuestInfo.questName + " quest completed");
            // Once turns into None, so the early return skips this quest afterwards. Cycle and
            // Choose stay as they are, so such a quest passes again on later steps while its
            // conditions hold.
            if (myQuestInfo.questCycles == QuestCycles.Once) {
                myQuestInfo.questCycles = QuestCycles.None;
            }
            GetComponent<QuestGUI>().questNotification.GetComponent<PopUpMenu>().popUpBool = true;
            // Resetting leaveTime to originaLeaveTime restarts the popup's display time for each
            // completion.
            GetComponent<QuestGUI>().questNotification.GetComponent<PopUpMenu>().leaveTime = GetComponent<QuestGUI>().questNotification.GetComponent<PopUpMenu>().originaLeaveTime;
            GetComponent<QuestGUI>().textQuestNotification.text = myQuestInfo.questName;
            for (int i = 0; i < myQuestInfo.questRewardList.Count; i++) {
                GetComponent<QuestGUI>().textQuestNotification.text += "\n";
                string text = string.Empty;
                // The reward value is formatted once for the message and parsed back for
                // UpdateCoin.
                string varValue = myQuestInfo.questRewardList[i].value.ToString();
                if (myQuestInfo.questRewardList[i].myReward == QuestRewards.Coin) {
                    text = "Coins";

                    GameController.singletonInstance.UpdateCoin(float.Parse(varValue));
                }
                if (myQuestInfo.questRewardList[i].myReward == QuestRewards.Character) {
                    int tempNumber = myQuestInfo.questRewardList[i].charIndex;
                    text = charScrollArea.itemList[tempNumber].GetComponent<Items>().itemName;
                    Debug.Log(charScrollArea.itemList[tempNumber].name);
                    charScrollArea.itemList[tempNumber].GetComponent<Items>().lockState = LockState.unlocked;
                    // Character rewards show only the item name, so the number is blanked.
                    varValue = string.Empty;
                    SaveData.singletonInstance.Save(tempNumber);
                }

                GetComponent<QuestGUI>().textQuestNotification.text += "Rewarded " + varValue + " " + text;
            }
            // Quest progress is persisted only here, when a quest completes.
            SaveQuestData();
        }
    }

}
