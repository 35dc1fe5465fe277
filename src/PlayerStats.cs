/*
 * Holds the player's persistent progression: level, crit level and four equipment combined flags,
 * the last two kept in PlayerPrefs. Start loads the crit level and borrows the equipment item list
 * from TouchInput. It then waits for that list to fill, sorts the items into four per-slot lists,
 * and loads the combined flags. Each load ends in UpdateStats, which recomputes the equipment dpc
 * and dps totals. LevelUp handles a new level: it saves, updates animation, skills, tutorial,
 * background, scores and ads, and fires milestone, growth and achievement events tied to
 * particular levels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerStats : MonoBehaviour {
    public static PlayerStats _instance = null;
    public Manager_Leaderboard mLeaderboard;
    public bool waistCombined;
    public bool gloveCombined;
    public bool shakesCombined;
    public bool capeCombined;

    /// <summary>
    /// PlayerInfo compares its own level to this value and derives bar weight and coin rewards from
    /// it.
    /// </summary>
    public int level = 1;
    public float dpc = 1;
    public float dps = 0;
    public float dpcTemp;
    public float dpsTemp;
    public float dpsTimerMax = 1f;
    public float goldExtraPercent;
    public float goldExtraPercentTemp;
    public float equipmentDpcTotal;
    public float equipmentDpsTotal;
    public float equipmentCritTotal;
    public float waistDpc;
    public float glovesDpc;
    public float headDpc;
    public float eyesDpc;

    public float waistDps;
    public float glovesDps;
    public float headDps;
    public float eyesDps;

    public float waistCrit;
    public float glovesCrit;
    public float headCrit;
    public float eyesCrit;


    public float heroesDpcTotal;
    public float heroesDpsTotal;
    public float heroesCritTotal;

    public float skillDpcTotal;
    public float skillDpsTotal;

    public float skillDpsCheat;
    public SkillManager skillManager;
    /// <summary>
    /// levelBeatenCount wraps to 0 on reaching this value, every five level-ups by default.
    /// </summary>
    public int levelBeatenReset = 5;
    public tutorial tut;
    public bool aLevelHasBeenBeaten;
    public SceneArtAwareness sceneManager;
    public int levelBeatenCount;
    public List<GameObject> eList;

    public List<Items> wList;
    public List<Items> gList;
    public List<Items> sList;
    public List<Items> cList;
    public GameServiceController gameServiceController;
    public float h0Skill;
    public float h1Skill;
    public float h2Skill;
    public float h3Skill;
    public bool barrierHeroesOn;
    public float criticalDmg = 50f;
    public float criticalChance = 50f;
    /// <summary>
    /// Placed after each flag in the saved combined-equipment string.
    /// </summary>
    public string seperatorStr = "*@$*";
    public int critLevel = 1;
    public int critMaxLvl = 10;
    public AdMobBannerInterstitial admobInter;
    public float drugValue = 1f;
    public List<float> hBoost;
    public float[] charBuffValues;
    public CharacterBuffs characterBuffType;
    public CharacterSelectionManager charSelMa;
    public GameObject mileStoneManagerObject;
    public MileStoneMananger mStoneManager;
    public GameObject dailyRewardObject;
    public AchievementUnlockManager aUnlockManager;
    public AchievementUnlockManager aLock;

    public void ApplyCharacterBuff(CharacterBuffs charB, float[] charBuffV) {
        characterBuffType = charB;
        charBuffValues = charBuffV;

    }

    public void ApplyCritLevel() {
        criticalChance = GetCritChanceAtLevel(critLevel);
    }
    /// <summary>
    /// Maps crit level to chance; any level outside 1 through 10 keeps the starting value 3.
    /// </summary>
    public float GetCritChanceAtLevel(int l) {
        float critChance = 3;
        if (l == 1)
            critChance = 3;
        if (l == 2)
            critChance = 5;
        if (l == 3)
            critChance = 8;
        if (l == 4)
            critChance = 10;
        if (l == 5)
            critChance = 12;
        if (l == 6)
            critChance = 13;
        if (l == 7)
            critChance = 14;
        if (l == 8)
            critChance = 15;
        if (l == 9)
            critChance = 17;
        if (l == 10)
            critChance = 20;

        return critChance;
    }

    public void IncreaseCritLevel() {
        critLevel++;
        ApplyCritLevel();
        SaveCritInfo();
    }

    public void SaveCritInfo() {
      
        // Saving only stores critLevel; LoadCritInfo applies it again at the next start.
        PlayerPrefs.SetInt("critsav", critLevel);

    }

    /// <summary>
    /// Without a saved key, critLevel keeps its serialized value; the chance is applied either way.
    /// </summary>
    public void LoadCritInfo() {
      

        if (PlayerPrefs.HasKey("critsav")) {
            critLevel = PlayerPrefs.GetInt("critsav");
          
        }
        ApplyCritLevel();
    }

    void Start() {

        LoadCritInfo();
        // eList is the ScrollArea's own list object, so items added to it later are seen by
        // GetTypeOfEquipment.
        eList = TouchInput.singletonInstance.scrollEquip.GetComponent<ScrollArea>().itemList;
        StartCoroutine(GetTypeOfEquipment());
        // This can run before the coroutine has sorted anything, so UpdateStats here may see empty
        // slot lists; the coroutine calls UpdateStats again when done.
        LoadCombinedInfo();
    }

    /// <summary>
    /// Each Combine method sets one flag and saves all four together.
    /// </summary>
    public void CombineWaist() {
        waistCombined = true;
        SaveCombinedInfo();


    }

    public void CombineGlove() {
        gloveCombined = true;
        SaveCombinedInfo();

    }

    public void CombineShakes() {
        shakesCombined = true;
        SaveCombinedInfo();


    }

    public void CombineCapes() {
        capeCombined = true;
        SaveCombinedInfo();


    }



    /// <summary>
    /// Writes the four flags as True/False text, each followed by seperatorStr, in the order waist,
    /// glove, shakes, cape. LoadCombinedInfo reads them back by position, so the order must match.
    /// Reloading at once also reruns UpdateStats.
    /// </summary>
    public void SaveCombinedInfo() {
        string combineInfo = string.Empty;
        combineInfo += waistCombined.ToString() + seperatorStr;
        combineInfo += gloveCombined.ToString() + seperatorStr;
        combineInfo += shakesCombined.ToString() + seperatorStr;
        combineInfo += capeCombined.ToString() + seperatorStr;
        PlayerPrefs.SetString("ecbstet", combineInfo);

        LoadCombinedInfo();
        
    }

    public void LoadCombinedInfo() {
        string[] splitter = { seperatorStr };
        string combineInfo = PlayerPrefs.GetString("ecbstet");
        // The trailing separator leaves an empty last piece, which RemoveEmptyEntries drops,
        // leaving four entries.
        string[] combineIntoList = combineInfo.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);


        // A missing key reads as an empty string, meaning nothing has been combined yet.
        if (combineInfo.Length > 0) {
            waistCombined = bool.Parse(combineIntoList[0]);
            gloveCombined = bool.Parse(combineIntoList[1]);
            shakesCombined = bool.Parse(combineIntoList[2]);
            capeCombined = bool.Parse(combineIntoList[3]);
        }
        else {
            waistCombined = false;
            gloveCombined = false;
            shakesCombined = false;
            capeCombined = false;
        }
        UpdateStats();
    
    }

    IEnumerator GetTypeOfEquipment() {
        // Yields one frame at a time until the list has entries, then appends each item to the
        // list for its slot without clearing earlier contents.
        while (eList.Count == 0) {
            yield return null;
        }


        for (int i = 0; i < eList.Count; i++) {
            Items itemScript = eList[i].GetComponent<Items>();
            if (itemScript.equipType == EquipmentType.wasit)
                wList.Add(itemScript);
            if (itemScript.equipType == EquipmentType.gloves)
                gList.Add(itemScript);
            if (itemScript.equipType == EquipmentType.shakes)
                sList.Add(itemScript);
            if (itemScript.equipType == EquipmentType.cape)
                cList.Add(itemScript);

        }
        UpdateStats();
    }

    /// <summary>
    /// Sums the value of purchased waist items only.
    /// </summary>
    public float GetTotalEquipDpc() {
        float temp = 0f;
        for (int i = 0; i < wList.Count; i++) {
            if (wList[i].purchased)
                temp += wList[i].value;
        }
        return temp;
    }

    /// <summary>
    /// Used for level changes here and from PlayerInfo: saves status, drops the arm and plays the
    /// level sound.
    /// </summary>
    public void ChangeLevel() {
        SaveData.singletonInstance.SavePlayerGameStatus();
        PlayerAnimation.singletonInstance.DropArm();
        SoundManager.singletonInstance.soundLevelChange();
    }

    public void UpdateStats() {

        // Waist dpc is refreshed only while waists are combined; otherwise the previous value
        // stays in the total.
        if (waistCombined)
            waistDpc = GetTotalEquipDpc();
        
        equipmentDpcTotal = glovesDpc + headDpc + waistDpc + eyesDpc;
        equipmentDpsTotal = glovesDps + headDps + waistDps + eyesDps ;
    }

    public void LevelUp() {
        aLevelHasBeenBeaten = true;
        level++;
        PlayerAnimation.singletonInstance.ChangeAnimation();
        singletonInstance.ChangeLevel();
        skillManager.CheckToUnlockSkills();
        if (level == 4) {
            tut.UpdateMyTutStack();
        }
        if (level == 5) {
            GameUi.singletonInstance.helpObject.SetActive(true);
        }
        levelBeatenCount++;
        // Keeps levelBeatenCount cycling from 0 up to levelBeatenReset - 1.
        if (levelBeatenCount >= levelBeatenReset) {
            levelBeatenCount = 0;

        }
        string s = level.ToString();
        // The last decimal digit picks new-background levels: 11, 21, 31 and so on each advance
        // bgIndex.
        string lastInt = s[s.Length - 1].ToString();
        if (lastInt == "1") // ARE WE ON A NEW BACKGROUND?
        {
            sceneManager.bgIndex++;
            sceneManager.UpdateMyBackground(true);
            aLock.CheckForUpdate();
            
        }

        tut.UpdateScript();
        gameServiceController.SubmitScore();
        
        if (FacebookManager.Instance.LoggedIn){
            mLeaderboard.PostScoreToFacebook();
        }

        if (admobInter.timerForAdReady) {
            admobInter.LoadInterFromMob();
            print("load ad mob");
        }
        SaveData.singletonInstance.ButtonSaveSnap();

        #region MileStones!
        if (level == 10) {
            GameController.singletonInstance.ShowBeltIntro2();
        }
        // These unlock levels end in 1 and exceed 5, so they also start the milestone coroutine
        // below.
        if (level == 101) {
            mStoneManager.SetUnlockInfo("SKIP LEG DAY \n UNLOCKED");
            mStoneManager.ShowNewForCharacterSetting(CharacterSpecialUnlocks.SkipLeg);
            mStoneManager.charSettingController.CheckAndSetLocks();
            GameController.singletonInstance.aUnlockManager.UnlockSkipLeg();


        }
        if (level == 121) {
            mStoneManager.SetUnlockInfo("BABY FACE \n UNLOCKED");
            mStoneManager.ShowNewForCharacterSetting(CharacterSpecialUnlocks.BabyFace);
            mStoneManager.charSettingController.CheckAndSetLocks();
            GameController.singletonInstance.aUnlockManager.UnlockBigHead();

        }
        if (level == 151) {
            mStoneManager.SetUnlockInfo("BABY ARMS \n UNLOCKED");
            mStoneManager.ShowNewForCharacterSetting(CharacterSpecialUnlocks.Arms);
            mStoneManager.charSettingController.CheckAndSetLocks();
        }
        if (level == 201) {
            mStoneManager.SetUnlockInfo("PLATES'N DATES \n UNLOCKED");
            mStoneManager.ShowNewForCharacterSetting(CharacterSpecialUnlocks.Plates);
            mStoneManager.charSettingController.CheckAndSetLocks();
        }
        #endregion

        #region bulkyUp

        // At 21 and 51 the growth animation runs instead, setting size flags on the character at
        // the saved sc index; other qualifying levels open the milestone panel.
        if (lastInt == "1" && level > 5) {
            if (level == 21) {
                GameController.singletonInstance.ShowGrowAnimation();
                GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].GetComponent<Animator>().SetBool("isSmall", true);
                GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].GetComponent<Animator>().SetBool("isMed", false);

            }
            if (level == 51) {
                
                GameController.singletonInstance.ShowGrowAnimation();
                GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].GetComponent<Animator>().SetBool("isSmall", false);
                GameController.singletonInstance.growChars[PlayerPrefs.GetInt("sc")].GetComponent<Animator>().SetBool("isMed", true);
            }
            if (level != 21 && level != 51)
                StartCoroutine(StartMileStone());
        }
        #endregion


        #region Unlock Achievements level based
        // Achievements fire only on these exact levels.
        if (level == 100) {
            aUnlockManager.Unlock100PoundsAchievement();
        }
        if (level == 500) {
            aUnlockManager.Unlock500PoundsAchievement();
        }
        if (level == 1000) {
            aUnlockManager.Unlock1000PoundsAchievement();
        }
        #endregion
    }

    /// <summary>
    /// Only activates the milestone object; nothing follows the wait.
    /// </summary>
    IEnumerator StartMileStone() {
        mileStoneManagerObject.SetActive(true);
        yield return new WaitForEndOfFrame();

    }

    /// <summary>
    /// Finds the scene's PlayerStats on first access if Awake has not run, and keeps it across
    /// scene loads.
    /// </summary>
    public static PlayerStats singletonInstance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<PlayerStats>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance claims the singleton; later copies destroy their GameObject.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else {
            if (this != _instance) {
                Destroy(this.gameObject);
            }
        }
    }
}
