/*
 * Runs the player's rep-and-boss progress loop and pays out its rewards. While in the rep state,
 * FixedUpdate auto-taps on a timer. Each finished rep reaches ARepCompleted, which saves progress
 * to PlayerPrefs, pays coins through GainCoin and counts reps until maxRep hands over to a boss
 * rep via AllRepCompleted. BossCompleted then levels up, resets the counters and recalls the
 * heroes, and HandleFightBoss enters or leaves a boss from outside. The rewards come from pooled
 * objects that Start collects from container children: coin bags, pickups, gems and floating
 * texts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class PlayerGameStatus : MonoBehaviour
{

    public challBossController chaBossController;
    public SceneArtAwareness sceneArtController;
    public ChallengeManager challengeManager;
    public tutorial tut;


    private static PlayerGameStatus _instance;

    /// <summary>
    /// Lazily finds the scene instance on first use. This keeps calls that run before this object's
    /// Awake from getting null.
    /// </summary>
    public static PlayerGameStatus singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<PlayerGameStatus>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }
    /// <summary>
    /// Keeps the first instance across scene loads and destroys the whole GameObject of any later
    /// duplicate.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else
        {
            if (this != _instance)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public GameState myGameState;
    public MonsterRepState monsterRepState;

    public List<GameObject> textCoinGainList = new List<GameObject>();

    /// <summary>
    /// The number of counted reps needed before a boss rep begins. With the default of 10, the
    /// tenth counted rep calls AllRepCompleted.
    /// </summary>
    public int maxRep = 10;
    public int curRep;

    public bool canFightBoss;

    public float dpsTimerMax;
    public float dpsTimer;

    public bool goToBoss;

    /// <summary>
    /// Scales coin rewards by level. Coins grow roughly as level × level × coinExpo, so level 20
    /// gives about 20 × 7 = 140.
    /// </summary>
    public float coinExpo = 0.35f;

    public List<GameObject> coinBagsList = new List<GameObject>();
    public Transform coinBagContainer;

    private int lvlPlayThurCount = 0;

    public List<GameObject> pickUpItemList = new List<GameObject>();
    public Transform pickUpContainer;

	public Transform uICoinTextContainer;
	public List<Text> uICoinText = new List<Text>();

    private int lvlForAdToShow = 5;

    public GameObject repCompletedEffect;

    public GameObject statUpEffect;
    public GameObject statUpEffectR;

    public Transform gemContainer;
    public List<GameObject> gemDropList = new List<GameObject>();

    /// <summary>
    /// Compared against a roll of 1 to 4999 in GainCoin, so a value of 2 means a 2 in 4999 chance.
    /// </summary>
    private float gemDropRate = 2;

    //tutorial billboards
    public GameObject gemTutorial;
    public GameObject hint1, hint2, hint3;

    public Coroutine cCallBack;

    // Use this for initialization
    void Start()
    {

        // Fills each pool from its container's children in hierarchy order. Entries are appended,
        // so anything already in the lists stays at the front.
        foreach (Transform child in gemContainer)
        {
            gemDropList.Add(child.gameObject);
        }

        foreach (Transform child in coinBagContainer)
        {
            coinBagsList.Add(child.gameObject);
        }

        foreach (Transform child in pickUpContainer)
        {
            pickUpItemList.Add(child.gameObject);
        }

		foreach (Transform child in uICoinTextContainer)
		{
			uICoinText.Add(child.GetComponent<Text>());
		}

        // Seeds the countdown from PlayerStats so the first auto-tap waits a full interval.
        dpsTimer = PlayerStats.singletonInstance.dpsTimerMax;

        // The gem store is shown only once the ghbus0 key exists in PlayerPrefs. GainCoin reads
        // the same key to decide the gem roll.
        if (PlayerPrefs.HasKey("ghbus0"))
        {
            GameController.singletonInstance.gemStoreObject.SetActive(true);
        }
        else
        {
            GameController.singletonInstance.gemStoreObject.SetActive(false);
        }
    }

    void FixedUpdate()
    {
        if (PlayerStats.singletonInstance.level != PlayerStats.singletonInstance.level)
        {
            monsterRepState = MonsterRepState.MinionRep;
        }

        // Inside FixedUpdate, Time.deltaTime gives the fixed step, so the countdown follows
        // physics time. After each tap the interval is reloaded from PlayerStats, so a change to
        // dpsTimerMax applies from the next cycle on.
        if (singletonInstance.myGameState == GameState.RepState)
        {
            dpsTimerMax = PlayerStats.singletonInstance.dpsTimerMax;
            dpsTimer -= Time.deltaTime;
            if (dpsTimer <= 0)
            {
                // Taps are skipped during event mode, but the timer is still reset, so no taps
                // pile up for later.
                if (!PlayerAnimation.singletonInstance.inEventMode)
                {
                    PlayerAnimation.singletonInstance.Tap(false, WhoIsLifting.isPlayerTapping);
                }

                dpsTimer = dpsTimerMax;
            }
        }
    }

    

    /// <summary>
    /// Steps run in order of priority: challenge reps, the skipped boss-entry rep, the boss rep,
    /// and then normal counting. Each earlier case returns before the later ones run.
    /// </summary>
    public void ARepCompleted()
    {
        repCompletedEffect.SetActive(true);

        // During a challenge the rep counts toward the challenge only. No coins, saves or boss
        // progress happen.
        if (challengeManager.challengeStates != ChallengeStates.notStarted)
        {
            challengeManager.CountRep();
            GameController.singletonInstance.setWeightValue();
            return;
        }
        else
        {
            GameController.singletonInstance.setWeightValue();
        }

        // HandleFightBoss(true) sets goToBoss. The first rep after that only clears the flag, with
        // no reward and no counting.
        if (!goToBoss)
        {
            SoundManager.singletonInstance.soundRepCleared();
            GameController.singletonInstance.repDone++;
            GainCoin();
            PlayerPrefs.SetInt("rd", GameController.singletonInstance.repDone);
            // The level is written under both cl and tl, next to the rep total rd and the coin
            // total c.
            PlayerPrefs.SetInt("cl", PlayerStats.singletonInstance.level);
            PlayerPrefs.SetInt("tl", PlayerStats.singletonInstance.level);
            PlayerPrefs.SetFloat("c", GameController.singletonInstance.coins);
        }
        else
        {
            goToBoss = false;
            return;
        }



        if (monsterRepState == MonsterRepState.BossRep)
        {
            BossCompleted();
            return;
        }

        // While a boss is available but the player is in minion reps, such as after leaving the
        // boss, reps still pay coins but are not counted.
        if (canFightBoss) { return; }

        curRep++;
		PlayerPrefs.SetInt("cr", singletonInstance.curRep);

        // Uses >= so the boss still triggers if curRep was restored above maxRep.
        if (curRep >= maxRep)
        {

            
                GameController.singletonInstance.setWeightValue();
                AllRepCompleted();
            

        }
    }

    public void ShowTypeOfBoss()
    {

        // Takes the last decimal digit of the level to pick the boss type. Level 45 gives "5"
        // (mini boss), level 120 gives "0" (big boss with a 30-second timer), and level 43 gives a
        // tiny boss.
        string lastValue = PlayerStats.singletonInstance.level.ToString()[PlayerStats.singletonInstance.level.ToString().Length - 1].ToString();

        //Tell player what type of boss
        if (lastValue == "5")
        {
            // Turning the hint off and on re-enables it even when it is already showing, so its
            // enable-time behaviour runs again.
            GameUi.singletonInstance.hintMiniBoss.SetActive(false);
            GameUi.singletonInstance.hintMiniBoss.SetActive(true);
        }
        if (lastValue != "0" && lastValue != "5")
        {
            GameUi.singletonInstance.hintTinyBoss.SetActive(false);
            GameUi.singletonInstance.hintTinyBoss.SetActive(true);
        }
        if (lastValue == "0")
        {
            GameUi.singletonInstance.hintBoss.SetActive(false);
            GameUi.singletonInstance.hintBoss.SetActive(true);

            GameController.singletonInstance.bossTimerMax = 30;

            if (!GameController.singletonInstance.bigBoss)
            {
                GameController.singletonInstance.CastSpellsOnHeroes();
            }
        }

    }

    /// <summary>
    /// Switches to the boss rep and sets canFightBoss. From then on, ARepCompleted either finishes
    /// the boss or, in minion state, stops counting.
    /// </summary>
    public void AllRepCompleted()
    {
        ShowTypeOfBoss();
        SoundManager.singletonInstance.soundWeightChange();
            SoundManager.singletonInstance.soundBossStart();
            canFightBoss = true;
            monsterRepState = MonsterRepState.BossRep;
            GameController.singletonInstance.setWeightValue();
    }

    void StopCorForSpell()
    {
        // Stops the stored spell coroutine through GameController and clears bigBoss, so
        // ShowTypeOfBoss may cast spells again at the next big boss.
        if (GameController.singletonInstance.spellCor != null)
            GameController.singletonInstance.StopCoroutine(GameController.singletonInstance.spellCor);

        GameController.singletonInstance.bigBoss = false;
    }

    public void BossCompleted()
    {
        StopCorForSpell();
        //hide billboards
        hint1.gameObject.SetActive(false);
        hint2.gameObject.SetActive(false);
        hint3.gameObject.SetActive(false);

        //Resets the heroes back to the initial march pass position & Stop animating them
        HeroesManager.singletonInstance.ReturnAllHeroes();

        // Stops any earlier recall so that only one CallHeroBackAgain waits on the platform at a
        // time.
        if (cCallBack != null)
            StopCoroutine(cCallBack);

        cCallBack = StartCoroutine(CallHeroBackAgain());

        //Update the amount of lvls player played.
        lvlPlayThurCount++;

        if (lvlPlayThurCount >= lvlForAdToShow)
        {

        }

        // Touch is disabled and then re-enabled after the coroutine's yield, once the first
        // tutorial key exists.
        if (PlayerPrefs.HasKey("tut1")) { StartCoroutine(SetCanTouch()); }

        canFightBoss = false;
        curRep = 0;

        PlayerStats.singletonInstance.LevelUp();

        monsterRepState = MonsterRepState.MinionRep;
        GameController.singletonInstance.setWeightValue();
        // Read after LevelUp, so the digit belongs to the new level. A final digit of 1 plays the
        // big-boss victory sound.
        string lastValue = PlayerStats.singletonInstance.level.ToString()[PlayerStats.singletonInstance.level.ToString().Length - 1].ToString();
        if (lastValue == "1") {SoundManager.singletonInstance.soundBeatBigBossF(); }
        else {SoundManager.singletonInstance.soundBossDefeated(); }

        List<GameObject> heroesScroll = TouchInput.singletonInstance.scrollHeroes.GetComponent<ScrollArea>().itemList;

        // Indexes the scroll list by the hero count, so it needs at least as many scroll items as
        // heroes. A hero is flagged new only when its unlock level equals the new level exactly.
        for (int i = 0; i < HeroesManager.singletonInstance.heroesList.Count; i++)
        {
            Items equipSlotBehav = heroesScroll[i].GetComponent<Items>();

            equipSlotBehav.MyUpdate();

            if (equipSlotBehav.unlockedLevel == PlayerStats.singletonInstance.level)
            {
                GameController.singletonInstance.imageHeroesNew.SetActive(true);
                RewardNotification.singletonInstance.UpdateNotification("A hero has been unlocked!", NotiRewardType.locked);
                equipSlotBehav.EnableNew();
            }
        }



    }

    IEnumerator CallHeroBackAgain()
    {

        // Returns heroes at once if the platform is fully down. If it is still going down, waits
        // frame by frame until it is. In any other state it does nothing.
        if (HeroesManager.singletonInstance.heroPlatState == HeroPlatformState.isDownFully)
        {
            HeroesManager.singletonInstance.ReturnAllHeroes();
        }

        if (HeroesManager.singletonInstance.heroPlatState == HeroPlatformState.isGoingDown)
        {
            while (HeroesManager.singletonInstance.heroPlatState != HeroPlatformState.isDownFully)
            {
                yield return null;
            }

            HeroesManager.singletonInstance.ReturnAllHeroes();

        }
    }

    IEnumerator TurnOnAdWarningBox()
    {
        yield return new WaitForSeconds(1.5f);
        GameUi.singletonInstance.adWarningBox.SetActive(true);

    }

    IEnumerator SetCanTouch()
    {
        TouchInput.singletonInstance.canTouch = false;
        yield return new WaitForSeconds(0.0f);
        TouchInput.singletonInstance.canTouch = true;
        print("can touch true3");

    }

    /// <summary>
    /// Does nothing while a challenge is active. True enters the boss early, and false leaves it.
    /// </summary>
    public void HandleFightBoss(bool canFight)
    {
        if (challengeManager.challengeStates == ChallengeStates.notStarted)
        {
            if (canFight)
            {
                // Sets goToBoss so that ARepCompleted ignores the rep that ends the current lift.
                SoundManager.singletonInstance.soundBossStart();
                //skip launch screen
                goToBoss = true;
                //Lvl up
                PlayerStats.singletonInstance.ChangeLevel();
                //Fade in the fog, to give player perspective
                PlayerAnimation.singletonInstance.EnteredBoss();
                //Disable the boss tutorial
                GameController.singletonInstance.tipToGoBackToBoss.SetActive(false);
                //Tell player what type of boss he is facing

                ShowTypeOfBoss();
            }
            else
            {
                //hide invisible hint bill boards
                hint1.gameObject.SetActive(false);
                hint2.gameObject.SetActive(false);
                hint3.gameObject.SetActive(false);

                if (!HeroesManager.singletonInstance.isInEvent)
                {
                    if (cCallBack != null)
                        StopCoroutine(cCallBack);

                    cCallBack = StartCoroutine(CallHeroBackAgain());
                }

                StopCorForSpell();

                SoundManager.singletonInstance.soundLeaveBoss();

                // Returns to minion reps but leaves canFightBoss set. Later reps therefore pay
                // coins without counting, and the player can come back to the boss.
                monsterRepState = MonsterRepState.MinionRep;
                //Make player rep again.

                GameController.singletonInstance.setWeightValue();

                if (PlayerStats.singletonInstance.level >= 31)
                {
                    PlayerAnimation.singletonInstance.displayEvent.SetActive(true);
                }



            }
        }
    }

    IEnumerator handleBossFight()
    {
        yield return new WaitForSeconds(0.1f);
    }

    /// <summary>
    /// Gives the deterministic coin amount, round(level × level × coinExpo). At level 20 that is
    /// round(20 × 7) = 140, with no random spread or boss doubling.
    /// </summary>
    public int GetCoinGain()
    {
        if (PlayerStats.singletonInstance.level > 25)
        { }
        if (PlayerStats.singletonInstance.level > 80)
        { }



        float changeRange = 1f;
        int coinGain = PlayerStats.singletonInstance.level;
        coinGain = Mathf.RoundToInt(coinGain * (PlayerStats.singletonInstance.level * coinExpo));

        return coinGain;
    }

    /// <summary>
    /// Coin totals are updated by GameController.UpdateCoin.
    /// </summary>
    public void AddCoin(int coinsToAdd)
    {
        GameController.singletonInstance.UpdateCoin(coinsToAdd);

        float temp = PlayerPrefs.GetFloat("c", GameController.singletonInstance.coins);

    }

    void GainCoin()
    {
        float changeRange = 1f;
        // The float range is level ± 1 before rounding, so level 20 yields 19, 20 or 21, and the
        // value is clamped to at least 1.
        int coinValue = Mathf.RoundToInt(UnityEngine.Random.Range(PlayerStats.singletonInstance.level - changeRange, PlayerStats.singletonInstance.level + changeRange));

        if (coinValue <= 1) { coinValue = 1; }

        if (monsterRepState == MonsterRepState.BossRep)
        {
            coinValue *= 2;
        }

        // Example at level 20 with a roll of 20 in a boss rep: 20 × 2 = 40, then round(40 × 7) =
        // 280 coins per bag.
        coinValue = Mathf.RoundToInt(coinValue * (PlayerStats.singletonInstance.level * coinExpo));

        if (coinValue <= 1) { coinValue = 1; }

		// Writes the value into the first inactive floating text only. It does not activate that
		// text.
		foreach (GameObject floatPickup in textCoinGainList)
			{
				if (!floatPickup.activeSelf)
				{
					if (floatPickup.GetComponent<TextBehav>()) { floatPickup.GetComponent<TextBehav>().myText.text = coinValue.ToString();}
					break;
				}
			}

        // The sweep starts before new bags are taken. It checks each bag when it reaches it, so
        // bags activated below may also be opened by it.
        ResetBags();

        int randCoin = 1;

        // The roll runs from 1 to 10. Rolls 1 to 7 give one bag (70%), 8 and 9 give two bags
        // (20%), and 10 gives three (10%). Each if tests the value the previous one may have
        // replaced, and the ranges never re-match.
        randCoin = UnityEngine.Random.Range(1, 11);
        if (randCoin <= 7) { randCoin = 1; }
        if (randCoin <= 9 && randCoin > 7) { randCoin = 2; }
        if (randCoin <= 10 && randCoin > 9) { randCoin = 3; }

        if (monsterRepState == MonsterRepState.BossRep)
        {
            // Boss reps override the roll with 8 to 11 bags. Gold rush uses 1 to 4.
            randCoin = UnityEngine.Random.Range(8, 12);
        }
        else if (GameController.singletonInstance.isGoldRushMode)
        {
            randCoin = UnityEngine.Random.Range(1, 5);
        }


        // Activates free bags until randCoin have gone out, and fewer appear when the pool runs
        // short. In gold rush each bag is worth coinValue × 2 × drugValue.
        for (int i = 0; i < coinBagsList.Count; i++)
        {
            if (!coinBagsList[i].activeSelf)
            {
                coinBagsList[i].SetActive(true);
                if (coinBagsList[i].GetComponent<coinBag>())
                {
                    if (GameController.singletonInstance.isGoldRushMode)
                    {
                        coinBagsList[i].GetComponent<coinBag>().amount = coinValue * (2 * PlayerStats.singletonInstance.drugValue);
                    }

                    else
                    {
                        coinBagsList[i].GetComponent<coinBag>().amount = coinValue;
                    }
                }
                randCoin -= 1;
            }
            if (randCoin <= 0)
            {
                break;
            }
        }

        // Pickups and gems are only considered from level 10 upward.
        if (PlayerStats.singletonInstance.level < 10)
        {
            return;
        }

        // pickUpRoll runs from 1 to 100, so pickups spawn on 40% of boss reps and 1% of other reps.
        int pickUpRoll = UnityEngine.Random.Range(1, 101);

        int pickUpChance = 1;

        int randDropSpawn = 1;

        if (monsterRepState == MonsterRepState.BossRep)
        {
            pickUpChance = 40;
            // The roll runs from 0 to 10. Rolls 0 to 6 spawn one pickup, 7 to 9 spawn two, and 10
            // spawns three.
            randDropSpawn = UnityEngine.Random.Range(0, 11);

            if (randDropSpawn <= 6)
            {
                randDropSpawn = 1;
            }
            if (randDropSpawn >= 7 && randDropSpawn <= 9)
            {
                randDropSpawn = 2;
            }
            if (randDropSpawn >= 10)
            {
                randDropSpawn = 3;
            }
        }
        else
        {
            pickUpChance = 1;
            randDropSpawn = 1;
        }

        //Pickup Spawn
        if (pickUpRoll <= pickUpChance)
        {

            for (int i2 = 0; i2 < randDropSpawn; i2++)
            {

                // Checks first that at least one pickup is free, so the random retry loop below
                // cannot spin forever on a full pool.
                bool isNotActive = false;
                for (int i = 0; i < pickUpItemList.Count; i++)
                {
                    if (!pickUpItemList[i].activeInHierarchy)
                    {
                        isNotActive = true;
                    }
                }
                if (isNotActive)
                {
                    int pickUpIndex = UnityEngine.Random.Range(0, pickUpItemList.Count);
                    while (pickUpItemList[pickUpIndex].activeInHierarchy)
                    {
                        pickUpIndex = UnityEngine.Random.Range(0, pickUpItemList.Count);
                    }
                    pickUpItemList[pickUpIndex].SetActive(true);
                }
            }
        }

        //-------------------------------------HOW MANY GEM DROP STUFF-------------------------//
        if (PlayerStats.singletonInstance.level >= 22)
        {
            int gemRoll = UnityEngine.Random.Range(1, 5000);
            // Without the ghbus0 key the roll is forced to 1, so from level 22 every rep drops a
            // gem until that key exists.
            if (!PlayerPrefs.HasKey("ghbus0"))
            {
                gemRoll = 1;
            }

            if (gemRoll <= gemDropRate)
            {
                // Reuses randCoin as a count of one, so at most one gem activates, carrying the
                // same coinValue as the bags.
                randCoin = 1;

                for (int i = 0; i < gemDropList.Count; i++)
                {
                    if (!gemDropList[i].activeSelf)
                    {
                        gemDropList[i].SetActive(true);
                        if (gemDropList[i].GetComponent<coinBag>())
                        {
                            gemDropList[i].GetComponent<coinBag>().amount = coinValue;
                        }
                        randCoin -= 1;
                    }
                    if (randCoin <= 0)
                    {
                        break;
                    }
                }
            }
        }
    }

    void ResetBags()
    {
        for (int i = 0; i < coinBagsList.Count; i++)
        {
            // Starts the opening sweep only when the last bag in the list is active. Bags are
            // taken from the first free slot, so this usually means the pool has filled up.
            if (i == coinBagsList.Count - 1 && coinBagsList[i].activeSelf)
            {
                StartCoroutine(resetBag());
            }
        }
    }

    /// <summary>
    /// Opens every bag still out in list order, 0.1 seconds apart.
    /// </summary>
    IEnumerator resetBag()
    {
        for (int i = 0; i < coinBagsList.Count; i++)
        {
            if (coinBagsList[i].activeSelf)
            {
                coinBagsList[i].GetComponent<coinBag>().openBag();
            }

            yield return new WaitForSeconds(0.1f);
        }
    }
}
