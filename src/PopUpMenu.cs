/*
 * Slides a tabbed menu panel between lerpFromPosition and the spot it starts at. popUpBool says
 * whether it is open and myMenuIs says which tab shows. Button handlers set those two fields
 * through ActivatePopBool, DropTab or the tutorial methods. FixedUpdate then moves the panel,
 * turns the matching tab object and button sprite on and the rest off, and hides bh2 and bh3 while
 * open. While isTut is set, most handlers ignore input and the buttons show grayed sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PopUpMenu : MonoBehaviour {
	public MenuTypes myMenuIs;
	public Vector3 lerpToPosition;
	public Vector3 lerpFromPosition;
	private float lerpValue;

	public float leaveTime = 1.5f;

	public bool popUpBool;
	private bool canPopUp;
	
	public GameObject itemTab;
	public GameObject skinTab;
	public GameObject equipsTab;
	public GameObject heroesTab;
	public GameObject cosmeticTab;

	public GameObject itemTabImage;
	public GameObject skinTabImage;
	public GameObject equipsTabImage;
	public GameObject heroesTabImage;

	public bool useLocal;
	public bool autoLeave;
	public float originaLeaveTime;
	public float popSpeed = 7f;

	public bool special;
	public MenuTypes myLastMenu;

	
	public Button buttonChar;
	public Sprite charOn;
	public Sprite charOff;
	
	public Button buttonBag;
	public Sprite bagOn;
	public Sprite bagOff;
	
	public Button buttonHeroes;
	public Sprite heroesOn;
	public Sprite heroesOff;
	
	public Button buttonSkin;
	public Sprite skinOn;
	public Sprite skinOff;

	public bool useToDisableTouch;

	public bool isTut;
	public float tutSpeed = 3f;
	public float popStartSpeed = 7f;
	public Sprite itemGrayed;
	public Sprite equipmentGrayed;
	public Sprite heroesGrayed;
	public Sprite skinsGrayed;
	public GameObject DpcSpeech;
	public GameObject DpsSpeech;

	public ScrollRect myItemScrollRect;

	public GameObject bh2;
	public GameObject bh3;

	public Image itemImage;
	public Image EquipImage;
	public Image SkinImage;
	public Image HeroesImage;
	

	/// <summary>
	/// Captures the open position from wherever the panel sits in the scene. Horizontal item
	/// scrolling stays locked until the tutorial flag is saved or the player reaches level 5.
	/// </summary>
	void Awake () {
		popSpeed = popStartSpeed;
		myMenuIs = MenuTypes.none;
		if(!useLocal)
			lerpToPosition = transform.position;
		else
			lerpToPosition = transform.localPosition;
		
		originaLeaveTime = leaveTime;
		if(myItemScrollRect != null){
			if(PlayerPrefs.GetString ("tut1") != "done")
			{
				if (PlayerStats.singletonInstance.level < 5) {
					myItemScrollRect.horizontal = false;
				}
			}
		}
	}

	void Start () { 
	}


	/// <summary>
	/// Below level 8 this does nothing. Otherwise ActivateItemTab toggles, so if the items tab is
	/// already showing, the panel closes instead.
	/// </summary>
	public void StartPop () {
		if (PlayerStats.singletonInstance.level < 8) {
			return;
		}
		popUpBool = true;
		ActivateItemTab ();
		SetHeroesToNormal ();
	}
	IEnumerator PopAfterDelay () {
		yield return new WaitForSeconds (0.1f);
		popUpBool = true;
		ActivateItemTab ();
		SetHeroesToNormal ();
		yield return new WaitForSeconds (0.5f);
	}

	public bool arrowIsReady;

	void FixedUpdate () {



		if(Input.GetKeyDown(KeyCode.J)){
		}

		// leaveTime is not refilled here, so once it reaches zero every tick forces the panel
		// closed.
		if(autoLeave){
			leaveTime -= Time.deltaTime;
			if(leaveTime <= 0){
				popUpBool = false;
			}
		}

		if(popUpBool){

			// Opening the items or heroes tab clears the matching new badge.
			if (myMenuIs == MenuTypes.items  && GameController.singletonInstance.imageSkillNew.activeInHierarchy){
				GameController.singletonInstance.imageSkillNew.SetActive(false);
			}
			if (myMenuIs == MenuTypes.heroes && GameController.singletonInstance.imageHeroesNew.activeInHierarchy){
				GameController.singletonInstance.imageHeroesNew.SetActive(false);
			}

			if(lerpValue < 1f){
				lerpValue += Time.deltaTime * popSpeed;
			}else{
				lerpValue = 1f;
			}
			
			// At the default popSpeed of 7 and 0.02 s ticks, the panel arrives in about 8 ticks.
			// Once lerpValue is pinned at 1, the position is no longer written.
			if(lerpValue != 1){
				if(!useLocal)
					transform.position = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
				else
					transform.localPosition = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
			}
		}

		// In tutorial mode this return skips the closing slide and all tab switching below,
		// leaving the tab state as the tutorial methods set it.
		if (isTut) {
			EquipImage.sprite = equipmentGrayed;
			HeroesImage.sprite = heroesGrayed;
			SkinImage.sprite = skinsGrayed;
			return;
		} else if(!popUpBool){
			SetHeroesToNormal ();
			if(lerpValue > 0f){
				lerpValue -= Time.deltaTime * 7f;
			}else{
				lerpValue = 0f;
			}
			
			// Unlike the opening branch, the position is rewritten every tick, pinning the panel
			// at lerpFromPosition once lerpValue reaches 0.
			if(!useLocal)
				transform.position = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
			else
				transform.localPosition = Vector3.Lerp (lerpFromPosition, lerpToPosition, lerpValue);
		}

		// All four sprite swaps are guarded by buttonChar alone. With no itemTab assigned, every
		// button shows its off sprite even while open.
		if (!popUpBool) {
			if(buttonChar != null)
				itemImage.sprite = charOff;
			if(buttonChar != null)
				EquipImage.sprite = bagOff;
			if(buttonChar != null)
				HeroesImage.sprite = heroesOff;
			if(buttonChar != null)
				SkinImage.sprite = skinOff;
		}
		else if(itemTab == null){
			if(buttonChar != null)
				itemImage.sprite = charOff;
			if(buttonChar != null)
				EquipImage.sprite = bagOff;
			if(buttonChar != null)
				HeroesImage.sprite = heroesOff;
			if(buttonChar != null)
				SkinImage.sprite = skinOff;
		}
		else{
			// Only the tab matching myMenuIs is activated; with none selected, all five tab
			// objects are off. The cosmetic tab has no button sprite.
			if(myMenuIs == MenuTypes.items){
				itemTab.SetActive (true);
				
				itemImage.sprite = charOn;
				
			}else{
				itemImage.sprite = charOff;
				itemTab.SetActive (false);
			}
			
			if(myMenuIs == MenuTypes.skins){
				SkinImage.sprite = skinOn;
				skinTab.SetActive (true);
			}else{
				SkinImage.sprite = skinOff;
				skinTab.SetActive (false);
			}
			
			if(myMenuIs == MenuTypes.equips){
				EquipImage.sprite = bagOn;
				equipsTab.SetActive (true);
			}else{
				EquipImage.sprite = bagOff;
				equipsTab.SetActive (false);
			}
			
			if(myMenuIs == MenuTypes.heroes){
				HeroesImage.sprite = heroesOn;
				heroesTab.SetActive (true);
			}else{
				HeroesImage.sprite = heroesOff;
				heroesTab.SetActive (false);
			}

			if(myMenuIs == MenuTypes.cosmetic){
				cosmeticTab.SetActive (true);
			}else{
				cosmeticTab.SetActive (false);
			}
			
		}
	}

	/// <summary>
	/// Hides bh2 and bh3 while the panel is open. This happens only once hero skills are loaded and
	/// that hero's skill level (slots 2 and 3) is at least 1. SetHeroesToNormal is its mirror.
	/// </summary>
	public void HideThem () {
		if(HeroesManager.singletonInstance.skillLoaded){
			if (HeroesManager.singletonInstance.heroesSkillLvl [2] >= 1 && bh2 != null && bh2.activeInHierarchy)
				bh2.SetActive (false);
			if (HeroesManager.singletonInstance.heroesSkillLvl [3] >= 1 && bh3 != null && bh3.activeInHierarchy)
				bh3.SetActive (false);
		}
	}

	public void SetHeroesToNormal () {
		if(HeroesManager.singletonInstance.skillLoaded){
			if (HeroesManager.singletonInstance.heroesSkillLvl [2] >= 1 && bh2 != null && !bh2.activeInHierarchy)
				bh2.SetActive (true);
			if (HeroesManager.singletonInstance.heroesSkillLvl [3] >= 1 && bh3 != null && !bh3.activeInHierarchy)
				bh3.SetActive (true);
		}
	}




	public void HandlePopBool () {
		if (isTut)
			return;

		popUpBool = !popUpBool;
		// For a special panel, the object is switched off half a second after any toggle, whether
		// it opened or closed.
		if (special) {
			Invoke ("TurnOff", 0.5f);
		}
	}

	public void TurnOff () {
		gameObject.SetActive (false);
	}

	public void ActivatePopBool (MenuTypes menuMessage) {
		// Clicks are ignored while the panel is mid-slide, so only a fully open or fully closed
		// panel reacts.
		if (lerpValue < 1f && lerpValue > 0f)
			return;

		if (isTut)
			return;



		// Pressing the tab already shown closes the panel. Any other tab opens the panel, or just
		// switches tabs if it is open; with items open, Skins keeps popUpBool true and sets
		// myMenuIs to skins.
		if (menuMessage == myMenuIs) {
			SetHeroesToNormal ();
			popUpBool = false;
			myMenuIs = MenuTypes.none;
		} else {
			myMenuIs = menuMessage;
			HideThem ();
			popUpBool = true;
		}

	}


	public void TutorialLeaveItemTab () {
		isTut = false;
		popSpeed = popStartSpeed;
	}

	/// <summary>
	/// Forces the items tab open at tutSpeed and shows the first speech bubble after 0.7 s. It runs
	/// only while isTut is clear; TutorialLeaveItemTab clears it and restores popStartSpeed.
	/// </summary>
	public void TutorialActivateItemTab () {
		if (!isTut) {
			itemTab.SetActive (true);
			isTut = true;
			popUpBool = true;
			myMenuIs = MenuTypes.items;
			StartCoroutine (TutTurnOnSpeech());
			popSpeed = tutSpeed;
		}
	}

	IEnumerator TutTurnOnSpeech () {
		yield return new WaitForSeconds (0.7f);
		DpcSpeech.gameObject.SetActive (true);
	}

	public void TutTurnOnDpsFunc () {
		StartCoroutine (TutTurnOnDps ());
	}

	/// <summary>
	/// Also disables touch input globally; nothing in this class turns it back on.
	/// </summary>
	IEnumerator TutTurnOnDps () {
		yield return new WaitForSeconds (0.3f);
		DpsSpeech.gameObject.SetActive (true);
		TouchInput.singletonInstance.canTouch = false;
		isTut = true;
		popUpBool = true;
		myMenuIs = MenuTypes.items;
		popSpeed = tutSpeed;
	}	

	public void ActivateComesticTab () {
		ActivatePopBool (MenuTypes.cosmetic);
	}

	public void SwitchToSkin () {
		myMenuIs = MenuTypes.skins;
	}

	public void SwitchToCos () {
		myMenuIs = MenuTypes.cosmetic;
	}

	public void ActivateItemTab () {
		ActivatePopBool (MenuTypes.items);
	}

	public void ActivateSkinTab () {
		ActivatePopBool (MenuTypes.skins);
	}

	public void ActivateEquipTab () {
		// Equipment stays locked below level 5, showing a notification instead of opening.
		if (PlayerStats.singletonInstance.level < 5) {
			RewardNotification.singletonInstance.UpdateNotification ("Equipment unlocked at level 5", NotiRewardType.locked);
			return;
		}
		ActivatePopBool (MenuTypes.equips);
	}
	public void ActivateHeroesTab () {

		if (PlayerStats.singletonInstance.level < 5) {
		    RewardNotification.singletonInstance.UpdateNotification ("Heroes unlocked at level 5", NotiRewardType.locked);
		    return;
	    }
		ActivatePopBool (MenuTypes.heroes);
	}
	
	public void DropTab () {
		if (isTut)
			return;
		
		// Remembers the tab on close so the next drop reopens it, defaulting to items. For
		// example, with skins open, the first call stores skins, clears myMenuIs and closes, and
		// the second call restores skins and opens. A tab set while the panel is closed is kept
		// and opened.
		if (myMenuIs != MenuTypes.none) {
			myLastMenu = myMenuIs;
			if(popUpBool)
				myMenuIs = MenuTypes.none;
		}else{
			myMenuIs = myLastMenu;
			if(myMenuIs == MenuTypes.none){
				myMenuIs = MenuTypes.items;
			}
		}
		popUpBool = !popUpBool;

		if (popUpBool) {
			HideThem ();
		} else {
			SetHeroesToNormal ();
		}
		
	}

	/// <summary>
	/// Closes and clears the tab without the isTut check and without showing bh2 and bh3 again.
	/// </summary>
	public void CosSoDropTab () {
		popUpBool = false;
		myMenuIs = MenuTypes.none;
	}
	

	/// <summary>
	/// Snaps to the closed position on enable. lerpValue is kept, so a special panel, forced open
	/// here, slides in from whatever value it last had.
	/// </summary>
	void OnEnable () {
		if(!useLocal)
			transform.position = lerpFromPosition;
		else
			transform.localPosition = lerpFromPosition;
		
		if (special)
			popUpBool = true;
	}

}
