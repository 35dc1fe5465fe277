/*
 * Plays a hero's stat-up particle effect. Update calls UseStatUpEffect every frame while useSkill
 * is set, or while the hero's purchase level equals heroCapLevel times capMutiplier, and it sets
 * the particle gravity. UseStatUpEffect restarts the effect and the TurnOffEffect coroutine, which
 * waits for timer to reach timerMax before the particles stop looping. timer, timerBool and
 * stillHolding are shared by all three.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroEffects : MonoBehaviour {

    public ParticleSystem myParticleSystem;
    public Coroutine statUpCoroutine;
    public bool statEffectIsActive;
    public GameObject myEffectObject;
    private float timerMax = 3f;
    private float timer;
    public bool timerBool;
    public bool stillHolding;
    public bool click;
    public int myId;
    public bool useSkill;
    public bool frontHero;



    /// <summary>
    /// On a fresh start, when stillHolding is false, the effect object is switched off and back on
    /// and the timer is reset. Stopping the previous coroutine keeps only one TurnOffEffect waiting
    /// at a time.
    /// </summary>
    public void UseStatUpEffect()
    {

        if (!stillHolding)
        {
            myEffectObject.SetActive(false);
            timer = 0f;
            timerBool = true;
        }

        if (stillHolding && timer >= timerMax)
        {
            timer = 0f;
        }


        if (statUpCoroutine != null)
        {
            StopCoroutine(statUpCoroutine);
        }
        myParticleSystem.loop = true;
        myEffectObject.SetActive(true);

        statUpCoroutine = StartCoroutine(TurnOffEffect());



    }

    void Update()
    {
        if(!useSkill)
        {
            if (HeroesManager.singletonInstance.heroesPurchaseLvl[myId] == HeroesManager.singletonInstance.heroCapLevel * HeroesManager.singletonInstance.capMutiplier)
            {
                timerBool = false;
                myParticleSystem.gravityModifier = -0.025f;
                UseStatUpEffect();
            }
            else
            {
                myParticleSystem.gravityModifier = -0.1f;
            }
        }
        else
        {
            timerBool = false;
            UseStatUpEffect();
            if (!frontHero)
            {
                myParticleSystem.gravityModifier = -0.4f;
            }
            if (frontHero)
            {
                myParticleSystem.gravityModifier = -0.05f;
            }
        }


        // Trace while the condition holds every frame: the first frame sets timerBool, advances
        // timer and sets stillHolding. Later frames clear timerBool before the call, so timer
        // stops advancing and the effect keeps looping.
        if (timerBool)
        {
            stillHolding = true;
            timer += Time.deltaTime;
            // Clamping timer to exactly timerMax lets the equality test in TurnOffEffect end the
            // wait.
            if (timer >= timerMax)
            {
                timer = timerMax;
            }


        }
        
    }

    /// <summary>
    /// Setting timer to timerMax makes any waiting TurnOffEffect finish on its next check.
    /// </summary>
    public void OffMyEffects()
    {
        timer = timerMax;
        StartCoroutine(TurnOffEffect());
    }

    IEnumerator TurnOffEffect()
    {
        statEffectIsActive = true;

        while(timer != timerMax)
        {
            yield return 0;
        }

        if (timer == timerMax)
        {
            statEffectIsActive = false;
            myParticleSystem.loop = false;
            stillHolding = false;
            timerBool = false;
        }
    }
}
