using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the lifter: picks up the weight, turns every hit (tap, auto tap, hero, skill) into bar
/// progress against GameController.weight, and reports each finished rep to PlayerGameStatus.
/// </summary>
public class PlayerAnimation : MonoBehaviour
{
    private static PlayerAnimation _instance;

    /// <summary>
    /// Falls back to a scene search when read before Awake runs. A PlayerAnimation must exist in
    /// the scene, or DontDestroyOnLoad fails on null.
    /// </summary>
    public static PlayerAnimation singletonInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<PlayerAnimation>();
                DontDestroyOnLoad(_instance.gameObject);
            }

            return _instance;
        }
    }

    /// <summary>
    /// The first instance survives scene loads. Later copies destroy their GameObject.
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

    public Animator charAnimator;
    public liftStyles myLiftStyles;
    // Suffix of the lift trigger, e.g. benchpress + 0 gives "benchpress0".
    public int activeValue;

    public bool gameStarted;
    public bool inEventMode;

    // True from the first hit of a lift until the rep is finished or the bar is back down.
    public bool actionBool;
    // Bar progress 0..1; the HUD fill bar shows it.
    public float mover;
    // Pose of the lift as normalized animation time, following mover.
    public float power;
    // Progress the bar climbs toward; zero while a lift is under way lowers the bar.
    public float powerTo;
    public bool forceDeadLift;
    // True while the bar is being lowered after DropArm or a lost boss.
    public bool movingDown;

    public bool isChick;
    public Vector3 originalBarSize;
    public GameObject displayEvent;

    private Coroutine pickUpCoroutine;

    /// <summary>
    /// First tap after the menu. The weight is picked up, then lifting starts.
    /// </summary>
    public void StartGame()
    {
        gameStarted = true;
        StartPickUp(false);
    }

    /// <summary>
    /// As PlayerInfo's BenchPickUp: 0.5 s, bend down, 0.5 s, rise with the bar, 0.1 s, then
    /// RepState. Taps before RepState are ignored.
    /// </summary>
    IEnumerator PickUpWeight(bool giveTouchBack)
    {
        yield return new WaitForSeconds(0.5f);
        PlayerGameStatus.singletonInstance.myGameState = GameState.PickingUpState;
        SoundManager.singletonInstance.soundPickUpWeight();
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(0.1f);
        PlayerGameStatus.singletonInstance.myGameState = GameState.RepState;
        if (giveTouchBack)
        {
            TouchInput.singletonInstance.canTouch = true;
        }
    }

    /// <summary>
    /// Only one pick-up runs at a time, so an older one cannot set RepState after a newer stop.
    /// </summary>
    void StartPickUp(bool giveTouchBack)
    {
        if (pickUpCoroutine != null)
        {
            StopCoroutine(pickUpCoroutine);
        }
        pickUpCoroutine = StartCoroutine(PickUpWeight(giveTouchBack));
    }

    /// <summary>
    /// One hit. Damage over weight is the progress it adds, at most 0.99 per hit; powerTo only
    /// grows while it is at most 1. Hits outside RepState, or with no damage, do nothing.
    /// </summary>
    public void Tap(bool isClick, WhoIsLifting who)
    {
        if (PlayerGameStatus.singletonInstance.myGameState != GameState.RepState)
        {
            return;
        }

        float damage = GetDamage(isClick, who);
        if (damage <= 0)
        {
            return;
        }

        float strength = damage / GameController.singletonInstance.weight;
        if (strength >= 1f)
        {
            strength = 0.99f;
        }
        if (powerTo <= 1f)
        {
            powerTo += strength;
        }

        movingDown = false;
        actionBool = true;
        charAnimator.SetTrigger(myLiftStyles.ToString() + activeValue.ToString());
    }

    /// <summary>
    /// Tap damage is the HUD's tap total plus dpcTemp; auto damage is dps, equipment, dpsTemp, the
    /// dps skill and the one-off skill's skillDpsCheat. A hero hits with its own dps. Clicks can
    /// crit, and the character buff scales its kind of hit.
    /// </summary>
    float GetDamage(bool isClick, WhoIsLifting who)
    {
        PlayerStats stats = PlayerStats.singletonInstance;
        float damage = 0;

        if (who == WhoIsLifting.isHero0 || who == WhoIsLifting.isHero1 || who == WhoIsLifting.isHero2 || who == WhoIsLifting.isHero3)
        {
            // isHero0 is 1, so hero n is value n+1.
            int heroIndex = (int)who - 1;
            damage = HeroesManager.singletonInstance.heroesDpsValue[heroIndex] + HeroesManager.singletonInstance.heroBoostedDpsList[heroIndex];
            damage += damage * GetCharacterBuff(2) / 100f;
            return damage;
        }

        if (isClick)
        {
            damage = stats.dpc + stats.equipmentDpcTotal + stats.heroesDpcTotal + stats.dpcTemp + stats.skillDpcTotal;
            if (who == WhoIsLifting.singleSkillDmg0)
            {
                damage *= stats.h0Skill;
            }
            damage += damage * GetCharacterBuff(0) / 100f;
            // criticalChance and criticalDmg are percentages.
            if (Random.Range(0f, 100f) < stats.criticalChance)
            {
                damage += damage * stats.criticalDmg / 100f;
            }
        }
        else
        {
            damage = stats.dps + stats.equipmentDpsTotal + stats.dpsTemp + stats.skillDpsTotal + stats.skillDpsCheat;
            damage += damage * GetCharacterBuff(1) / 100f;
        }

        return damage;
    }

    /// <summary>
    /// Buff One, Two and Three raise tap, auto and hero damage by charBuffValues[0], [1] and [2]
    /// percent; the combined members hold several of them. Missing values count as 0.
    /// </summary>
    float GetCharacterBuff(int buffIndex)
    {
        CharacterBuffs buff = PlayerStats.singletonInstance.characterBuffType;
        float[] values = PlayerStats.singletonInstance.charBuffValues;
        bool hasBuff = false;

        if (buffIndex == 0)
        {
            hasBuff = buff == CharacterBuffs.One || buff == CharacterBuffs.OneTwo || buff == CharacterBuffs.OneThree || buff == CharacterBuffs.OneTwoThree;
        }
        if (buffIndex == 1)
        {
            hasBuff = buff == CharacterBuffs.Two || buff == CharacterBuffs.OneTwo || buff == CharacterBuffs.TwoThree || buff == CharacterBuffs.OneTwoThree;
        }
        if (buffIndex == 2)
        {
            hasBuff = buff == CharacterBuffs.Three || buff == CharacterBuffs.OneThree || buff == CharacterBuffs.TwoThree || buff == CharacterBuffs.OneTwoThree;
        }

        if (!hasBuff || values == null || values.Length <= buffIndex)
        {
            return 0;
        }
        return values[buffIndex];
    }

    /// <summary>
    /// As PlayerInfo: mover climbs a tenth of powerTo per step toward powerTo, and sinks 0.1 per
    /// step while powerTo is 0. At the top the rep is finished; at the bottom the lift ends.
    /// </summary>
    void FixedUpdate()
    {
        if (!actionBool)
        {
            return;
        }

        power = Mathf.Lerp(0, 1, mover);
        if (mover < powerTo)
        {
            mover += powerTo / 10f;
        }
        if (powerTo == 0)
        {
            mover -= 0.1f;
        }

        if (mover >= 1f)
        {
            RepFinished();
            return;
        }

        if (mover <= 0)
        {
            ResetLift();
        }
    }

    /// <summary>
    /// The bar is reset before ARepCompleted runs, so the rep is reported exactly once even if a
    /// listener fails; taps after it start the next rep from 0.
    /// </summary>
    void RepFinished()
    {
        ResetLift();
        PlayerGameStatus.singletonInstance.ARepCompleted();
    }

    /// <summary>
    /// Ends the lift: bar down, no progress, idle pose.
    /// </summary>
    void ResetLift()
    {
        actionBool = false;
        movingDown = false;
        mover = 0;
        powerTo = 0;
        power = 0;
        IdleOn();
    }

    /// <summary>
    /// Clears a pending lift trigger and shows the idle pose.
    /// </summary>
    void IdleOn()
    {
        charAnimator.ResetTrigger(myLiftStyles.ToString() + activeValue.ToString());
        charAnimator.Play("Idle", -1, 0);
    }

    /// <summary>
    /// As PlayerInfo's DropToBottomAnimated: only mid-lift. powerTo 0 makes FixedUpdate lower
    /// the bar until the lift ends.
    /// </summary>
    void DropToBottom()
    {
        if (!actionBool)
        {
            return;
        }
        powerTo = 0;
        movingDown = true;
    }

    /// <summary>
    /// Level change or boss entry: the lift under way is dropped.
    /// </summary>
    public void DropArm()
    {
        DropToBottom();
    }

    /// <summary>
    /// The boss timer ran out: the boss lift is dropped back to idle.
    /// </summary>
    public void BossGoBackToIdle()
    {
        DropToBottom();
    }

    /// <summary>
    /// Enter Boss: the following reps are boss reps.
    /// </summary>
    public void EnteredBoss()
    {
        PlayerGameStatus.singletonInstance.monsterRepState = MonsterRepState.BossRep;
    }

    /// <summary>
    /// After a level up the lifter starts again from the idle pose.
    /// </summary>
    public void ChangeAnimation()
    {
        IdleOn();
    }

    /// <summary>
    /// The new character starts from the idle pose; the bar keeps its progress.
    /// </summary>
    public void SwitchCharacters(CharacterNames characterNames)
    {
        IdleOn();
    }

    /// <summary>
    /// Called once the gear is parented to the forearms: back to the idle pose.
    /// </summary>
    public void SnapBack()
    {
        IdleOn();
    }

    /// <summary>
    /// Started by name from ChallengeManager after it set WaitingState and took touch away. The
    /// lift ends, and the weight is picked up again with touch given back, unless the challenge
    /// holds the player still (tree or result page).
    /// </summary>
    public IEnumerator callIdle()
    {
        ResetLift();
        if (pickUpCoroutine != null)
        {
            StopCoroutine(pickUpCoroutine);
        }
        if (!PlayerGameStatus.singletonInstance.challengeManager.dontAdvanceAnimation)
        {
            StartPickUp(true);
        }
        yield break;
    }

    /// <summary>
    /// Leaving the challenge: the lift ends, then normal lifting and touch come back.
    /// </summary>
    public void GoBackToIdle()
    {
        ResetLift();
        StartPickUp(true);
    }

    /// <summary>
    /// Bonus round: taps and the dps timer stop calling Tap; the round's plates still do.
    /// </summary>
    public void EnteredEvent()
    {
        inEventMode = true;
    }

    public void ExitedEvent()
    {
        inEventMode = false;
    }
}
