/*
 * Holds the central progression state (coins, gems, monster weight and the boss countdown) in one
 * MonoBehaviour that survives scene loads and is reached through singletonInstance. setWeightValue
 * turns the player level into the health of the next minion or boss. FixedUpdate runs the boss
 * countdown and, when it expires, drops back to minions and recomputes the weight. QuitGame and
 * the pause and quit callbacks store timestamps in PlayerPrefs, which CalculateWhatYouEarned reads
 * on start or resume to bank offline coins for ReceivedCoinsYouEarned to pay out. Coin and gem
 * changes go through UpdateCoin and AddGem, which save and refresh the UI, while the remaining
 * methods drive tutorial popups and boss spells that stop heroes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Backing field for singletonInstance, filled by Awake on the first instance or by the
    /// getter's scene search.
    /// </summary>
    private static GameController _instance;

    public MonsterRepState monsterRepState;

    public float coins;
    public int coinsBillion;
    /// <summary>
    /// Health of the current enemy, rewritten by setWeightValue from the level, the band
    /// multipliers and weightBase.
    /// </summary>
    public float weight;

    public float lvlRateMulti;
    /// <summary>
    /// Only assigned by setWeightValue from level 10 up, so bosses below level 10 use whatever
    /// value this already holds.
    /// </summary>
    public float bossDifficultyRate;
    /// <summary>
    /// Scratch value holding level squared, overwritten by both setWeightValue and
    /// GetMaxDifficulty.
    /// </summary>
    private float lvlRate;
    /// <summary>
    /// Counts down in FixedUpdate only while the monster state is BossRep, and is refilled to
    /// bossTimerMax in every other state.
    /// </summary>
    public float bossTimer;
    public float GameTimer;

    public int coinsSpent;
    public int repDone;

    public bool canChangeCharacter;
    public int curCharacterId;//this makes sure standard is 0
    public System.DateTime dateTimeNow;
    /// <summary>
    /// Offline coins waiting to be claimed; a positive value shows rewardCoinButton, and
    /// ReceivedCoinsYouEarned zeroes it.
    /// </summary>
    public float coinsInMyBank;
    /// <summary>
    /// Seconds since the stored "tmme" timestamp, capped at 12 hours, used as the offline play
    /// time.
    /// </summary>
    public float secondsLeftGameFor;
    public bool isGoldRushMode;

    public Font myFont;
    public Sprite myLockSprite;
    public Sprite myLockBoxSprite;
    public Color32 itemImageColor;
    public Color32 itemImageColorLocked;
    public Color32 imageBorderColor;
    public GameObject canvasPopup;
    public GameObject rewardCoinButton;

    public bool isPaused;
    public GameObject earnCoinVideoGameObject;

    public ELANNotification notification;
    public GameObject screenshotGameObject;

    public GameObject imageSkillNew;
    public GameObject imageHeroesNew;

    public bool debugMode;
    public InputField costInput;
    public InputField valueInput;

    public Color32 GrayColor;
    public int[] adjustedValues;

    public Canvas deathCanvas;
    public ChallengeManager challengeManager;

    public float gem;
    public GameObject NotEnoughGemBox;

    /// <summary>
    /// While true, FixedUpdate stops advancing GameTimer and the boss countdown.
    /// </summary>
    public bool pausePlay;
    public GameObject tipToGoBackToBoss;
    /// <summary>
    /// Gates offline earnings; Start sets it when the "becsg" key exists or alwaysHaveRewardCoins
    /// is on.
    /// </summary>
    public bool haveRewardCoins;

    public bool alwaysHaveRewardCoins;
    public bool rewardCalDone;
    public Coroutine spellCor;
    /// <summary>
    /// Guard so only one boss spell sequence acts at a time; cleared when a sequence ends or is
    /// stopped.
    /// </summary>
    public bool bigBoss;

    public bool isGemTut;
    /// <summary>
    /// Objects hidden by FreezeGame and shown again by UnFreezeGame; gemTutEnableThese gets the
    /// reverse treatment.
    /// </summary>
    public GameObject[] gemTutDisableThese;
    public GameObject[] gemTutEnableThese;
    public GameObject gemStoreObject;//Set Active true first to make the bottom text correct
    public GameObject beltIntro;
    public PopUpMenu popMenu;
    public bool beltIntroDone;
    public GameObject skillIntro;
    public GameObject skillIntroUpgrade;

    public GameObject itemScrollGameObject;
    public GameObject equipScrollGameObject;
    public bool isSelectingCharacter;
    /// <summary>
    /// When true, offline earnings add the four heroes' attacks to the player's own.
    /// </summary>
    public bool useHeroForEarn;
    public bool isEventModeOn;
    public AchievementUnlockManager aUnlockManager;
    public DailyRewardManager dManager;
    public Text beltIntroText;
    public bool isBigArms;

    public GameObject animationGrowObject;
    public Transform growCharsTransform;
    public List<GameObject> growChars;


    public bool isInGem;
    public bool isInEvent;

    /// <summary>
    /// Added to every weight after the level formula, for minions and bosses alike.
    /// </summary>
    public float weightBase = 3;
    /// <summary>
    /// setWeightValue switches this to 25 for boss levels ending in 0 and to 10 for other boss
    /// levels.
    /// </summary>
    public float bossTimerMax = 10;


    public void ShowBeltIntro2()
    {
        // Runs once: whichever branch is taken, the "abshu" key is written, so later calls skip
        // everything.
        if (!PlayerPrefs.HasKey("abshu") && !beltIntroDone)
        {
            // If the first equip item isn't owned yet, its cost and price label drop to 0 and the
            // equip intro opens; an owned item just records the key.
            if (!SaveData.singletonInstance.equipScrollContainer.itemList[0].GetComponent<Items>().purchased)
            {
                equipScrollGameObject.transform.localPosition = new Vector3(-300, equipScrollGameObject.transform.localPosition.y, equipScrollGameObject.transform.localPosition.z);
                SaveData.singletonInstance.equipScrollContainer.itemList[0].GetComponent<Items>().cost = 0;
                SaveData.singletonInstance.equipScrollContainer.itemList[0].GetComponent<Items>().textCost.text = "0";
                StartEquipIntro();
                beltIntroText.text = "This one is on us.\n Equip the belt and dominate!";
                PlayerPrefs.SetInt("abshu", 1);
            }
            else
            {
                PlayerPrefs.SetInt("abshu", 1);
            }
        }
    }

    public void ShowGrowAnimation()
    {
        animationGrowObject.SetActive(true);
    }

    /// <summary>
    /// Collects the grow characters, restores the belt-intro flag, sets the boss timer and weight,
    /// and then banks offline coins when reward coins are enabled.
    /// </summary>
    void Start()
    {
        foreach(Transform characters in growCharsTransform)
        {
            growChars.Add(characters.gameObject);
        }

        if (PlayerPrefs.HasKey("abshu"))
                {
                    beltIntroDone = true;
                }

        // Players already at level 30 or above get "tut1" recorded as done.
        if (PlayerStats.singletonInstance.level >= 30 && !PlayerPrefs.HasKey("tut1"))
        {
            PlayerPrefs.SetString("tut1", "done");
        }

        //Creating the Boss Timer
        bossTimer = bossTimerMax;
        
        //setting the numbers for the Weight
        setWeightValue();

        if (PlayerPrefs.HasKey("becsg") || alwaysHaveRewardCoins)
        { haveRewardCoins = true; }

        if (haveRewardCoins)
        { CalculateWhatYouEarned(); }

    }

    IEnumerator WaitToCalculate()
    {
        // Gives other singletons five seconds before offline earnings read their stats.
        yield return new WaitForSeconds(5);
        CalculateWhatYouEarned();
    }
    public void TurnOffDeathCanvas()
    {
        if (PlayerStats.singletonInstance.level == 1) { }
    }


    public void BuyGemWithCoins(float cost, float amount)
    {
        // The purchase needs the whole cost; e.g. coins 500, cost 300, amount 10 gives gem +10 and
        // coins 200. AddGem and UpdateCoin each save, so a purchase saves twice.
        if (coins >= cost)
        {
            AddGem(amount);
            UpdateCoin(-cost);
            RewardNotification.singletonInstance.UpdateNotification("+" + amount.ToString() + " gems!", NotiRewardType.none);
        }
        else
        {
            RewardNotification.singletonInstance.UpdateNotification("Not enough coins", NotiRewardType.coin);
        }
    }

    public void AddGem(float value)
    {
        gem += value;
        SaveData.singletonInstance.SavePlayerGameStatus();
        GemStoreManager.singletonInstance.UpdateGemInfo();
    }
    

    /// <summary>
    /// Negative values spend coins. Each call refreshes the coin text and saves, and the
    /// achievement checks run on every call, so a balance of 2,000,000 calls UnlockMillionaire each
    /// time coins change.
    /// </summary>
    public void UpdateCoin(float value)
    {
        coins += value;
        GameUi.singletonInstance.UpdateTextCoin(GameUi.singletonInstance.ConvertStr(coins.ToString("n0")));
        SaveData.singletonInstance.SavePlayerGameStatus();

        if (coins >= 1000000) { aUnlockManager.UnlockMillionaire(); }
        if (coins >= 1000000000) { aUnlockManager.Unlock1Bill(); }
        if (coins >= 1000000000000) { aUnlockManager.Unlock1Trill(); }

    }

    //Some logic for the purchasing for a free item
    public void CheckBeltTut()
    {
        // Opens the equip intro once coins reach 4000 outside event mode; only the "abshu" key is
        // stored here, while beltIntroDone is set later by EndEquipIntro.
        if (!beltIntroDone)
        {
            if (coins >= 4000)
            {
                if (!singletonInstance.isEventModeOn)//removing ui from event mode
                {
                    StartEquipIntro();
                    PlayerPrefs.SetInt("abshu", 1);
                }
            }
        }
    }

    public void StartEquipIntro()
    {
        popMenu.popUpBool = false;
        popMenu.myMenuIs = MenuTypes.equips;
        popMenu.popUpBool = true;
        singletonInstance.beltIntro.SetActive(true);
    }

    public void StartUpgradeIntro()
    {
        // Opens the items menu with the upgrade intro and moves the item scroll to x = -300,
        // keeping its y and z.
        popMenu.myMenuIs = MenuTypes.items;
        popMenu.popUpBool = true;
        skillIntroUpgrade.SetActive(true);
        itemScrollGameObject.transform.localPosition = new Vector3(-300, itemScrollGameObject.transform.localPosition.y, itemScrollGameObject.transform.localPosition.z);
    }

    public void EndEquipIntro()
    {
        print("end equip");
        singletonInstance.beltIntro.SetActive(false);
        // Marks the intro as done for this session; across launches Start restores it from the
        // "abshu" key.
        beltIntroDone = true;
    }
    

    /// <summary>
    /// Estimates offline coins as attacks made while away, multiplied by the fraction of a standard
    /// monster each hit kills (at most 1), then by the coin-gain bonus and halved. Example: 3600 s
    /// away, a tap interval of 1 s and no heroes gives 3600 attacks; at a kill fraction of 1 and a
    /// coin gain of 0.2 that is 3600 × 1.2 × 0.5 = 2160 coins.
    /// </summary>
    public void CalculateWhatYouEarned()
        {

        // Without a "tmme" timestamp, secondsLeftGameFor keeps its current value, which is 0 after
        // a claim.
        if (PlayerPrefs.HasKey("tmme"))
        {

            dateTimeNow = System.DateTime.Now;

            DateTime oldTime = System.DateTime.Parse(PlayerPrefs.GetString("tmme"));
            TimeSpan tSpan = dateTimeNow - oldTime;
            secondsLeftGameFor = (float)tSpan.TotalSeconds;

            if (secondsLeftGameFor >= 12 * 3600)
            {
                // 12 × 3600 = 43200 seconds, so any longer absence earns as much as 12 hours.
                secondsLeftGameFor = 12 * 3600;
            }
        }

        // The auto lift taps at most once a fixed step, also when the interval is upgraded to 0.
        float myDPTimerMax = Math.Max(PlayerStats.singletonInstance.dpsTimerMax, Time.fixedDeltaTime);

        // Heroes 0–3 each attack once per their interval, so their attack counts are the seconds
        // away divided by those intervals.
        float attackSpeedRapu = HeroesManager.singletonInstance.heroesAttackSpeed[0];
        float attackSpeedSandy = HeroesManager.singletonInstance.heroesAttackSpeed[1];
        float attackSpeedPier = HeroesManager.singletonInstance.heroesAttackSpeed[2];
        float attackSpeedRene = HeroesManager.singletonInstance.heroesAttackSpeed[3];

        float attacksRapu = secondsLeftGameFor / attackSpeedRapu;
        float attacksSandy = secondsLeftGameFor / attackSpeedSandy;
        float attacksPier = secondsLeftGameFor / attackSpeedPier;
        float attacksRene = secondsLeftGameFor / attackSpeedRene;

            //Now for Player
        float attacks = secondsLeftGameFor / myDPTimerMax;

        if (useHeroForEarn)
        {
            attacks += attacksRapu + attacksSandy + attacksPier + attacksRene;
        }


        // Player, hero and equipment damage are summed into one value per attack.
        float dps = PlayerStats.singletonInstance.dps + PlayerStats.singletonInstance.heroesDpsTotal + PlayerStats.singletonInstance.equipmentDpsTotal;


        float mMaxHP = GetMaxDifficulty();

        // GetMaxDifficulty gives the standard minion health, so this ratio is the share of a
        // minion killed per hit; e.g. dps 10 against 40 health gives 0.25, dpsFinal 4, and a
        // quarter coin per attack.
        float dpsDividedbyMMaxHP = dps / mMaxHP;
         
        if (dpsDividedbyMMaxHP >= 1)
        {
            print("limited to 1 click max per click");
            dpsDividedbyMMaxHP = 1;
        }

        float dpsFinal = 1 / dpsDividedbyMMaxHP;
        float coinsAdded = ((attacks) / dpsFinal);
       float addedMulti = 1 + PlayerGameStatus.singletonInstance.GetCoinGain();
        float final = (coinsAdded) * (addedMulti);
        final *= .5f;
        // Coins are banked only once QuitGame has written "time". The "ctr" bank accumulates
        // across sessions until claimed, and each calculation adds its own estimate to it.
        if (PlayerPrefs.HasKey("time"))
        {
            if (PlayerPrefs.HasKey("ctr"))
            {
                float dailyCoins = PlayerPrefs.GetFloat("ctr");
                float totalAdd = dailyCoins + final;
                PlayerPrefs.SetFloat("ctr", totalAdd);
                coinsInMyBank = totalAdd;
            }
            else
            {
                PlayerPrefs.SetFloat("ctr", (int)final);
                coinsInMyBank = final;
            }
        }
        
        if (coinsInMyBank>0)
        { rewardCoinButton.SetActive(true); }


        }

        public void ReceivedCoinsYouEarned()
     {
        // The notification string is built from coinsInMyBank before it is zeroed, so clearing it
        // must stay below that line.
        print(coinsInMyBank);
                UpdateCoin(coinsInMyBank);
                // Clearing "ctr" stops the next calculation from adding this payout again.
                PlayerPrefs.SetFloat("ctr",0);
        SaveData.singletonInstance.SavePlayerGameStatus();
        string rewardString = GameUi.singletonInstance.ConvertStr(coinsInMyBank.ToString("n0"));
        RewardNotification.singletonInstance.UpdateNotification("You've earned " + rewardString + " coins while being away!", NotiRewardType.coin);

        coinsInMyBank = 0;
                secondsLeftGameFor = 0;
                rewardCoinButton.SetActive(false);
           
           

    }



    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed step, so both timers advance once per
    /// physics step.
    /// </summary>
    void FixedUpdate()
    {
        // Keys B, K and Y open the belt intro, freeze and unfreeze the game directly.
        if (Input.GetKeyDown(KeyCode.B)) { StartEquipIntro(); }
        
        if (Input.GetKeyDown(KeyCode.K))
        {
            FreezeGame();
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            UnFreezeGame();
        }

        if (pausePlay == false)
        {
            //Boss Timer
            GameTimer += Time.deltaTime;
            if (PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
            {
                if (bossTimer > 0)
                {
                    bossTimer -= Time.deltaTime;
                }
                else
                {
                    // On timeout the heroes return, the state goes back to MinionRep and the
                    // weight is recomputed. The state must change first, so setWeightValue uses
                    // the minion formula; the next step's else branch then refills bossTimer.
                    print("lost to boss");
                    HeroesManager.singletonInstance.ReturnAllHeroes();
                    PlayerAnimation.singletonInstance.BossGoBackToIdle();

                    // From level 31 the display event is shown again after a lost boss.
                    if (PlayerStats.singletonInstance.level >= 31)
                      {
                       PlayerAnimation.singletonInstance.displayEvent.SetActive(true);
                      }

                    SoundManager.singletonInstance.soundFailBoss();
                    PlayerGameStatus.singletonInstance.monsterRepState = MonsterRepState.MinionRep;

                    //This is needed (reset)
                    singletonInstance.setWeightValue();

                }
            }
            else
            {
                bossTimer = bossTimerMax;
            }
        }

        // Escape only stores the leave timestamps; it does not close the application.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            QuitGame();
        }


       
    }

    public void QuitGame()
    {
        // "time" is only checked for existence in CalculateWhatYouEarned, while "tmme" is the
        // value parsed back there with DateTime.Parse.
        PlayerPrefs.SetFloat("time", GetTotalSeconds());

        PlayerPrefs.SetString("tmme", System.DateTime.Now.ToString());
    }

    /// <summary>
    /// Seconds from day, hour and minute of the current date; e.g. day 2 at 13:05 gives 2 × 86400 +
    /// 13 × 3600 + 5 × 60 = 219900.
    /// </summary>
    public float GetTotalSeconds()
    {
        //Just to be safe
        dateTimeNow = System.DateTime.Now;

        float currentMonth = dateTimeNow.Month;
        float currentDay = dateTimeNow.Day;

        float currentHour = dateTimeNow.Hour;
        float currentMinute = dateTimeNow.Minute;
        float minutesConvert = currentMinute * 60;

        float hourConvert = currentHour * 3600;

        float dayConvert = currentDay * 24 * 3600;

        return minutesConvert + hourConvert + dayConvert;

    }

    IEnumerator Quit()
    {

        // Waits one second before closing the application.
        yield return new WaitForSeconds(1);
        Application.Quit();
    }

    public void ChangedCharacter()
    {
        //Call in From The Game Store; Was Purchased
    }

    /// <summary>
    /// Picks lvlRateMulti and bossDifficultyRate by level band, then sets weight. Minion: 1 + level
    /// × level² × lvlRateMulti; level 3 gives 1 + 3 × 9 × 1.2 = 33.4, plus weightBase 3 = 36.4.
    /// Bosses use 5 + level × level² × lvlRateMulti × bossDifficultyRate with extra scaling by last
    /// digit.
    /// </summary>
    public void setWeightValue()
    {
        // During a challenge level the weight is left untouched.
        if (challengeManager.challengeStates == ChallengeStates.inLevel)
        {
            return;
        }

        // Each band's lower bound is inclusive and its upper bound exclusive, so at most one band
        // matches; below level 1 none does and the previous multipliers stay.
        if (PlayerStats.singletonInstance.level >= 1 && PlayerStats.singletonInstance.level < 5)
        {
            lvlRateMulti = 1.2f;
        }
        if (PlayerStats.singletonInstance.level >= 5 && PlayerStats.singletonInstance.level < 10)
        {
            lvlRateMulti = 1.3f; 
        }
        if (PlayerStats.singletonInstance.level >= 10 && PlayerStats.singletonInstance.level < 15)
        {
            bossDifficultyRate = 25;
            lvlRateMulti = 2.5f;
        }
        if (PlayerStats.singletonInstance.level >= 15 && PlayerStats.singletonInstance.level < 25)
        {
            bossDifficultyRate = 25;
            lvlRateMulti = 2.5f;
        }
        if (PlayerStats.singletonInstance.level >= 25 && PlayerStats.singletonInstance.level < 35)
        {
            bossDifficultyRate = 28;
            lvlRateMulti = 2.5f;
        }
        if (PlayerStats.singletonInstance.level >= 35 && PlayerStats.singletonInstance.level < 40)
        {
            bossDifficultyRate = 28;//declining returns from lvl rate
            lvlRateMulti = 3.3f;
        }
        if (PlayerStats.singletonInstance.level >= 40 && PlayerStats.singletonInstance.level < 70)
        {
            bossDifficultyRate = 28;
            lvlRateMulti = 7f;
        }
        if (PlayerStats.singletonInstance.level >= 70 && PlayerStats.singletonInstance.level < 80)
        {
            bossDifficultyRate = 20;//declining returns from lvl rate
            lvlRateMulti = 12;
        }
        if (PlayerStats.singletonInstance.level >= 80 && PlayerStats.singletonInstance.level < 120)
        {
            bossDifficultyRate = 20;
            lvlRateMulti = 20;
        }
        if (PlayerStats.singletonInstance.level >= 120 && PlayerStats.singletonInstance.level < 130)
        {
            
            bossDifficultyRate = 20;
            lvlRateMulti = 25;
        }
        if (PlayerStats.singletonInstance.level >= 130 && PlayerStats.singletonInstance.level < 150)
        {//declining returns from lvl rate
            bossDifficultyRate = 20;
            lvlRateMulti = 25;
        }
        if (PlayerStats.singletonInstance.level >= 150 && PlayerStats.singletonInstance.level < 161)
        {
            bossDifficultyRate = 25;
            lvlRateMulti = 25;
        }
        if (PlayerStats.singletonInstance.level >= 161 && PlayerStats.singletonInstance.level < 170)
        {
            bossDifficultyRate = 25;
            lvlRateMulti = 25;
        }
        if (PlayerStats.singletonInstance.level >= 170 && PlayerStats.singletonInstance.level < 200)
        {
            bossDifficultyRate = 25;
            lvlRateMulti = 25;
        }
        if (PlayerStats.singletonInstance.level >= 200)
        {
            bossDifficultyRate = 25;//declining returns from lvl rate
            lvlRateMulti = 25;
        }

        //Boss
        //The boss difficulty rate will Start becoming a second Factor.
        if (PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep)
            {
            lvlRate = PlayerStats.singletonInstance.level;
            lvlRate = PlayerStats.singletonInstance.level * lvlRate;

            // Level 10: 5 + 10 × 100 × (2.5 × 25) = 62505.
            weight = 5 + PlayerStats.singletonInstance.level * ((lvlRate) * (lvlRateMulti * bossDifficultyRate));

            // Takes the last character of the level's decimal string.
            string lastDigitMod = PlayerStats.singletonInstance.level.ToString()[PlayerStats.singletonInstance.level.ToString().Length - 1].ToString();

            //making the weight a little bit higher
            if (lastDigitMod == "5")
            {
                // Levels ending in 5 get 2.5 times the weight; level 15 goes from 210942.5 to
                // 527356.25.
                weight = weight + (weight * 1.5f);
            }
       
            if (lastDigitMod == "0")
            {
                // Levels ending in 0 get 3.7 times the weight and a 25 second timer; level 10
                // becomes 231268.5, then 231271.5 after weightBase.
                weight = weight + (weight * 2.7f);
                bossTimerMax = 25;
                bossTimer = bossTimerMax;
            }
            else
            {
            bossTimerMax = 10;
            bossTimer = bossTimerMax;

            }

            // The level 2 boss is fixed at 50, which becomes 53 once weightBase is added.
            if (PlayerStats.singletonInstance.level == 2)
            {
                weight = 50;
            }
        }
        else
        {
            lvlRate = PlayerStats.singletonInstance.level;
            lvlRate = PlayerStats.singletonInstance.level * lvlRate;

            weight = 1 + PlayerStats.singletonInstance.level * ((lvlRate)* lvlRateMulti);
        }

        //Offset the enemy pool (boss + normal) a little bit
        weight += weightBase;
    }


    /// <summary>
    /// Skipped while the hero barrier is on. A running spell routine is stopped first, and its
    /// bigBoss cleared, so only one runs at a time.
    /// </summary>
    public void CastSpellsOnHeroes()
    {
        if (PlayerStats.singletonInstance.barrierHeroesOn == true)
        {
            return;
        }

        if(spellCor != null)
        {
            StopCoroutine(spellCor);
            bigBoss = false;
        }
           // The handle is stored so the next call can stop this routine.
           spellCor = StartCoroutine(BossCastSpellsOnHeroes());
        
    }

    IEnumerator BossCastSpellsOnHeroes()
    {
        //Boss waits till its ready to attack hero
        if(bigBoss==false)
        {
            bigBoss=true;
        // The integer overload of Random.Range excludes its maximum, so the delay is 0, 1, 2 or 3
        // seconds.
        float timeBeforeSpell =UnityEngine.Random.Range(0,4);
        
        // If the hero platform isn't fully up, the routine skips the spell and clears bigBoss at
        // once.
        if (HeroesManager.singletonInstance.heroPlatState == HeroPlatformState.isUpFully)
        {

            yield return new WaitForSeconds(timeBeforeSpell);
            // rN is 1 to 6: odd values stop one hero (0, 1 or 2), while even values stop a pair
            // (0–1, 1–2 or 2–3), skipping heroes not purchased.
            int rN = UnityEngine.Random.Range(1, 7);

            if (rN == 1)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[0])
                { HeroesManager.singletonInstance.StopHero(0); }
            }
            if (rN == 2)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[0])
                { HeroesManager.singletonInstance.StopHero(0); }
                if (HeroesManager.singletonInstance.heroesPurchaseState[1])
                { HeroesManager.singletonInstance.StopHero(1); }
            }

            if (rN == 3)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[1])
                { HeroesManager.singletonInstance.StopHero(1); }
            }
            if (rN == 4)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[1])
                { HeroesManager.singletonInstance.StopHero(1); }
                if (HeroesManager.singletonInstance.heroesPurchaseState[2])
                { HeroesManager.singletonInstance.StopHero(2); }
            }

            if (rN == 5)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[2])
                { HeroesManager.singletonInstance.StopHero(2); }
            }
            if (rN == 6)
            {
                if (HeroesManager.singletonInstance.heroesPurchaseState[2])
                { HeroesManager.singletonInstance.StopHero(2); }
                if (HeroesManager.singletonInstance.heroesPurchaseState[3])
                { HeroesManager.singletonInstance.StopHero(3); }
            }
        }
        bigBoss=false;
        }
    }

    public void FreezeGame()
    {
        // Enters the gem tutorial: sets pausePlay, disables touch, shows the tutorial and swaps
        // the two object lists.
        gemStoreObject.SetActive(true);//Set Active true first to make the bottom text correct
        singletonInstance.pausePlay = true;
        TouchInput.singletonInstance.canTouch = false;
        PlayerGameStatus.singletonInstance.gemTutorial.SetActive(true);
        isGemTut = true;

        for(int i =0; i < gemTutDisableThese.Length; i++)
       {
            gemTutDisableThese[i].SetActive(false);
       }

        for (int i = 0; i < gemTutEnableThese.Length; i++)
        {
            gemTutEnableThese[i].SetActive(true);
        }

        
    }
    /// <summary>
    /// Pauses play and touch together; GlobalUnPaused restores both.
    /// </summary>
    public void GlobalPause()
    {
        pausePlay = true;
        TouchInput.singletonInstance.canTouch = false;
    }

    public void GlobalUnPaused()
    {
        pausePlay = false;
        TouchInput.singletonInstance.canTouch = true;
    }

    public void UnFreezeGame()
    {


        // Reverses FreezeGame's object swap, re-enables touch and hides the gem tutorial.
        for (int i = 0; i < gemTutDisableThese.Length; i++)
        {
            gemTutDisableThese[i].SetActive(true);
        }

        for (int i = 0; i < gemTutEnableThese.Length; i++)
        {
            gemTutEnableThese[i].SetActive(false);
        }

        TouchInput.singletonInstance.canTouch = true;
        PlayerGameStatus.singletonInstance.gemTutorial.SetActive(false);
        isGemTut = false;
    }

    /// <summary>
    /// Same curve as the minion weight without weightBase, using the lvlRateMulti last set by
    /// setWeightValue; level 3 returns 33.4.
    /// </summary>
    public float GetMaxDifficulty()
    {
        lvlRate = PlayerStats.singletonInstance.level;
        lvlRate = PlayerStats.singletonInstance.level * lvlRate;

        //This is for the whole game (monsters) meaning not boss
        return 1 + PlayerStats.singletonInstance.level * ((lvlRate) * lvlRateMulti);
    }

    //For Ios or Android as well
    void OnApplicationPause(bool pauseStatus)
    {
        // Checks the pause state - we are about to pause...
        if (pauseStatus == true)
        {
            // Going to the background stores the leave timestamps, and resuming recomputes offline
            // earnings.
            if (isPaused == false)
            { isPaused = true; }
                QuitGame();

        }
        // We are about to be resumed...
        else
        {
            isPaused = false;
            if (haveRewardCoins)
            { CalculateWhatYouEarned();}
        }


        
    }

    //PC
    void OnApplicationQuit()
    {
        // Stores the timestamps and flushes PlayerPrefs to disk before exit.
        QuitGame();
        PlayerPrefs.Save();
    }
    public static GameController singletonInstance
    {
        get
        {
            // Falls back to a scene search when no Awake has run yet, and marks the found object
            // to survive scene loads.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameController>();

                if (_instance != null)
                { DontDestroyOnLoad(_instance.gameObject); }

            }
            return _instance;
        }
    }

    // Use this for initialization
    void Awake()
    {

        // The first instance loads the character id from "cccid" and persists; any later copy
        // destroys its own GameObject.
        if (_instance == null)
        {
            _instance = this;
            curCharacterId = PlayerPrefs.GetInt("cccid");
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            Destroy(gameObject);
        }
    }
}
