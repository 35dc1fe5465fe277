/*
 * Keeps the state of the four heroes on a scene-persistent singleton: purchase state and level,
 * level cap, skill and attack-speed levels, all saved as delimited strings in PlayerPrefs. Start
 * loads the saved levels, starts one attack loop per hero, builds heroesList from the container's
 * children, restores purchases and pushes the summed stats to PlayerStats. The heroes' trips off
 * and back onto the platform are sequenced through heroPlatState, and the coroutines check it
 * before moving on. Index-aligned lists such as buttonSkills, heroEffects and heroesAtkSpdBoosted
 * are shared with HeroInfo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class HeroesManager : MonoBehaviour{	
	private static HeroesManager _instance;

	public List<GameObject> heroesList;
	public List<bool> heroesPurchaseState;
	public List<int> heroesPurchaseLvl;
	public List<EquipmentBoost> HeroesBoostTypeList;
	/// <summary>
	/// A saved hero entry has the form index, *D*, purchase state, *S*, level, *L*, for example
	/// "0*D*True*S*3*L*".
	/// </summary>
	string seperatorID = "*D*";
	string seperatorSTATE = "*S*";
	string seperatorLVL = "*L*";
	public string heroesPref = "heroes";
	public int heroCapLevel = 1;
	public int heroCapLevelMax = 5;
	public int heroMaxLevel = 100;
	public int capMutiplier = 5;

	public Transform heroesContainer;
	public List<GameObject> hList;

	/// <summary>
	/// Running totals that CheckHeroesContribution rebuilds from zero on each call.
	/// </summary>
	float aDpc, aDps, aCrit;

	public GameObject[] heroesDropHints = new GameObject[4];

	public List<GameObject> heroSFX;

	public HeroEffects[] heroEffects;

	public float heroesBaseAtkSpeed = 0.7f;
	public float atkspeedIncreasesBy = 0.1f;
	public int maxAttackSpeedLvl = 5;

	public List<float> heroesAttackSpeed;
	public List<float> heroesDpsValue;
	public List<float> heroesCritValue;
	public List<int> heroesAtkSpdLvl;

	public Transform heroesHitDamageTransform;
	public List<Text> heroesHitDamage;

	public int curIndex;

	public List<int> heightIndex;

	public List<float> heroBoostedDpsList;
	public List<GameObject> buttonSkills;
	public List<int> heroesSkillLvl;
	public ChallengeManager challengeManager;
	public List<float> heroesAtkSpdBoosted;
	/// <summary>
	/// pauseHero halts a hero's attack loop. remHerooesSkills remembers whether the skill button
	/// was shown when the heroes left. heroesMissing keeps an away hero from tapping.
	/// </summary>
	public bool[] pauseHero;
	public GameObject barrierGameObject;
	public bool[] remHerooesSkills;
	public bool[] heroesMissing;

	public bool isReturning, isGoingAway;
	/// <summary>
	/// Each hero has one coroutine handle, so a repeated StopHero restarts that hero's sequence
	/// instead of running two at once.
	/// </summary>
	public Coroutine c0, c1, c2, c3;
	public HeroPlatformState heroPlatState;
	public Coroutine returnAllC;
	public bool isInEvent;

	public bool skillLoaded;

	void Update(){
		// The D and W keys send all heroes away and bring them back.
		if(Input.GetKeyDown(KeyCode.D)){
			StopAllHeroes();
		}
		if(Input.GetKeyDown(KeyCode.W)){
			ReturnAllHeroes();
		}
	}

	public void StopHero(int heroNumber){
		if(heroNumber == 0){
			if(c0 != null){
				StopCoroutine(c0);
			}
			c0 = StartCoroutine(StopHeroI(heroNumber));
		}
		if(heroNumber == 1){
			if(c1 != null){
				StopCoroutine(c1);
			}
			c1 = StartCoroutine(StopHeroI(heroNumber));
		}
		if(heroNumber == 2){
			if(c2 != null){
				StopCoroutine(c2);
			}
			c2 = StartCoroutine(StopHeroI(heroNumber));
		}
		if(heroNumber == 3){
			if(c3 != null){
				StopCoroutine(c3);
			}
			c3 = StartCoroutine(StopHeroI(heroNumber));
		}
	}

	IEnumerator StopHeroI(int heroNumber){
		// The drop hint always shows. The hero only leaves if the monster state is still BossRep
		// after the 2-second wait.
		heroesDropHints[heroNumber].SetActive(true);
		yield return new WaitForSeconds(2f);

		if(PlayerGameStatus.singletonInstance.monsterRepState == MonsterRepState.BossRep){
			heroPlatState = HeroPlatformState.isGoingDown;

			heroesList[heroNumber].GetComponent<newPop>().Close();
			remHerooesSkills[heroNumber] = buttonSkills[heroNumber].activeInHierarchy;
			buttonSkills[heroNumber].SetActive(false);

			heroesMissing[heroNumber] = true;

			while(heroesList[heroNumber].activeInHierarchy){
				yield return null;
			}
			heroPlatState = HeroPlatformState.isDownFully;
		}
	}

	public void StopAllHeroes(){
		// Sending the heroes away needs the platform fully up, unless an event is running.
		if(heroPlatState != HeroPlatformState.isUpFully && !isInEvent){
			return;
		}

		heroPlatState = HeroPlatformState.isGoingDown;

		for(int i=0;i<4;i++){
			heroesList[i].GetComponent<newPop>().Close();
			remHerooesSkills[i] = buttonSkills[i].activeInHierarchy;
			buttonSkills[i].SetActive(false);

			heroesMissing[i] = true;
		}	

		// Only the last hero is watched as the sign that all four have gone down.
		StartCoroutine(CheckIfFullyDown(heroesList[3]));	
	}

	IEnumerator CheckIfFullyDown(GameObject heroObject){
		while(heroObject.activeInHierarchy){
			yield return null;
		}

		heroPlatState = HeroPlatformState.isDownFully;
	}

	IEnumerator ReturnAllHeroesI(){
		// Any running spell coroutine is stopped and bigBoss is cleared before the heroes return.
		if(GameController.singletonInstance.spellCor != null){
			GameController.singletonInstance.StopCoroutine(GameController.singletonInstance.spellCor);
		}
		GameController.singletonInstance.bigBoss = false;

		// A descent still under way is allowed to finish, so the up and down states never overlap.
		if(heroPlatState == HeroPlatformState.isGoingDown){
			while(heroPlatState != HeroPlatformState.isDownFully){
				yield return null;
			}
		}

		heroPlatState = HeroPlatformState.isGoingUp;

		for(int i=0;i<4;i++){
			pauseHero[i] = false;
			heroesList[i].SetActive(true);
			// The remembered visibility is replaced on the next lines. In the end a button shows
			// exactly when that hero's skill level is at least 1.
			buttonSkills[i].SetActive ( remHerooesSkills[i] );
			if(heroesSkillLvl[i] >= 1){
				buttonSkills[i].SetActive(true);
			} else {
				buttonSkills[i].SetActive(false);
			}
			heroesMissing[i] = false;
		}

		newPop hero0Pop = heroesList[0].GetComponent<newPop>();

		// Hero 0's newPop mover reaching 1 is taken as the sign that the platform is fully up.
		while(hero0Pop.mover < 1){
			yield return null;
		}
		heroPlatState = HeroPlatformState.isUpFully;

	}

	public void ReturnAllHeroes(){
		// Calls made while the heroes are up or rising are ignored. Any earlier return coroutine
		// is stopped before a new one starts.
		if(heroPlatState == HeroPlatformState.isUpFully || heroPlatState == HeroPlatformState.isGoingUp){
			return;
		}

		if(returnAllC != null){
			StopCoroutine(returnAllC);
		}

		returnAllC = StartCoroutine(ReturnAllHeroesI());
		
	}

	IEnumerator CheckForHeroAttackTimer(int heroNumber){

		while(!PlayerAnimation.singletonInstance.gameStarted){
			yield return null;
		}

		// The loop begins once the game has started and the hero is bought, and it ends if the
		// purchase state turns false.
		while(!heroesPurchaseState[heroNumber]){
			yield return null;
		}

		while(heroesPurchaseState[heroNumber]){
			while(pauseHero[heroNumber]){
				yield return null;
			}
			while(!PlayerAnimation.singletonInstance.actionBool){
				yield return null;
			}
			while(!TouchInput.singletonInstance.canTouch){
				yield return null;
			}
			while(PlayerGameStatus.singletonInstance.myGameState == GameState.Pause){
				yield return null;
			}
			
			// During a challenge, attacks wait for the level timer, unless the challenge goes back
			// to notStarted.
			if(challengeManager.challengeStates != ChallengeStates.notStarted){
				while(!challengeManager.levelTimerActive){
					if(challengeManager.challengeStates == ChallengeStates.notStarted){
						break;
					}
					yield return null;
				}
			}
			// A boost of 0 means no boost. Otherwise the interval is divided by it: at
			// attack-speed level 2 with a boost of 2, the wait is 0.5 / 2 = 0.25 seconds.
			if(heroesAtkSpdBoosted[heroNumber] == 0){
				yield return new WaitForSeconds(heroesAttackSpeed[heroNumber]);
			} else {
				yield return new WaitForSeconds(heroesAttackSpeed[heroNumber] / heroesAtkSpdBoosted[heroNumber]);
			}
			// The interval still passes while a hero is away, but no tap is made.
			if(heroNumber == 0 && !heroesMissing[0]){
				PlayerAnimation.singletonInstance.Tap(false,WhoIsLifting.isHero0);
			}
			if(heroNumber == 1 && !heroesMissing[1]){
				PlayerAnimation.singletonInstance.Tap(false,WhoIsLifting.isHero1);
			}
			if(heroNumber == 2 && !heroesMissing[2]){
				PlayerAnimation.singletonInstance.Tap(false,WhoIsLifting.isHero2);
			}
			if(heroNumber == 3 && !heroesMissing[3]){
				PlayerAnimation.singletonInstance.Tap(false,WhoIsLifting.isHero3);
			}
		}
	}

	public void BoostHeroDPS(float mutiValue){
		for(int i=0;i<hList.Count;i++){
			// Indexes by hList's count, so heroBoostedDpsList and heroesDpsValue need at least
			// that many entries.
			heroBoostedDpsList[i] = heroesDpsValue[i] * mutiValue;
		}
	}
	
	void Start(){
		// Skill levels load one second later, through LateSkillCheck.
		LoadSkillLvl();
		LoadAtkSpeedLvl();
		foreach(Transform child in heroesHitDamageTransform){
			heroesHitDamage.Add(child.gameObject.GetComponent<Text>());
		}

		StartCoroutine(CheckForHeroAttackTimer(0));
		StartCoroutine(CheckForHeroAttackTimer(1));
		StartCoroutine(CheckForHeroAttackTimer(2));
		StartCoroutine(CheckForHeroAttackTimer(3));

		LoadHeroCapLevel();

		hList = TouchInput.singletonInstance.scrollHeroes.GetComponent<ScrollArea>().itemList;

		// Each child starts as unbought at level 1, and LoadHeroes then overwrites these defaults
		// from the saved data.
		foreach(Transform child in heroesContainer){
			heroesList.Add(child.gameObject);
			heroesPurchaseState.Add(false);
			heroesPurchaseLvl.Add(1);
		}

		LoadHeroes(false, string.Empty);

		UpdateHeroesBoostType();
		CheckHeroesContribution();
	}

	public void LoadHeroCapLevel(){
		if(PlayerPrefs.HasKey("heroCapLvl")){
			heroCapLevel = PlayerPrefs.GetInt("heroCapLvl");
		}
		UpdateHeroCapInfo();
	}

	public void UpdateHeroCapInfo(){
		for(int i=0;i<heroCapLevelMax;i++){
			// heroMaxLevel is the cap level times capMutiplier, so cap 3 gives 15. A cap outside 1
			// to heroCapLevelMax leaves heroMaxLevel as it was.
			if(heroCapLevel == i + 1){
				heroMaxLevel = (i + 1) * capMutiplier;
			}
		}
	}

	public void IncreaseHeroLevelCap(int amount){
		// The amount is added without clamping. Cap 4 plus 2 gives 6, which matches no step in
		// UpdateHeroCapInfo, so heroMaxLevel stays at 20.
		if(heroCapLevel < heroCapLevelMax){
			heroCapLevel += amount;
		} else {
			return;
		}
		UpdateHeroCapInfo();
		UpdateHeroUnlockedLevels();
		PlayerPrefs.SetInt("heroCapLvl",heroCapLevel);
	}

	public void IncreaseSkillLevel(int id){
		// Skill levels top out at 6. All of them are saved under "h", for example
		// "1*L*0*L*2*L*0*L*".
		if(heroesSkillLvl[id] < 6){
			heroesSkillLvl[id]++;
		} else {
			return;
		}

		string mystr = string.Empty;
		for(int i=0;i<heroesSkillLvl.Count;i++){
			mystr += heroesSkillLvl[i].ToString() + seperatorLVL;
		}
		print("Saved : " + mystr);

		PlayerPrefs.SetString("h",mystr);
		
		LoadSkillLvl();
	}

	public void IncreaseHeroesAttackSpeed(int id){
		// Attack-speed levels stop at maxAttackSpeedLvl and are saved under "hatksd" in the same
		// joined form.
		if(heroesAtkSpdLvl[id] < maxAttackSpeedLvl){
			heroesAtkSpdLvl[id]++;
		} else {
			return;
		}

		string mystr = string.Empty;
		for(int i=0;i<heroesAtkSpdLvl.Count;i++){
			mystr += heroesAtkSpdLvl[i].ToString() + seperatorLVL;
		}
		print("Saved : " + mystr);

		PlayerPrefs.SetString("hatksd",mystr);
		
		LoadAtkSpeedLvl();
	}

	public void LoadAtkSpeedLvl(){
		print("attempting to load:");
		string[] lvlSeperator = new string[] { seperatorLVL };
		string myData = PlayerPrefs.GetString("hatksd");
		// A missing key reads as an empty string, which splits into no entries, so the lists keep
		// their inspector values.
		string[] atkSpdLvl = myData.Split (lvlSeperator, System.StringSplitOptions.RemoveEmptyEntries);

		for (int i = 0; i < atkSpdLvl.Length; i++) {
			heroesAtkSpdLvl[i] = int.Parse(atkSpdLvl[i]);
			// The interval is the base minus level/10, so level 5 gives 0.7 - 0.5 = 0.2 seconds.
			// atkspeedIncreasesBy is not used here.
			heroesAttackSpeed[i] = heroesBaseAtkSpeed - heroesAtkSpdLvl[i] / 10f;
		}
	}

	public void LoadSkillLvl(){
		StartCoroutine(LateSkillCheck());
	}

	IEnumerator LateSkillCheck(){
		yield return new WaitForSeconds(1f);
		string[] lvlSeperator = new string[] { seperatorLVL };
		string myData = PlayerPrefs.GetString("h");
		string[] heroesSkillLevelInfo = myData.Split (lvlSeperator, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < heroesSkillLevelInfo.Length; i++) {
			heroesSkillLvl[i] = int.Parse(heroesSkillLevelInfo[i]);
			if(heroesSkillLvl[i] >= 1){
				buttonSkills[i].SetActive(true);
				remHerooesSkills[i] = true;
			} else {
				buttonSkills[i].SetActive(false);
			}

			// This is set inside the loop, so it only becomes true when at least one saved level
			// exists.
			skillLoaded = true;
		}
	}
	
	public void UpdateHeroUnlockedLevels(){
		for(int i=0;i<hList.Count;i++){
			Items items = hList[i].GetComponent<Items>();
			items.itemReachedMaxLevel = false;
			items.textLvl.text = heroesPurchaseLvl[i].ToString();
			items.MyUpdate();
			items.UpdateTextAppearance();
		}
	}

	public void UpdateHeroMaxOrNotState(){

	}

	public void UpdateHeroesBoostType(){
		HeroesBoostTypeList.Clear();
		List<GameObject> libraryHeroes = LibraryInfo.singletonInstance.getHeroList();
		for(int i=0;i<heroesList.Count;i++){
			// Boost types are taken from LibraryInfo's hero list by the same index as heroesList.
			HeroesBoostTypeList.Add(libraryHeroes[i].GetComponent<Items>().equipBoost);
		}
	}

	public void CheckHeroesContribution(){
		aDpc = 0;
		aDps = 0;
		aCrit = 0;
		for(int i=0;i<heroesList.Count;i++){
			Items items = hList[i].GetComponent<Items>();
			// Cost, value and next-level value are worked out for every hero. Only bought heroes
			// add to the totals, according to their boost type.
			if(!heroesPurchaseState[i]){
				items.cost = items.GenerateExpoCost(heroesPurchaseLvl[i]);
				items.value = items.GenerateExpoStrValue(heroesPurchaseLvl[i]);
				items.heroesNextLvlValue = items.GenerateExpoStrValue(heroesPurchaseLvl[i] + 1);
			}
			if(heroesPurchaseState[i]){
				items.cost = items.GenerateExpoCost(heroesPurchaseLvl[i]);
				items.value = items.GenerateExpoStrValue(heroesPurchaseLvl[i]);
				items.heroesNextLvlValue = items.GenerateExpoStrValue(heroesPurchaseLvl[i]+1);

				if(HeroesBoostTypeList[i] == EquipmentBoost.dpc){
					aDpc += items.value;		
				}
				if(HeroesBoostTypeList[i] == EquipmentBoost.dps){
					aDps += items.value;		
					heroesDpsValue[i] = items.value;
				}
				if(HeroesBoostTypeList[i] == EquipmentBoost.crit){
					// Crit heroes use level times 100 as their value, so level 7 adds 700 to the
					// crit total.
					items.value = heroesPurchaseLvl[i] * 100;
					aCrit += items.value;
				}
			}
			items.UpdateTextAppearance();
		}
		PlayerStats.singletonInstance.heroesDpcTotal = aDpc;
		PlayerStats.singletonInstance.heroesDpsTotal = aDps;	
		PlayerStats.singletonInstance.heroesCritTotal = aCrit;
	}

	public void BuyHero(int i, float cost){
		Items items = hList[i].GetComponent<Items>();
		items.MyUpdate();

		if(!items.heroUnlocked){
			RewardNotification.singletonInstance.UpdateNotification("The hero is locked",NotiRewardType.locked);
			return;
		}

		// A purchase is allowed if coins cover the cost or if coinsBillion is at least 1.
		if(GameController.singletonInstance.coins >= cost || GameController.singletonInstance.coinsBillion >= 1){
			// A first purchase buys the hero at its stored level. Later purchases raise the level
			// by one, up to heroMaxLevel.
			if(heroesPurchaseState[i] == false){
				GameController.singletonInstance.UpdateCoin(-cost);
				StartCoroutine(ActivateHero(heroesList[i]));
				heroesPurchaseState[i] = true;
			}
			else if(heroesPurchaseLvl[i] < heroMaxLevel){
				GameController.singletonInstance.UpdateCoin(-cost);
				heroesPurchaseLvl[i]++;
				if(heroesPurchaseLvl[i] >= heroMaxLevel){
					items.itemReachedMaxLevel = true;
					items.UpdateTextAppearance();
				} else {
					items.itemReachedMaxLevel = false;
					
				}
				heroEffects[i].UseStatUpEffect();
			} else {
				items.itemReachedMaxLevel = true;
				items.UpdateTextAppearance();
			}
			items.DisableNew();
			CheckHeroesContribution();
		}
		else{
			RewardNotification.singletonInstance.UpdateNotification("Not enough coins",NotiRewardType.coin);
		}
		// The heroes are saved on every call, including when there were not enough coins.
		SaveHeroes();
	}

	IEnumerator ActivateHero(GameObject heroObject){
		heroObject.GetComponent<newPop>().Close();

		yield return new WaitForSeconds(0.3f);
		heroObject.GetComponent<HeroInfo>().model.SetActive(true);
		// Turning the hero off and back on after 0.1 seconds makes its components run OnEnable
		// again.
		heroObject.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		heroObject.SetActive(true);
	
	}

	public void SaveHeroes(){
		string value=string.Empty;
		//generate string w/ seperator
		for(int i = 0; i < heroesList.Count ; i++)
		{
			value += i.ToString() + seperatorID +
					heroesPurchaseState[i].ToString() + seperatorSTATE +
					heroesPurchaseLvl[i].ToString() + seperatorLVL;

			// The key is written on every pass, and the last write holds the full string. The same
			// string is also passed to SaveData.
			PlayerPrefs.SetString(heroesPref,value);
		}
		SaveData.singletonInstance.hSaveStrings = value;
	}
	
	public void LoadHeroes(bool fromRestore, string restoreInfo){
		if(!fromRestore){
			// A normal load needs the saved key. A restore needs a non-empty string and writes it
			// to PlayerPrefs first.
			if(!PlayerPrefs.HasKey(heroesPref)){
				return;
			}
		}
		if(fromRestore){
			if(restoreInfo == string.Empty){
				return;
			}
		}
		string myData = PlayerPrefs.GetString(heroesPref);
		if(fromRestore){
			myData = restoreInfo;
			PlayerPrefs.SetString(heroesPref,myData);
		}
		
		string[] lvlSeperator = new string[] { seperatorLVL };
		string[] heroesItemInfo = myData.Split (lvlSeperator, System.StringSplitOptions.RemoveEmptyEntries);
		List<GameObject> hList = TouchInput.singletonInstance.scrollHeroes.GetComponent<ScrollArea>().itemList;

		UpdateHeroCapInfo();
		UpdateHeroUnlockedLevels();
		for(int i=0;i<heroesItemInfo.Length;i++){

			Items items = hList[i].GetComponent<Items>();
			// "2*D*True*S*14" splits into "2", "True" and "14". The stored index is ignored, and
			// position in the string decides the hero.
			string[] itemInfo = heroesItemInfo [i].Split (new string[]{ seperatorID, seperatorSTATE }, System.StringSplitOptions.RemoveEmptyEntries);
			
			heroesPurchaseState[i] = bool.Parse(itemInfo[1]);
			heroesPurchaseLvl[i] = int.Parse(itemInfo[2]);

			// Saved levels are clamped to the current cap.
			if(heroesPurchaseLvl [i] >= heroMaxLevel){
				heroesPurchaseLvl [i] = heroMaxLevel;
				items.itemReachedMaxLevel = true;
			} else {
				items.itemReachedMaxLevel = false;
			}
			
			if(heroesPurchaseState[i] == true){
				items.DisableNew();
				heroesList[i].GetComponent<HeroInfo>().model.SetActive(true);
				// Toggling the hero off and on in one call makes its components run OnEnable
				// again.
				heroesList[i].SetActive(false);
				heroesList[i].SetActive(true);
			}
			else{
				heroesList[i].GetComponent<HeroInfo>().model.SetActive(false);	
				if(items.heroUnlocked){
					items.EnableNew();
				}
			}
			items.maxLevel = heroMaxLevel;
			items.itemLevel = heroesPurchaseLvl [i];
			items.UpdateHeroTextLvl();
		}

		UpdateHeroesBoostType();
		CheckHeroesContribution();
	}

	public static HeroesManager singletonInstance{
		get{
			if(_instance == null){
				// The lazy lookup finds the scene's instance and keeps it across scene loads.
				_instance = GameObject.FindObjectOfType<HeroesManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	void Awake(){
		// The first instance is kept, and any later one destroys its own GameObject.
		if(_instance == null){
			_instance = this;
			DontDestroyOnLoad(this);
		} else {
			if(this != _instance){
				Destroy(this.gameObject);
			}
		}
	}
}
