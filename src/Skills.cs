/*
 * A skill button: UseSkill applies a timed bonus to shared game singletons and starts two clocks.
 * The cooldown is measured in wall-clock time and the active phase in frame time. Update redraws
 * the button every frame with the lock label, an m:ss countdown, the sprites and a fill bar. It
 * also removes the effect when the active phase or the cooldown ends. ApplySkill is the one place
 * where each skill type's effect is added (true) or removed (false). The cooldown length is
 * recomputed each frame from baseCooldown minus another skill's value in the SkillManager list.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Skills : MonoBehaviour
{
    /// <summary>
    /// Selects which branches of ApplySkill and of the label code in Update run; the drugs type
    /// sets the multiplier that the other types read.
    /// </summary>
    public SkillType skillType;
    public bool isLocked;
    /// <summary>
    /// The inspector value becomes baseCooldown in Awake; after that Update rewrites this field
    /// every frame, so only the base has a lasting effect.
    /// </summary>
    public float coolDown = 5; //defualt 
    public float baseCooldown;
    /// <summary>
    /// The multiplier ApplySkill uses: drugs stores it as drugValue, tap and auto power add only
    /// value - 1 times their sum, and oneOff uses the whole value.
    /// </summary>
    public float value = 2;//2 times normal taps
    public float ghostValue;//the base value
    public float skillUsedAt;
    public bool canUseSkill = true;
    public float skillCanBeUsedAt;
    public float skillsLastFor = 5;

    public SkillManager skillManager;
    /// <summary>
    /// Seconds of wall-clock time until dateTimeCanUseSkill, clamped to 0 once the skill is ready.
    /// </summary>
    public double secondsRemaining;
    public DateTime dateTimeNow;
    /// <summary>
    /// The moment the cooldown ends; while it still holds the default DateTime.MinValue the
    /// difference is far below zero, so the skill shows as ready.
    /// </summary>
    public DateTime dateTimeCanUseSkill;
    public Text textTime;
    /// <summary>
    /// Seconds left in the active phase. It is counted with Time.deltaTime, so it only advances
    /// while frames run, unlike the wall-clock cooldown.
    /// </summary>
    public float skillCounter;
    /// <summary>
    /// True from UseSkill until the active phase runs out in Update.
    /// </summary>
    public bool skillTimer = false;
    public GameObject objectSkillLast;
    public Image imageSkillLast;

    public Sprite skillIconOn;
    public Sprite skillIconOff;
    public Sprite skillIconUsing;
    public Sprite skillIconLocked;
    public Text textLockLvl;
    public Text textValue;
    public int unlockLevel;
    public bool autoUpdate;
    public Items myItemLink;


    public ParticleSystem myParticle;
    public bool reallyCanUseSkill;

    public bool noSfx;

    public float displayValue;

    public string niceTime;

    void Awake()
    {
        // Keeps the inspector value of value before anything else changes it.
        ghostValue = value;
        skillManager = SkillManager.singletonInstance;
        // Starts full so the fill bar shows 1 on the first use.
        skillCounter = skillsLastFor;
        textLockLvl.text = unlockLevel.ToString();
        textLockLvl.enabled = false;

        // Captures the inspector cooldown once; Update subtracts the reduction from this copy each
        // frame, so the reduction never compounds.
        baseCooldown = coolDown;
        

    }

    /// <summary>
    /// Setting the end moment to now makes secondsRemaining zero or negative on the next Update, so
    /// the cooldown counts as finished.
    /// </summary>
    public void Refresh()
    {
        dateTimeCanUseSkill = DateTime.Now;
    }

    IEnumerator AutoUpdate()
    {
        yield return new WaitForSeconds(0.01f);
    }

    // Update is called once per frame
    void Update()
    {

        //update the text info
        if(skillType != SkillType.drugs)
        {
            // Scales the multiplier by the current drug multiplier, e.g. value 2 with drugValue
            // 1.5 gives 3. The drugs skill is left out because it sets that multiplier.
            displayValue = value * PlayerStats.singletonInstance.drugValue;
            if(skillType == SkillType.doubleCoin)
            {
                // Built from drugValue, not value: drugValue 1.5 shows "3x COINS".
                textValue.text = (2 * PlayerStats.singletonInstance.drugValue).ToString() + "x COINS";
            }
        

            
        }

        // Shortened by the value of the fourth entry in the SkillManager list, e.g. base 5 minus 2
        // gives 3 seconds. It only affects the next UseSkill, because the end moment is fixed when
        // the skill is used.
        coolDown = baseCooldown - skillManager.skillList[3].value;



        if (isLocked)
        {
            textLockLvl.enabled = true;

            textTime.enabled = false;
        }
        else
        {
            textLockLvl.enabled = false;

            TimeSpan timeNow = DateTime.Now.TimeOfDay;
            TimeSpan timeCanUse = dateTimeCanUseSkill.TimeOfDay;

            

            // A full DateTime difference stays correct when the cooldown spans midnight;
            // secondsRemaining ends up holding this value.
            TimeSpan differenceRealTime = dateTimeCanUseSkill - DateTime.Now;

            secondsRemaining = timeCanUse.TotalSeconds - timeNow.TotalSeconds;

            secondsRemaining = differenceRealTime.TotalSeconds;


            // canUseSkill is set true right after, so ApplySkill(false) runs only once per
            // cooldown. While the active phase still counts down, its end removes the effect.
            if (secondsRemaining <= 0)
            {
                if (!canUseSkill && !skillTimer)
                {
                    ApplySkill(false);
                }
                textTime.text = "Ready!";
                textTime.enabled = false;
                GetComponent<Button>().image.sprite = skillIconOn;
                // Clamped so that negative values never reach the display or other readers.
                secondsRemaining = 0;

                canUseSkill = true;
            }
            else
            {
                if (!skillTimer)
                {
                    // During the active phase the text stays hidden and the fill image shows
                    // progress instead.
                    textTime.enabled = true;
                    
                }

                // Formats m:ss: 75.4 seconds gives 1 and 15, shown as "1:15"; 65 seconds gives
                // "1:05" through the zero padding below.
                int minutesRemaining = Mathf.FloorToInt((float)secondsRemaining / 60f);
                int secondsPart = Mathf.FloorToInt((float)secondsRemaining - (minutesRemaining * 60));

                if(secondsPart <= 9)
                {
                    niceTime = minutesRemaining.ToString() + ":0"+ secondsPart.ToString();
                } else
                {
                    niceTime = minutesRemaining.ToString() + ":" + secondsPart.ToString();
                }

                textTime.text = niceTime;
                GetComponent<Button>().image.sprite = skillIconOff;
                
                
            }

            // Runs after the ready and cooldown branches, so its sprite wins while the skill is
            // active.
            if (skillTimer)
            {
                GetComponent<Button>().image.sprite = skillIconUsing;
                objectSkillLast.SetActive(true);
                skillCounter -= Time.deltaTime;

                // E.g. 2.5 seconds left of 5 gives a fill of 0.5.
                imageSkillLast.fillAmount = skillCounter / skillsLastFor;

                if (skillCounter <= 0)
                {
                    GetComponent<Button>().image.sprite = skillIconOn;
                    // Removes the effect at the end of the active phase; if the cooldown is still
                    // running, the next frame switches to the off sprite.
                    ApplySkill(false);
                    skillCounter = skillsLastFor;
                    skillTimer = false;
                }
            }
            else
            {
                objectSkillLast.SetActive(false);
            }

        }

    }

    /// <summary>
    /// true is passed from UseSkill; false is passed from Update at the end of the active phase and
    /// at the end of the cooldown. The assignments in the removal branch give the same state when
    /// repeated.
    /// </summary>
    public void ApplySkill(bool isAdding)
    {
        if (isAdding)
        {
            if (skillType == SkillType.drugs)
            {
                
                // Other skills read drugValue for their labels and notifications.
                PlayerStats.singletonInstance.drugValue = value;
            }

            if (skillType == SkillType.doubleCoin)
            {
                
                RewardNotification.singletonInstance.UpdateNotification("coin X" + (2 * PlayerStats.singletonInstance.drugValue).ToString(), NotiRewardType.coin);
                GameController.singletonInstance.isGoldRushMode = true;
            }

            if (skillType == SkillType.skillDPC)
            {
                float dpcSum = PlayerStats.singletonInstance.dpc + PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.dpcTemp;



                // Stores only the extra tap power: a sum of 100 with value 2 stores 100 on top of
                // the base.
                PlayerStats.singletonInstance.skillDpcTotal = (dpcSum) * (value - 1);

                RewardNotification.singletonInstance.UpdateNotification("x" + value.ToString() + " Tap Power!", NotiRewardType.tapStr);
            }

            if (skillType == SkillType.skillDPS)
            {
                float dpsSum = PlayerStats.singletonInstance.dps + PlayerStats.singletonInstance.equipmentDpsTotal + PlayerStats.singletonInstance.dpsTemp;
                RewardNotification.singletonInstance.UpdateNotification("x" + value.ToString() + " Auto Tap Power!", NotiRewardType.spotStr);
                // As with tap power, only the extra is stored, so x2 doubles auto power.
                HeroesManager.singletonInstance.BoostHeroDPS(value - 1);
                PlayerStats.singletonInstance.skillDpsTotal = (dpsSum) * (value - 1);
            }

            if (skillType == SkillType.oneOff)
            {
                // notification manager for skill
                RewardNotification.singletonInstance.UpdateNotification("Super Lift!", NotiRewardType.spotStr);

                float dpcSum = PlayerStats.singletonInstance.dpc + PlayerStats.singletonInstance.equipmentDpcTotal + PlayerStats.singletonInstance.dpcTemp;
                // The bonus exists only for this single Tap call and is cleared right after it,
                // which keeps the lift one-off. E.g. a sum of 50 with value 10 gives 500 for that
                // tap. These three steps must stay in this order.
                PlayerStats.singletonInstance.skillDpsCheat = dpcSum * value;

                PlayerAnimation.singletonInstance.Tap(false, WhoIsLifting.isPlayerTapping);
                PlayerStats.singletonInstance.skillDpsCheat = 0;
            }
            if (!noSfx)
            {
                myParticle.gameObject.SetActive(true);
                // Loops until the removal branch turns looping off.
                myParticle.loop = true;
            }
        }
        else
        {
            if (skillType == SkillType.drugs)
            {
                // 1 is the neutral multiplier.
                PlayerStats.singletonInstance.drugValue = 1;
            }

            if (skillType == SkillType.skillDPC)
            {
                PlayerStats.singletonInstance.skillDpcTotal = 0;
            }

            if (skillType == SkillType.skillDPS)
            {
                PlayerStats.singletonInstance.skillDpsTotal = 0;
                HeroesManager.singletonInstance.BoostHeroDPS(0);
            }

            if (skillType == SkillType.oneOff)
            {
            }

            if (skillType == SkillType.doubleCoin)
            {
                GameController.singletonInstance.isGoldRushMode = false;
            }
            // Only stops looping, whether or not noSfx is set; the particle object stays active
            // and its current cycle plays out.
            myParticle.loop = false;
        }
        
    }



    /// <summary>
    /// Rejects locked skills and skills still cooling down; otherwise the effect is applied before
    /// the flags and clocks are set.
    /// </summary>
    public void UseSkill()
    {
        if (isLocked)
        {
            return;
        }

        if (!canUseSkill)
        {
            return;
        }

        

        //start the skill
        ApplySkill(true);

        canUseSkill = false;
        skillCounter = skillsLastFor;
        // The cooldown and the active phase start at this same moment; the cooldown uses coolDown
        // as recomputed in the last Update.
        dateTimeCanUseSkill = DateTime.Now;

        dateTimeCanUseSkill = dateTimeCanUseSkill.AddSeconds(coolDown);

       

        TimeSpan timeNow = DateTime.Now.TimeOfDay;
        TimeSpan timeCanUse = dateTimeCanUseSkill.TimeOfDay;



        TimeSpan differenceRealTime = dateTimeCanUseSkill - DateTime.Now;

        secondsRemaining = timeCanUse.TotalSeconds - timeNow.TotalSeconds;

        secondsRemaining = differenceRealTime.TotalSeconds;

        // Marks the active phase, which Update counts down.
        skillTimer = true;


        // Saved after all state changes so the stored data includes them.
        skillManager.SaveSkills();

        GameUi.singletonInstance.MyUpdate();
    }

    public void UnlockSkill()
    {
        // Only clears the flag; the next Update shows the timer or the ready state.
        isLocked = false;
    }

}
