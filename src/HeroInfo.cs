/*
 * Runs one hero's timed skill and its cooldown, keeping the cooldown across sessions by saving its
 * end time in PlayerPrefs under a key chosen by heroNumber. UseSkill starts a coroutine for the
 * hero that changes shared values on PlayerStats and HeroesManager for skillDuration seconds, then
 * restores them and calls SkillEnd. Meanwhile FixedUpdate counts secondsRemaining down and drives
 * the fill image and the ready marker. OnEnable and resuming from pause call LoadSkillUsed, which
 * recomputes the remaining time from the wall clock, so time that passes while the game is away
 * still counts.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class HeroInfo : MonoBehaviour{

	public int id;
	public GameObject model;
	public HeroNumber heroNumber;

	public DateTime dNow;
	public DateTime dEnd;
	public DateTime dRetrived;
	public TimeSpan endTimeSpan;

	public DateTime dNowRetrived;
	public double secondsRemaining;
	/// <summary>
	/// The cooldown is counted from the moment of use and includes the active window. With 700 and
	/// 30, the skill's effects end once secondsRemaining falls to 670.
	/// </summary>
	public float skillCoolDown = 700f;
	public float skillDuration = 30f;

	public Image skillFillImage;

	public float endSeconds;

	public float secondRemainingCounter;

	public bool canUseSkill;
	public GameObject canUseSkillObject;

	public bool skillUnlocked;

	public GameObject buttonSkill;

	public GameObject sfxInfo;
	public GameObject buttonSkillImage;
	public GameObject barrierSkill;

	void OnEnable(){
		LoadSkillUsed();
	}

	void Start(){
		// FixedUpdate reads this button on every step, so id must be a valid index into
		// HeroesManager.buttonSkills.
		buttonSkill = HeroesManager.singletonInstance.buttonSkills[id];
	}

	void FixedUpdate(){
		// While the skill button is hidden, the countdown does not advance. The next LoadSkillUsed
		// brings it back in line with the saved end time.
		if(!buttonSkill.activeInHierarchy){
			return;
		}
		if(secondsRemaining > 0){
			secondsRemaining -= Time.deltaTime;
		}
		// Once 30 seconds have passed since use, this check holds on every fixed step until the
		// next use, including while the skill is ready. SkillEnd then runs again each step.
		if(secondsRemaining <= skillCoolDown - skillDuration){
			SkillEnd();
		}
		if(secondsRemaining <= 0){
			canUseSkill = true;
		}

		if(canUseSkill){
			if(skillFillImage != null){
				skillFillImage.fillAmount = 0f;
			}
			if(canUseSkillObject != null){
				canUseSkillObject.SetActive(true);
			}
			buttonSkill.SetActive(true);
			buttonSkillImage.SetActive(true);
		} else {
			if(skillFillImage != null){
				// The fill shows the fraction of cooldown left. For example, 350 seconds remaining
				// out of 700 gives a fill of 0.5.
				skillFillImage.fillAmount = (float)secondsRemaining / skillCoolDown;
			}
		}
	}

	void OnApplicationPause(bool pauseStatus){
		// Only resuming matters here. Suspended time does not show up in deltaTime, so the
		// remaining time is reread from the saved end time.
		if(pauseStatus){
		} else {
			LoadSkillUsed();
		}
	}

	public void UseSkill(){
		// A heroNumber outside h0 to h3 starts no coroutine, but the cooldown is still saved and
		// the button still hidden.
		if(!canUseSkill){
			return;
		}
		if(heroNumber == HeroNumber.h0){
			StartCoroutine(UseHero0Skill());
		}
		if(heroNumber == HeroNumber.h1){
			StartCoroutine(UseHero1Skill());
		}
		if(heroNumber == HeroNumber.h2){
			StartCoroutine(UseHero2Skill());
		}
		if(heroNumber == HeroNumber.h3){
			StartCoroutine(UseHero3Skill());
		}
		// Saving reloads the values, which sets secondsRemaining to about the full cooldown.
		// Clearing canUseSkill afterwards makes sure the skill is not ready right after use.
		SaveSkillUsed();
		canUseSkill = false;
		if(canUseSkillObject != null){
			canUseSkillObject.SetActive(false);
		}
		sfxInfo.SetActive(true);
		buttonSkillImage.SetActive(false);
	}

	public void SkillEnd(){
		sfxInfo.SetActive(false);
		buttonSkillImage.SetActive(true);
		GameUi.singletonInstance.MyUpdate();
	}

	IEnumerator UseHero0Skill(){
		float t = 0;
		float counter = 0.3f;
		// For the 30-second window, this sets h0Skill and taps with singleSkillDmg0 every 0.3
		// seconds, which comes to roughly 100 taps.
		PlayerStats.singletonInstance.h0Skill = 0.25f;
		HeroesManager.singletonInstance.heroEffects[id].useSkill = true;
		while(t < skillDuration){
			PlayerAnimation.singletonInstance.Tap(true, WhoIsLifting.singleSkillDmg0);
			yield return new WaitForSeconds(counter);
			t += counter;
		}
		PlayerStats.singletonInstance.h0Skill = 0;
		HeroesManager.singletonInstance.heroEffects[id].useSkill = false;
		HeroesManager.singletonInstance.heroEffects[id].OffMyEffects();
		SkillEnd();
	}

	IEnumerator UseHero1Skill(){
		float t = 0;
		float counter = 0.1f;

		// h1Skill stays at 50 for the whole duration. The loop only waits, in 0.1-second steps.
		PlayerStats.singletonInstance.h1Skill = 50f;
		HeroesManager.singletonInstance.heroEffects[id].useSkill = true;
		while(t < skillDuration){
			yield return new WaitForSeconds(counter);
			t += counter;
		}
		PlayerStats.singletonInstance.h1Skill = 0;
		HeroesManager.singletonInstance.heroEffects[id].useSkill = false;
		HeroesManager.singletonInstance.heroEffects[id].OffMyEffects();
		SkillEnd();
	}

	IEnumerator UseHero2Skill(){
		// barrierHeroesOn and the shared barrier object stay on for exactly skillDuration seconds.
		// The null checks allow a scene that has no barrier object.
		PlayerStats.singletonInstance.barrierHeroesOn = true;
		if(HeroesManager.singletonInstance.barrierGameObject != null){
			HeroesManager.singletonInstance.barrierGameObject.SetActive(true);
		}
		HeroesManager.singletonInstance.heroEffects[id].useSkill = true;

		yield return new WaitForSeconds(skillDuration);

		if(HeroesManager.singletonInstance.barrierGameObject != null){
			HeroesManager.singletonInstance.barrierGameObject.SetActive(false);
		}
		HeroesManager.singletonInstance.heroEffects[id].useSkill = false;
		HeroesManager.singletonInstance.heroEffects[id].OffMyEffects();
		PlayerStats.singletonInstance.barrierHeroesOn = false;
		SkillEnd();
	}

	IEnumerator UseHero3Skill(){
		float t = 0;
		float counter = 0.3f;

		// Sets every hero's entry to 2. CheckForHeroAttackTimer divides each attack interval by
		// this, so 0.5 seconds becomes 0.25.
		for(int a=0;a<HeroesManager.singletonInstance.heroesAtkSpdBoosted.Count;a++){
			HeroesManager.singletonInstance.heroesAtkSpdBoosted[a] = 2;
		}
		HeroesManager.singletonInstance.heroEffects[id].useSkill = true;
		while(t < skillDuration){
			yield return new WaitForSeconds(counter);
			t += counter;
		}
		for(int a=0;a<HeroesManager.singletonInstance.heroesAtkSpdBoosted.Count;a++){
			HeroesManager.singletonInstance.heroesAtkSpdBoosted[a] = 0;
		}
		HeroesManager.singletonInstance.heroEffects[id].useSkill = false;
		HeroesManager.singletonInstance.heroEffects[id].OffMyEffects();
		SkillEnd();
	}

	public void SaveSkillUsed(){
		// The end time is stored with DateTime.ToString and read back with DateTime.Parse, so both
		// use the current culture's format.
		dEnd = DateTime.Now.AddSeconds(skillCoolDown);
		dNow = DateTime.Now;

		if(heroNumber == HeroNumber.h0){
			PlayerPrefs.SetString("mhsk0",dEnd.ToString());
		}
		if(heroNumber == HeroNumber.h1){
			PlayerPrefs.SetString("mhsk1",dEnd.ToString());
		}
		if(heroNumber == HeroNumber.h2){
			PlayerPrefs.SetString("mhsk2",dEnd.ToString());
		}
		if(heroNumber == HeroNumber.h3){
			PlayerPrefs.SetString("mhsk3",dEnd.ToString());
		}

		// Reloading right away updates secondsRemaining and canUseSkill from the new end time.
		LoadSkillUsed();
	}

	public void LoadSkillUsed(){

		// With no saved key, dRetrived keeps its earlier value. At first that is
		// DateTime.MinValue, which gives a large negative remaining time and so a ready skill.
		if(heroNumber == HeroNumber.h0 && PlayerPrefs.HasKey("mhsk0")){
			dRetrived = DateTime.Parse(PlayerPrefs.GetString("mhsk0"));
		}
		if(heroNumber == HeroNumber.h1 && PlayerPrefs.HasKey("mhsk1")){
			dRetrived = DateTime.Parse(PlayerPrefs.GetString("mhsk1"));
		}
		if(heroNumber == HeroNumber.h2 && PlayerPrefs.HasKey("mhsk2")){
			dRetrived = DateTime.Parse(PlayerPrefs.GetString("mhsk2"));
		}
		if(heroNumber == HeroNumber.h3 && PlayerPrefs.HasKey("mhsk3")){
			dRetrived = DateTime.Parse(PlayerPrefs.GetString("mhsk3"));
		}

		secondsRemaining = (dRetrived - DateTime.Now).TotalSeconds;

		if(secondsRemaining <= 0){
			canUseSkill = true;
			secondsRemaining = 0;
		}
		// If more than a full cooldown is left, as after the device clock moves back, a new end
		// time of now plus the cooldown is saved. This instance is still marked ready with zero
		// remaining.
		if(secondsRemaining > skillCoolDown){
			SaveSkillUsed();
			secondsRemaining = 0;
			canUseSkill = true;
		}
	}
}
