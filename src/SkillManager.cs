/*
 * Keeps skill cooldowns and unlock states across scenes and app pauses. Awake reads each skill's
 * ready time from the "scdown" PlayerPrefs string into skillList by position, and Start unlocks or
 * locks each skill against the player's level. SaveSkills writes the ready times back after a
 * refresh, a reset during loading, or a pause. Saved entry i always belongs to skillList[i], so
 * the list's order must stay fixed.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

public class SkillManager : MonoBehaviour {

	private static SkillManager _instance;

	/// <summary>
	/// Returns the registered instance, or finds one in the scene and keeps it across scene loads;
	/// it returns null when none exists.
	/// </summary>
	public static SkillManager singletonInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<SkillManager> ();
				if (_instance != null) {
					DontDestroyOnLoad (_instance.gameObject);
				}
			}
			return _instance;
		}
	}

	#region ##### Attributes #####

	public List< Skills > skillList;
	/// <summary>
	/// One flag per skill index, so indexing past four entries throws; a set flag stops the unlock
	/// notice for that skill.
	/// </summary>
	public bool[] skillWasPurchased = new bool[4];
	#endregion

	#region ##### Methods #####

	void Start () {
		CheckToUnlockSkills ();
	}

	/// <summary>
	/// LoadSkills runs before the duplicate check, so a duplicate also reads the saved string, and
	/// may save it, before it is destroyed.
	/// </summary>
	void Awake () {

		LoadSkills ();

		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (this);
		} else {
			if (this != _instance) {
				Destroy (this.gameObject);
			}
		}
	}

	public void RefreshAllSkill(){
		for (int i = 0; i < skillList.Count; i++) {
			skillList [i].Refresh ();
		}
		SaveSkills ();
	}

	/// <summary>
	/// Saved format is "index-datetime," for each skill, with a trailing comma, for example
	/// "0-&lt;time&gt;,1-&lt;time&gt;,". The time uses the invariant culture's DateTime.ToString
	/// format, so a change of the device's culture doesn't stop it loading.
	/// </summary>
	public void SaveSkills() {
		string stringToSave = string.Empty;

		for (int i = 0; i < skillList.Count; i++) {
			stringToSave += i.ToString() + "-" + skillList[i].dateTimeCanUseSkill.ToString (CultureInfo.InvariantCulture) + ",";
		}

		PlayerPrefs.SetString ("scdown", stringToSave);
	}

	IEnumerator LoadSkillsLater(){
		yield return new WaitForSeconds (0.2f);
		LoadSkills ();
	}

	/// <summary>
	/// The "sssunlocked" key goes from absent to 1 when skill 3 first unlocks, then to 2 when a
	/// later call checks skill 0. Skill 0 comes first in the loop, so the upgrade intro starts one
	/// call after the skill intro.
	/// </summary>
	public void CheckToUnlockSkills(){
		for (int i = 0; i < skillList.Count; i++) {
			if(PlayerStats.singletonInstance.level >= skillList[i].unlockLevel){
				skillList [i].isLocked = false;
				skillList [i].gameObject.SetActive (true);
				if (!skillWasPurchased [i] && PlayerStats.singletonInstance.aLevelHasBeenBeaten) {
					RewardNotification.singletonInstance.UpdateNotification ("Skill Unlocked!", NotiRewardType.locked);
					if (PlayerStats.singletonInstance.level > 13 && i != 3) {
						GameController.singletonInstance.imageSkillNew.SetActive (true);
					}
				}
				if (i == 3 && !PlayerPrefs.HasKey ("sssunlocked")) {
					GameController.singletonInstance.skillIntro.SetActive (true);
					PlayerPrefs.SetInt ("sssunlocked", 1);
				}
				if (i == 0 && PlayerPrefs.HasKey ("sssunlocked") && PlayerPrefs.GetInt ("sssunlocked") != 2) {
					GameController.singletonInstance.StartUpgradeIntro ();
					PlayerPrefs.SetInt ("sssunlocked", 2);
				}
				skillWasPurchased [i] = true;
			}else{
				skillList [i].isLocked = true;
				skillList[i].GetComponent<UnityEngine.UI.Button>().image.sprite = skillList[i].skillIconLocked;
				skillList [i].gameObject.SetActive (false);
				// A locked skill's linked item is set back to level 1.
				if (skillList [i].myItemLink != null) {
					skillList [i].myItemLink.itemLevel = 1;
				}
			}
		}
	}

	public void LoadSkills() {
		string loadedString = PlayerPrefs.GetString ("scdown");
		List< string > myList = new List< string > (loadedString.Split (","[0]));

		bool wasReset = false;
		// Count - 1 skips the empty piece after the trailing comma; an empty saved string splits
		// into one empty piece, so the loop doesn't run.
		for (int i = 0; i < myList.Count - 1; i++) {
			// Splitting into at most two parts keeps any '-' inside the time text.
			List<string> entryParts = new List<string>(myList [i].Split (new char[] { '-' }, 2));

			// A time saved before in the device's culture, which the invariant one can't read, is read
			// in the device's culture.
			DateTime fileTime;
			if (!DateTime.TryParse (entryParts [1], CultureInfo.InvariantCulture, DateTimeStyles.None, out fileTime)) {
				fileTime = DateTime.Parse (entryParts [1]);
			}

			skillList [i].dateTimeCanUseSkill = fileTime;

			TimeSpan timeNow = DateTime.Now.TimeOfDay;
			TimeSpan timeCanUse = fileTime.TimeOfDay;

			TimeSpan differenceRealTime = fileTime - DateTime.Now;

			double secondsRemaining = timeCanUse.TotalSeconds - timeNow.TotalSeconds;
			secondsRemaining = differenceRealTime.TotalSeconds;

			// Example: a ready time 30 seconds ahead gives 30 and canUseSkill false, while one 5
			// seconds in the past is clamped to 0 and gives true.
			if (secondsRemaining <= 0) {
				skillList [i].canUseSkill = true;
				secondsRemaining = 0;
			}

			if (secondsRemaining > 0) {
				skillList [i].canUseSkill = false;
			}

			// A remaining time longer than the skill's cooldown, such as one left by a later
			// device clock, resets the skill to ready, saved once every skill is loaded.
			if(secondsRemaining > skillList[i].coolDown){
				skillList [i].dateTimeCanUseSkill = DateTime.Now;
				skillList [i].secondsRemaining = 0;
				skillList [i].canUseSkill = true;
				wasReset = true;
			}
		}
		if (wasReset) {
			SaveSkills ();
		}
	}

	/// <summary>
	/// Saves and flushes on pause, and on resume reloads so that canUseSkill reflects the time
	/// spent away.
	/// </summary>
	void OnApplicationPause(bool pauseStatus){
		if(pauseStatus){
			SaveSkills();
			PlayerPrefs.Save ();
		}else{
			LoadSkills();
		}
	}

	#endregion
}
