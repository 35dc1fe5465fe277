/*
 * Runs the challenge mode: it opens a challenge page, runs one timed level, grades the result and
 * saves ranks and progress in PlayerPrefs. StartChallenge moves challengeStates from notStarted to
 * started, and StartChallengeLevel moves it to inLevel. BeginLevel then StartGameTimer run the
 * level, and CountRep or the timer running out ends it through CalculateResult. CloseLevel returns
 * to the page, and EndChallenge goes back to normal play, where notStarted is set again 3 s later.
 * Entry points check canEnterLevel, which DisableEnteringLevel clears for 3 or 6 seconds after
 * each transition. Stage ranks live in levelInfo, saved as one separator-joined string under
 * "cld", and the unlocked stage lives under "cllvl".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class ChallengeManager : MonoBehaviour {
    public challBossController chaBossController;
    public Manager_Leaderboard mLeaderboard;
    /// <summary>
    /// Highest stage whose first win still pays a reward. Awake loads it from "cllvl", and
    /// CalculateResult compares it with stageInProcess and raises it by one after that win.
    /// </summary>
    public int challengeLevel = 1;

    /// <summary>
    /// Set true on entering the page and after a result, and set false when a level begins or
    /// replays or the challenge ends.
    /// </summary>
    public bool dontAdvanceAnimation = false;

    public Animator challengeAnim;
    public ChallengeStates challengeStates;
    public ScrollRect challengeTreeScroll;

    public PlayerAnimation playerAnimation;
    public PlayerGameStatus playerGameStatus;
    public SceneArtAwareness sceneMananger;

    public GameObject[] hideTheseOnActive;
    public GameObject[] levelUI;

    /// <summary>
    /// Background index saved by ChangeToLevelBackground just before switching, and restored by
    /// SetBackToNormal.
    /// </summary>
    private int bgIndexWas = 0;

    public float timeBeginChallengePage;
    public float timeChangeToLevelBackground;
    public float timeDisableNormalUI = 2;
    public float timeBeforeLevelBegins = 2;
    public float timeCloseChallenge = 2;
    public float timePageHide = 1;
    public Button closeChallengeButton;

    public Coroutine   challengeStartCoroutine;
    public Coroutine               disableNormalCorutine;
    public Coroutine                   backToNormalCoroutine;
    public Coroutine   beginLevelCoroutine;
    public Coroutine   gameTimerCoroutine;

    /// <summary>
    /// Gate read by StartChallenge, StartChallengeLevel, CloseLevel and EndChallenge.
    /// DisableEnteringLevel clears it and sets it again after its wait.
    /// </summary>
    public bool           canEnterLevel = false;
    public Coroutine disableEnteringLevelCourtine;

    public float   weight;
    /// <summary>
    /// Reps done in the current level; CountRep keeps it between 0 and repMax.
    /// </summary>
    public int     repCur               = 0;
    public int    repMax               = 150;
    public Text textRep;

    public tutorial tut;

    /// <summary>
    /// Stage being played, compared with challengeLevel to decide whether the win pays a reward.
    /// </summary>
    public int            stageInProcess;
    public GameObject     allButtons;
    /// <summary>
    /// Level being played; its 1-based stageNumber selects the levelInfo slot, so stage 1 is index
    /// 0.
    /// </summary>
    public ChallengeLevelInfo thisLevelInfo;
    public GameObject TapMeter;
    public GameObject GameObjectivePage;
    public GameObject ResultPage;
    public bool            boolWin;
    public Text textResultWinLose;
    public Text           textResultTotalRep;
    public Text           textResultTps;
    public Text           textResultRank;
    public Image            imageRewardImage;
    public Text           textRewardValue;
    public GameObject     rewardSection;
    public GameObject     buttonReplay;

    public float    levelTimer;
    public float    levelTimerMax;
    public bool    levelTimerActive;
    public Image levelFillBar;

    /// <summary>
    /// One rank string per stage ("S" to "F", or empty when none is stored), kept in the same order
    /// as levelInfoScripts.
    /// </summary>
    public List<string> levelInfo;
    public List<ChallengeLevelInfo> levelInfoScripts;
    public string             seperatorStage = "*stg*";
    public string             seperatorInfo = "*stifo*";
    public int                bgToSetIndex;
    /// <summary>
    /// Acts only from notStarted. Any earlier opening coroutine is stopped first, so two never run
    /// at once, and entry is then blocked for 3 s.
    /// </summary>
    public void StartChallenge() {
        if(!canEnterLevel){
            return;
        }
        if(challengeStates == ChallengeStates.notStarted){
            if(challengeStartCoroutine != null){
                StopCoroutine(challengeStartCoroutine);
            }
            challengeStartCoroutine = StartCoroutine(StartChallengeIenum());

            StartCoroutine(DisableEnteringLevel(true));
        }
    }
    /// <summary>
    /// The stored stage and ranks are loaded before any other method of this object runs on them.
    /// </summary>
    void Awake(){
        if(PlayerPrefs.HasKey("cllvl")){
            challengeLevel = PlayerPrefs.GetInt("cllvl");
        }
        LoadChallengeInfo();
    }
    /// <summary>
    /// After 2 seconds, counts down in 0.05 s ticks, so levelTimerMax 20 is 400 ticks. The fill bar
    /// shows remaining time as a 0..1 fraction. The loop ends when time runs out or when
    /// CalculateResult or CloseLevel clears levelTimerActive.
    /// </summary>
    IEnumerator StartGameTimer(){
        yield return new WaitForSeconds(2);
        levelTimer = levelTimerMax;
        levelTimerActive = true;
        while(levelTimerActive){
            yield return new WaitForSeconds(0.05f);
            levelTimer -= 0.05f;
            levelFillBar.fillAmount = levelTimer/levelTimerMax;
            if(levelTimer <= 0){
                LevelFailed();
                levelTimerActive = false;
            }
        }
    }
    /// <summary>
    /// isShort true blocks entry for 3 s and false blocks it for 6 s.
    /// </summary>
    IEnumerator DisableEnteringLevel(bool isShort){
        canEnterLevel = false;
        if(!isShort){
            yield return new WaitForSeconds(6);
        }else{
            yield return new WaitForSeconds(3);
        }
        canEnterLevel = true;
    }
    /// <summary>
    /// A boss fight in progress is ended before the page opens.
    /// </summary>
    IEnumerator StartChallengeIenum(){
        if(playerGameStatus.monsterRepState == MonsterRepState.BossRep){
            playerGameStatus.HandleFightBoss(false);
        }
        dontAdvanceAnimation = true;
        StartCoroutine(EnterChallengeAnimation());
        challengeStates = ChallengeStates.started;

        // Waits a frame at a time until the player's current action flag is set. If it never is,
        // the player stays in its state and the normal UI is not hidden.
        while(!playerAnimation.actionBool){
            yield return null;
        }
        yield return new WaitForSeconds(0.1f);
        ReturnPlayerToIdle();

        if(disableNormalCorutine != null){
            StopCoroutine(disableNormalCorutine);
        }
        disableNormalCorutine = StartCoroutine(DisableNormal());
    }
    /// <summary>
    /// Halts lifting: the game goes to its waiting state, touch is switched off, power values are
    /// zeroed and idle starts. The reset trigger's name is the lift style's string followed by
    /// activeValue's string.
    /// </summary>
    public void ReturnPlayerToIdle(){
        playerAnimation.forceDeadLift = true;
        playerGameStatus.myGameState = GameState.WaitingState;
        TouchInput.singletonInstance.canTouch = false;
        playerAnimation.actionBool = false;
        playerAnimation.power = 0;
        playerAnimation.mover = 0;
        playerAnimation.powerTo = 0;
        playerAnimation.StartCoroutine("callIdle");
        playerAnimation.charAnimator.ResetTrigger(playerAnimation.myLiftStyles.ToString() + playerAnimation.activeValue.ToString());
    }
    /// <summary>
    /// CloseLevel also uses this to bring the state from inLevel back to started once
    /// timeBeginChallengePage has passed.
    /// </summary>
    IEnumerator EnterChallengeAnimation(){
        yield return new WaitForSeconds(timeBeginChallengePage);
        challengeAnim.SetBool("isChallenge",true);
        challengeTreeScroll.enabled = true;
        challengeStates = ChallengeStates.started;
    }
    IEnumerator DisableNormal(){
        yield return new WaitForSeconds(timeDisableNormalUI);
        DisableNormalUI();
    }
    IEnumerator ChangeToLevelBackground(){
        yield return new WaitForSeconds(timeChangeToLevelBackground);
        // The index is read just before the switch so that SetBackToNormal can restore the
        // background the player had.
        bgIndexWas = sceneMananger.bgIndex;
        sceneMananger.SetChallengeBackground(bgToSetIndex);
    }
    public void DisableNormalUI(){
        foreach(GameObject obj in hideTheseOnActive){
            obj.SetActive(false);
        }
    }
    public void EnableNormalUI(){
        foreach(GameObject obj in hideTheseOnActive){
            obj.SetActive(true);
        }
    }
    public void EnableLevelUI(){
        foreach(GameObject obj in levelUI){
            obj.SetActive(true);
        }
    }
    public void DisableLevelUI(){
        foreach(GameObject obj in levelUI){
            obj.SetActive(false);
        }
    }
    public void HideChallengePage(){
        StartCoroutine(HideChallengePageIEnum());
    }
    IEnumerator HideChallengePageIEnum(){
        yield return new WaitForSeconds(timePageHide);
        challengeAnim.SetBool("isChallenge",false);
    }
    /// <summary>
    /// The background change starts before the state check, so it is queued whenever the gate is
    /// open. The level itself starts only from the started state.
    /// </summary>
    public void StartChallengeLevel(){
        if(!canEnterLevel){
            return;
        }
        StartCoroutine(ChangeToLevelBackground());
        if(challengeStates == ChallengeStates.started){
            dontAdvanceAnimation = false;
            beginLevelCoroutine = StartCoroutine(BeginLevel());

            challengeStates = ChallengeStates.inLevel;

            // Passes this challenge's weight to GameController for the level.
            SetWeight();

            if(disableEnteringLevelCourtine != null){
                StopCoroutine(disableEnteringLevelCourtine);
            }
            // The 6 s block stops a second entry or a CloseLevel while the level is still
            // starting.
            disableEnteringLevelCourtine = StartCoroutine(DisableEnteringLevel(false));
        }
    }
    public void SetWeight(){
        GameController.singletonInstance.weight = weight;
    }
    public void ResetRepCount(){
        repCur = 0;
    }
    /// <summary>
    /// Counts only while inLevel and never goes past repMax. With repMax 150, the 150th counted rep
    /// sets boolWin and grades the level.
    /// </summary>
    public void CountRep(){
        if(challengeStates != ChallengeStates.inLevel){
            return;
        }
            if(repCur < repMax){
                repCur += 1;
            }

        UpdateUI();

        if(repCur >= repMax){
            boolWin = true;
            CalculateResult();
        }
    }
    public void LevelFailed(){
        boolWin = false;
        CalculateResult();
    }
    public void UpdateUI(){
        textRep.text = repCur.ToString()+  " / " + repMax.ToString();
    }
    /// <summary>
    /// Resets reps and the timer, hides the pages and shows the level UI. After
    /// timeBeforeLevelBegins it shows the objective and tap meter, and 1.5 s later starts the
    /// timer, which waits its own 2 s before counting down.
    /// </summary>
    IEnumerator BeginLevel(){
        levelTimer = levelTimerMax;
        levelFillBar.fillAmount = 1;
        repCur = 0;
        UpdateUI();
        TapMeter.SetActive(false);
        GameObjectivePage.SetActive(false);
        ResultPage.SetActive(false);
        challengeTreeScroll.enabled = false;
        // Hides the normal UI after timeDisableNormalUI, so it is hidden even when reached through
        // ReplayLevel.
        StartCoroutine(DisableNormal());
        HideChallengePage();
        EnableLevelUI();

        yield return new WaitForSeconds(timeBeforeLevelBegins);
        playerAnimation.movingDown = false;
        playerAnimation.StartCoroutine("callIdle");
        allButtons.SetActive(false);
        GameObjectivePage.SetActive(true);
        TapMeter.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        ResultPage.SetActive(false);
        gameTimerCoroutine = StartCoroutine(StartGameTimer());
    }
    /// <summary>
    /// Leaves the level for the challenge page. Reps are reset and the countdown is stopped before
    /// the player is idled.
    /// </summary>
    public void CloseLevel(){
        if(!canEnterLevel){
            return;
        }
        repCur = 0;
        levelTimerActive = false;
        // A level still starting, or its timer still in its first wait, is stopped too.
        if(beginLevelCoroutine != null){
            StopCoroutine(beginLevelCoroutine);
        }
        if(gameTimerCoroutine != null){
            StopCoroutine(gameTimerCoroutine);
        }
        ReturnPlayerToIdle();
        StartCoroutine(EnterChallengeAnimation());

        disableEnteringLevelCourtine = StartCoroutine(DisableEnteringLevel(true));
    }
    public void ShowReward(){
        rewardSection.SetActive(true);
        buttonReplay.SetActive(false);
    }
    public void ShowReplay(){
        rewardSection.SetActive(false);
        buttonReplay.SetActive(true);
    }
    /// <summary>
    /// Ends the level, shows the result page and grades by the fraction of time left. The rank
    /// checks run in order and the last one that passes wins: with levelTimerMax 20 and 15 s left,
    /// 15 ≥ 14 gives A, and S would need 19.
    /// </summary>
    public void CalculateResult(){
        levelTimerActive = false;
        GameObjectivePage.SetActive(false);
        TapMeter.SetActive(false);
        ResultPage.SetActive(true);
        // Reuses the rep counter's text, so 150 of 150 shows as "Rep: 150 / 150".
        textResultTotalRep.text = "Rep: "+textRep.text.ToString();
        textResultTps.text = TouchInput.singletonInstance.textClickPerSec.text;
        string rank = string.Empty;
        bool   saveTheRank = false;
        if(boolWin){
            textResultWinLose.text = "Stage Clear!!";
            imageRewardImage.sprite = thisLevelInfo.imageReward.sprite;
            textRewardValue.text = thisLevelInfo.textReward.text;
            if(levelTimer < levelTimerMax * 0.3f){
                textResultRank.text = "D";
                rank = "D";
            }
            if(levelTimer >= levelTimerMax * 0.3f){
                textResultRank.text = "C";
                rank = "C";
            }
            if(levelTimer >= levelTimerMax * 0.5f){
                textResultRank.text = "B";
                rank = "B";
            }
            if(levelTimer >= levelTimerMax * 0.7f){
                textResultRank.text = "A";
                rank = "A";
            }
            if(levelTimer >= levelTimerMax * 0.95f){
                textResultRank.text = "S";
                rank = "S";
            }
            ShowReward();
        }else{
            saveTheRank = false;
            textResultWinLose.text = "Stage Failed";
            ShowReplay();
            textResultRank.text = "F";
            rank = "F";
        }

        //save rank
        if(thisLevelInfo.myRank == "S"){
            saveTheRank = false;
        }
        if(thisLevelInfo.myRank == "A" && rank == "S"){
            saveTheRank = true;
        }
        if(thisLevelInfo.myRank == "B"){
            if(rank == "S" || rank == "A"){
                saveTheRank = true;
            }
        }
        if(thisLevelInfo.myRank == "C"){
            if(rank == "S" || rank == "A" || rank == "B"){
                saveTheRank = true;
            }
        }
        if(thisLevelInfo.myRank == "D"){
            if(rank == "S" || rank == "A" || rank == "B" || rank == "C"){
                saveTheRank = true;
            }
        }
        if(thisLevelInfo.myRank == string.Empty || thisLevelInfo.myRank == "F"){
            saveTheRank = true;
        }
        // The new rank is stored only where listed as better than the stored one. An empty or F
        // stored rank accepts any result, including F.
        if(saveTheRank){
            levelInfo[thisLevelInfo.stageNumber-1] = rank;
            // Writes all ranks and reloads them, so levelInfoScripts get the new rank at once.
            SaveChallengeInfo();
        }

        //rewards
        if(boolWin && challengeLevel == stageInProcess){
            // Reached when the played stage equals challengeLevel and was won. challengeLevel then
            // goes up by one, so replaying the same stage takes the else branch.
            Debug.Log("level was just beaten while stage has not been unlocked");
            // Pays gems or coins according to the level's reward type, each of rewardAmount.
            if(thisLevelInfo.rewardType == ChallengeRewardType.gem){
                GameController.singletonInstance.AddGem(thisLevelInfo.rewardAmount);

                print("reward gem: "+ thisLevelInfo.rewardAmount);
            }
            if(thisLevelInfo.rewardType == ChallengeRewardType.coin){
                print("reward coin: "+ GameUi.singletonInstance.ConvertStr(thisLevelInfo.rewardAmount.ToString("n0")));
                GameController.singletonInstance.UpdateCoin(thisLevelInfo.rewardAmount);
            }

            //increment stage
            challengeLevel += 1;
            // Saved at once so that the unlocked stage survives a restart.
            PlayerPrefs.SetInt("cllvl",challengeLevel);
            if(FacebookManager.Instance.LoggedIn){
                mLeaderboard.PostScoreToFacebook();
            }
        }else{
            print("you've beaten this level before");
            ShowReplay();
        }
        Debug.Log("Stop counter");
        // Shared teardown for both outcomes: the tap counter stops, the boss exits, the player
        // idles and the buttons come back.
        TouchInput.singletonInstance.StopTapCounter();
        dontAdvanceAnimation = true;
        chaBossController.ExitBoss();
        Debug.Log("Player return to idle");
        ReturnPlayerToIdle();
        allButtons.SetActive(true);
    }
    /// <summary>
    /// Restarts the level without changing challengeStates, which stays inLevel. The result page is
    /// animated away by clearing its newPop forward flag.
    /// </summary>
    public void ReplayLevel(){
        dontAdvanceAnimation = false;
        beginLevelCoroutine = StartCoroutine(BeginLevel());
        CloseResultPage();
    }
    public void CloseResultPage(){
        ResultPage.GetComponent<newPop>().lerpForward = false;
    }
    /// <summary>
    /// Acts only from started. It stops the opening coroutines and restores normal play. The page
    /// hides after timePageHide, the state returns to notStarted after 3 s, and entry stays blocked
    /// for 6 s.
    /// </summary>
    public void EndChallenge(){
        if(!canEnterLevel){
            return;
        }
        if(challengeStates == ChallengeStates.started){
            TapMeter.SetActive(true);
            dontAdvanceAnimation = false;
            if(challengeStartCoroutine != null){
                StopCoroutine(challengeStartCoroutine);
            }
            if(disableNormalCorutine != null){
                StopCoroutine(disableNormalCorutine);
            }
            SetBackToNormal();
            StartCoroutine(HideChallengePageIEnum());

            StartCoroutine(DisableEnteringLevel(false));
        }
    }
    public void SetBackToNormal(){
        challengeTreeScroll.enabled = false;
        EnableNormalUI();
        DisableLevelUI();
        PlayerGameStatus.singletonInstance.myGameState = GameState.WaitingState;
        TouchInput.singletonInstance.canTouch = false;
        if(backToNormalCoroutine != null){
            StopCoroutine(backToNormalCoroutine);
        }
        backToNormalCoroutine = StartCoroutine(SetPlayerBackToNormal());
        // Restores the background index saved when the challenge background was set.
        sceneMananger.SetBackground(bgIndexWas);
        playerAnimation.GoBackToIdle();
    }
    IEnumerator SetPlayerBackToNormal(){
        yield return new WaitForSeconds(3);
        challengeStates = ChallengeStates.notStarted;
    }
    /// <summary>
    /// Joins ranks with seperatorInfo, so ["S","A","B"] becomes "S*stifo*A*stifo*B".
    /// </summary>
    public void SaveChallengeInfo(){
        string newStr = string.Empty;
        for(int i = 0; i < levelInfo.Count; i++){
            newStr += levelInfo[i];
            if(i < levelInfo.Count - 1){
                newStr += seperatorInfo;
            }
        }
        PlayerPrefs.SetString("cld",newStr);
        LoadChallengeInfo();
    }

    /// <summary>
    /// With no "cld" key, GetString returns an empty string and nothing is assigned. Pieces are
    /// copied by position into levelInfo and levelInfoScripts, and stages past the loaded count
    /// keep their values.
    /// </summary>
    public void LoadChallengeInfo(){
        string loaded = PlayerPrefs.GetString("cld");
        print("loaded str: "+loaded);
        string[] tempLevel = loaded.Split(new string[] {seperatorInfo}, System.StringSplitOptions.RemoveEmptyEntries);
        for(int i = 0; i < tempLevel.Length; i++){
            levelInfo[i] = tempLevel[i];
            print((i+1).ToString() +" ranked : "+tempLevel[i]);
            levelInfoScripts[i].myRank = tempLevel[i];
        }
    }
}
