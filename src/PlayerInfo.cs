/*
 * Runs the bench-press loop. Taps and a timed auto-tap raise powerTo, and FixedUpdate eases mover
 * toward it while scrubbing the BenchPressUp_1 clip to match. A full lift, when mover reaches 1,
 * pays coins and counts a rep. UpdateInfo runs on every fixed step: it refreshes the UI,
 * recomputes the bar weight from PlayerStats.level and drains stamina, and running out of stamina
 * lowers the bar through animateDown. After repMax reps at the matching level the boss lift opens,
 * and finishing it advances the level, saves, and reruns the pick-up coroutine. myGameState gates
 * input: only RepState accepts taps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerInfo : MonoBehaviour {
    static PlayerInfo _instance = null;
    [Header("Reference Links")]
    public GameObject character;
    /// <summary>
    /// Cached in Start from character; every animation helper below uses it.
    /// </summary>
    Animator charAnimator;
    public GameObject forearmEquip;
    public GameObject bar;
    float timer;
    /// <summary>
    /// True while a lift or a lowering is animating; FixedUpdate only drives the clip while it is
    /// set, and DropToBottomAnimated ignores calls when it is false.
    /// </summary>
    bool actionBool;
    float power;

    [Header("Enable this to enable arm dropping")]
    public bool boolArmDrop;
    /// <summary>
    /// Target height the bar rises toward. Each tap adds strength while it is at most 1, so it
    /// stays below 2; 0 signals lowering.
    /// </summary>
    public float powerTo;
    /// <summary>
    /// Bar progress; the lift completes at 1 and the lowering ends at 0 or below.
    /// </summary>
    public float mover;
    [Header("Enable this if you want a better looking window")]
    public bool inspectorOverride;
    [Header("Upward Parameters")]
    public float strength = 0.2f;
    [Header("Downward Parameters")]
    public float deductCooldown = 0.05f;
    [Range(0, 1)]
    public float deductAmount = 0.1f;
    public float staminaCur = 100f;
    public float staminaMax = 100f;
    public Image staBarImage;
    public Text staTextCur;
    public int repMax = 10;
    public GameState myGameState;
    public int repCur;
    /// <summary>
    /// Recomputed on every UpdateInfo, so the value set here lasts only until the first fixed step.
    /// </summary>
    public float weightMaxHp = 3f;
    public float dmgPerSecondTiimer;
    public float dmgPerSecondTimerMax = 0.1f;
    /// <summary>
    /// Compared with PlayerStats.level; when they differ, reps reset and the rep text is hidden.
    /// </summary>
    public int level = 1;
    public int curLevel;
    public float dpc = 1f;
    public float dps = 0.1f;
    public Text textLevel;
    public Text textSet;
    public Text textDpc;
    public Text textDps;
    public Text textDpsTimer;
    public GameObject bossTimer;
    public GameObject buttonEnterBoss;
    public GameObject buttonLeaveBoss;
    public MonsterRepState monsterRepState;
    public float lvlRate;
    public float minionDifficultyRate = 10f;
    public float bossDifficultyRate = 25f;
    public float lvlRateMulti = 2.5f;
    public int coins;
    public Text textCoin;
    /// <summary>
    /// Set once repMax reps are done at the matching level; while set, reps stop counting and the
    /// boss buttons replace the rep text.
    /// </summary>
    public bool bossActivated;
    public bool bossCanBeChallenged;
    public float repWaitTime = 0.3f;
    public bool bossAgain;
    public GameObject textCoinGain;
    public List<GameObject> textCoinGainList;

    public void Start() {

        // Each child is a reusable coin popup; GainCoin shows the first inactive one.
        foreach (Transform item in textCoinGain.transform) {
            textCoinGainList.Add(item.gameObject);
        }
        staminaCur = staminaMax;
        charAnimator = character.GetComponent<Animator>();
        // Taps are ignored until this sequence puts myGameState into RepState.
        StartCoroutine(BenchPickUp());
    }

    void FixedUpdate() {
        if (actionBool) {
            // With speed 0 the clip does not advance on its own; Play with a normalized time poses
            // it at power, which is assigned after the call and so shows on the next step.
            charAnimator.speed = 0f;
            charAnimator.Play("BenchPressUp_1", -1, power);
            // Mathf.Lerp clamps t, so power stays in 0..1 even when mover passes 1.
            power = Mathf.Lerp(0, 1, mover);
            // mover climbs by a tenth of powerTo per step; for powerTo 0.3 that is 0.03 a step,
            // about ten steps. Later taps raise powerTo and so the step size.
            if (mover < powerTo) {
                mover += powerTo / 10f;
            }
            if (powerTo == 0.99f) {
                mover = mover;
            }
            // Lowering: mover falls 0.1 per step, so from 0.45 it takes five steps to reach -0.05.
            if (powerTo == 0) {
                mover -= 0.1f;
            }

            if (mover <= 0) {
                actionBool = false;
                mover = 0;
                powerTo = 0;
                IdleOn();
                staminaCur = staminaMax;
            }
        }
        else {
            charAnimator.speed = 1f;
        }
        // Called from FixedUpdate, so Time.deltaTime inside UpdateInfo is the fixed step and its
        // timers count fixed steps.
        UpdateInfo();
    }

    void UpdateInfo() {
        int statsLevel = PlayerStats.singletonInstance.level;
        textLevel.text = "Total Level: " + level.ToString();
        textSet.text = "Reps: " + repCur + " / " + repMax;
        textDpc.text = "Strength :" + dpc.ToString();
        textDps.text = "Dps : " + dps.ToString();
        textDpsTimer.text = "Dps Time: " + dmgPerSecondTiimer.ToString("F2") + " / " + dmgPerSecondTimerMax.ToString();
        textCoin.text = "Coins : " + coins.ToString();

        #region level/rep based stuff
        if (bossActivated) {
            textSet.gameObject.SetActive(false);
            if (monsterRepState == MonsterRepState.BossRep) {
                // boss
                buttonEnterBoss.SetActive(false);
                buttonLeaveBoss.SetActive(true);
            }
            else {
                // minion
                buttonEnterBoss.SetActive(true);
                buttonLeaveBoss.SetActive(false);
            }

        }
        else {
            buttonLeaveBoss.SetActive(false);
            buttonEnterBoss.SetActive(false);
            if (statsLevel == level) {
                textSet.gameObject.SetActive(true);
            }
            else {
                repCur = 0;
                textSet.gameObject.SetActive(false);
            }
        }
        #endregion
        UpdateStaminiaGUI();
        if (monsterRepState == MonsterRepState.BossRep) {
            // lvlRate becomes L squared for L = PlayerStats.level, so the boss weight is 5 + L³ ×
            // lvlRateMulti × bossDifficultyRate; with defaults, 505 at L = 2.
            lvlRate = PlayerStats.singletonInstance.level;
            lvlRate = PlayerStats.singletonInstance.level * lvlRate;
            weightMaxHp = 5f + (statsLevel * (lvlRate * (lvlRateMulti * bossDifficultyRate)));
            int lvlBossMult = 0;
            int mulCount = 0;
            int lastFifthLevel = 0;
            int beginCountBigger = 0;
            // lastFifthLevel ends as the largest multiple of 5 not above level, or 0 below level
            // 5.
            for (int i = 0; i < level; i++) {
                lvlBossMult++;
                if (mulCount == 2) {
                    beginCountBigger = i;
                }
                if (lvlBossMult == 5) {
                    lastFifthLevel = i + 1;
                    mulCount += 1;
                    lvlBossMult = 0;
                }
            }
            // Tripled when L equals that multiple of five; at L = 5 and level 5 the weight goes
            // from 7817.5 to 23452.5.
            if (lastFifthLevel == statsLevel) {
                print("correct");
                weightMaxHp = weightMaxHp + (weightMaxHp * 2);
            }
            bossTimer.SetActive(true);
        }
        else {
            lvlRate = PlayerStats.singletonInstance.level;
            lvlRate = PlayerStats.singletonInstance.level * lvlRate;
            // Minion weight is 1 + L³ × lvlRateMulti: 3.5 at L = 1 and 21 at L = 2.
            weightMaxHp = 1f + (statsLevel * (lvlRate * lvlRateMulti));
            bossTimer.SetActive(false);
        }
        if (myGameState == GameState.RepState) {
            dmgPerSecondTiimer += Time.deltaTime;
            // The timer restarts at 0 rather than keeping the excess, so at most one auto-tap
            // fires per step; with the maximum at 0 one fires on every step.
            if (dmgPerSecondTiimer >= dmgPerSecondTimerMax) {
                Tap(false);
                dmgPerSecondTiimer = 0;
            }
            HandleStaminiaRates();
            if (mover >= 1f) {
                BenchFinished();
            }


        }
    }

    IEnumerator BenchPickUp() {
        // RepState arrives 1.1 s after the start: 0.5 s before bending, 0.5 s reaching, 0.1 s
        // after grabbing.
        yield return new WaitForSeconds(0.5f);
        myGameState = GameState.PickingUpState;
        PickUpBendDown();
        yield return new WaitForSeconds(0.5f);
        PickUpBendUp();
        // Parenting makes the bar follow the forearm; gravity is switched off so physics does not
        // pull it away.
        ConnectWeightAndArm();
        yield return new WaitForSeconds(0.1f);
        myGameState = GameState.RepState;
    }

    void PickUpBendDown() {
        Idle(false);
        PickUpReach(true);
        PickUpReturn(false);
    }

    void PickUpBendUp() {
        PickUpReach(false);
        PickUpReturn(true);
    }

    void ConnectWeightAndArm() {
        bar.transform.SetParent(forearmEquip.transform);
        bar.GetComponent<Rigidbody>().useGravity = false;
    }

    void IdleOn() {
        charAnimator.Play("Idle", -1, 0);
        Idle(true);
        PickUpReach(false);
        PickUpReturn(false);
        BenchPressUp(false);
        BenchPressDown(false);
    }

    /// <summary>
    /// While this holds WaitingState, taps, the auto-tap timer and stamina drain all stop for
    /// repWaitTime seconds.
    /// </summary>
    IEnumerator PauseInBetween() {
        myGameState = GameState.WaitingState;
        yield return new WaitForSeconds(repWaitTime);
        myGameState = GameState.RepState;

    }

    public void Tap(bool isClick) {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // A hit on the TouchInput UI layer under the pointer cancels the tap. This applies to
        // auto-taps too, since they use the current mouse position.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity, TouchInput.singletonInstance.UILayer)) {
            print("return");
            return;
        }
        if (myGameState == GameState.RepState) {
            print("tapped");
            if (isClick) {
                GetComponent<PulseScript>().enabled = true;
                // With dpc 1 against a 3.5 weight, strength is about 0.286, so four clicks push
                // powerTo past 1.
                strength = dpc / weightMaxHp;


            }
            else {
                strength = dps / weightMaxHp;
            }
            ActivateLift();
            timer = 0;
            if (strength >= 1f) {
                strength = 0.99f;
            }
            // Taps stop adding once powerTo exceeds 1.
            if (powerTo <= 1f) {
                powerTo += strength;
            }
            actionBool = true;
        }

    }

    void ActivateLift() {
        Idle(false);
        BenchPressDown(false);
        BenchPressUp(true);
    }


    void BenchFinished() {
        print("gained coin");
        // Coins come first so a boss lift still sees BossRep and pays double before NextLevel
        // resets the state.
        GainCoin();
        if (monsterRepState == MonsterRepState.BossRep) {
            bossActivated = false;
            NextLevel();
        }
        else {
            if (!bossActivated) {
                repCur++;

            }
            staminaCur = staminaMax;
            if (!bossActivated) {
                // At repMax reps on the PlayerStats level the next lift becomes the boss lift; at
                // any other level the count starts over.
                if (repCur >= repMax) {
                    if (PlayerStats.singletonInstance.level == level) {
                        bossActivated = true;
                        monsterRepState = MonsterRepState.BossRep;
                    }
                    else {
                        staminaCur = staminaMax;
                        repCur = 0;
                    }
                }
            }

            StartCoroutine(PauseInBetween());
            BenchDrop();
        }
    }


    public void ChangeLevel() {
        DropToBottomAnimated();
        monsterRepState = MonsterRepState.MinionRep;
    }

    /// <summary>
    /// The WaitingState set here ends only when BarReturn's restarted BenchPickUp finishes, about
    /// 1.6 s later.
    /// </summary>
    void NextLevel() {
        monsterRepState = MonsterRepState.MinionRep;
        level++;
        staminaCur = staminaMax;
        myGameState = GameState.WaitingState;
        repCur = 0;
        bar.GetComponent<PopUpMenu>().popUpBool = false;
        StartCoroutine(BarReturn());
        BenchDrop();
        PlayerStats.singletonInstance.ChangeLevel();
        SaveData.singletonInstance.SavePlayerGameStatus();

    }

    void BenchDrop() {
        BenchPressUp(false);
        BenchPressDown(true);
        // Resetting to 0 makes the next rep start from the bottom; clearing actionBool lets
        // FixedUpdate restore speed so BenchPressDown plays.
        mover = 0;
        powerTo = 0;
        power = 0;
        actionBool = false;
    }

    IEnumerator BarReturn() {
        yield return new WaitForSeconds(0.5f);
        bar.transform.SetParent(null);
        bar.GetComponent<PopUpMenu>().popUpBool = true;
        StartCoroutine(BenchPickUp());
    }

    void HandleDamagePerSecond() {
        powerTo += 1f * 2;
    }

    //////////////////////////////////////////////////
    ///// Animation Seciton
    /////////////////////////////////////////////////

    public void PickUpReach(bool state) {
        if (state) {
            charAnimator.SetBool("PickUpReach", true);
        }
        if (!state) {
            charAnimator.SetBool("PickUpReach", false);

        }
    }

    public void PickUpReturn(bool state) {
        if (state) {
            charAnimator.SetBool("PickUpReturn", true);
        }
        if (!state) {
            charAnimator.SetBool("PickUpReturn", false);

        }
    }

    public void BenchPressUp(bool state) {
        if (state) {
            charAnimator.SetBool("BenchPressUp", true);
        }
        if (!state) {
            charAnimator.SetBool("BenchPressUp", false);

        }
    }

    public void BenchPressDown(bool state) {
        if (state) {
            charAnimator.SetBool("BenchPressDown", true);
        }
        if (!state) {
            charAnimator.SetBool("BenchPressDown", false);

        }
    }
    public void Idle(bool state) {
        if (state) {
            charAnimator.SetBool("Idle", true);
        }
        if (!state) {
            charAnimator.SetBool("Idle", false);

        }
    }
    /// <summary>
    /// A drop while the boss is active but not yet challengeable counts as a loss: the lift reverts
    /// to MinionRep and the enter-boss button shows again.
    /// </summary>
    public void DropToBottomAnimated() {
        if (!actionBool) {
            return;
        }
        if (myGameState == GameState.RepState) {
            if (bossActivated && !bossCanBeChallenged) {
                monsterRepState = MonsterRepState.MinionRep;
                print("lost to the boss");
                bossCanBeChallenged = true;
            }
            animateDown();
        }
    }
    void animateDown() {
        Idle(false);
        BenchPressDown(false);
        BenchPressUp(true);

        timer = 0f;
        // powerTo 0 with actionBool on makes FixedUpdate lower mover until IdleOn runs.
        powerTo = 0;
        actionBool = true;
    }
    /// <summary>
    /// Drains one per second in RepState, lifting or not; at zero it calls DropToBottomAnimated
    /// every step, which acts only during a lift.
    /// </summary>
    void HandleStaminiaRates() {
        if (staminaCur > 0) {
            staminaCur -= Time.deltaTime;
        }
        if (staminaCur <= 0) {
            DropToBottomAnimated();
            staminaCur = 0;
        }

    }

    void UpdateStaminiaGUI() {
        staBarImage.fillAmount = staminaCur / staminaMax;
        staTextCur.text = ((int)staminaCur).ToString();

    }


    /// <summary>
    /// Both choices refill stamina, pause and lower the bar; only true sets BossRep so the next
    /// full lift is the boss lift.
    /// </summary>
    public void HandleFightBoss(bool canFight) {
        bossCanBeChallenged = false;
        staminaCur = staminaMax;
        if (canFight) {
            PlayerStats.singletonInstance.ChangeLevel();
            StartCoroutine(PauseInBetween());
            monsterRepState = MonsterRepState.BossRep;
            animateDown();
            bossCanBeChallenged = false;
        }
        else {
            StartCoroutine(PauseInBetween());

            monsterRepState = MonsterRepState.MinionRep;
            animateDown();
        }
    }

    void handleStamina(float sta) {
        staminaCur += sta;
    }

    void GainCoin() {


        float randomRange = 1;
        // The float Random.Range includes both ends, so the base lies within level ± 1 before
        // rounding.
        int randomInt = Mathf.RoundToInt(Random.Range(PlayerStats.singletonInstance.level - randomRange, PlayerStats.singletonInstance.level + randomRange));
        if (randomInt <= 1) {
            randomInt = 1;
        }
        if (monsterRepState == MonsterRepState.BossRep) {
            randomInt = randomInt * 2;
        }
        // At level 4 a base of 4 doubles to 8 for a boss, then times 2 gives 16. At level 1 a
        // minion lift always pays 1, since RoundToInt rounds 0.5 to the even 0.
        randomInt = Mathf.RoundToInt(randomInt * (PlayerStats.singletonInstance.level * 0.5f));
        if (randomInt <= 1) {
            randomInt = 1;
        }

        coins += randomInt;
        for (int i = 0; i < textCoinGainList.Count; i++) {
            // If every pooled popup is already active, the gain is not shown.
            if (!textCoinGainList[i].activeSelf) {
                textCoinGainList[i].SetActive(true);
                textCoinGainList[i].GetComponent<TextBehav>().myText.text = "Coins + " + randomInt.ToString();
                break;
            }


        }
        // A sum that wrapped past int.MaxValue turns negative and is held at the maximum instead.
        if (coins < 0) {
            coins = int.MaxValue;
        }
    }

    public void BuyItem(int cost, float value, ItemTypes myItemType) {
        addDpc(cost, value, myItemType);
    }

    /// <summary>
    /// The cost is taken whenever coins cover it, for any item type. A lower dmgPerSecondTimerMax
    /// means more frequent auto-taps.
    /// </summary>
    public void addDpc(int cost, float value, ItemTypes myItemType) {
        if (coins >= cost) {
            if (myItemType == ItemTypes.itemDpc)
                dpc += value;
            if (myItemType == ItemTypes.itemDpsInterval) {
                dmgPerSecondTimerMax -= value;
                if (dmgPerSecondTimerMax <= 0)
                    dmgPerSecondTimerMax = 0;
            }
            if (myItemType == ItemTypes.itemDpsValue) {
                dps += value;
            }
                coins -= cost;
        }
    }

    /// <summary>
    /// Finds the scene's PlayerInfo on first access if Awake has not run, and keeps its GameObject
    /// across scene loads.
    /// </summary>
    public static PlayerInfo singletonInstance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<PlayerInfo>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    /// <summary>
    /// The first instance claims the singleton; any later copy destroys its own GameObject.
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
