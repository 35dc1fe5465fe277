/*
 * Runs one tile in a shop or upgrade menu, with myItemType choosing how the tile looks and acts.
 * Awake lays out and styles the tile, and Start loads equipment and hero state. OnEnable then
 * starts a SlowUpdate chain that calls MyUpdate and UpdateSkillInfo over and over while the parent
 * is active. A tap goes through UseItem: URL tiles post or open links, other types go to
 * MarketScript.BuyItem, equipment is paid in coins and toggled in its AccessoryManager slot, and
 * heroes go to HeroesManager.BuyHero. Values and costs come from the power curves in the
 * GenerateExpo methods. Awake already reads the GameController and GameUi singletons, and
 * SkillManager for skills, so those must exist first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Items : MonoBehaviour {
	/// <summary>
	/// Sent to inAppUi.buyProduct by IAPPurhcaseItem together with this tile.
	/// </summary>
	public string productId = "coins100000";
	/// <summary>
	/// For in-app tiles this text replaces the cost text as it stands, both in Awake and in
	/// UpdateCost.
	/// </summary>
	public string inAppPrice = "$0.99F";
	public string inAppDescriptions = "100K Coins";
	public string itemName = "unassigned name";
	public string itemDescriptions = "unassign information";
	[HideInInspector]
	public Vector3 mySize = new Vector3(0.8f,0.8f, 0.8f);
	/// <summary>
	/// SlowUpdate only refreshes and reschedules itself while this object is active in the
	/// hierarchy; with no parent the chain ends after its first wait.
	/// </summary>
	public GameObject parent;
	/// <summary>
	/// Makes Awake show inAppPrice, inAppDescriptions and strInAppValue, and makes SetInfoUpdate
	/// rearrange the info box for an in-app layout.
	/// </summary>
	public bool inAppItemBool;
	public Image imageCoin;
	public Sprite spriteCoin;
	public CharacterNames characterNames;

	public ItemTypes myItemType;
	public float mover = 0;
	/// <summary>
	/// The item's effect amount, which each type reads differently. IAPUseItem grants it as coins
	/// after an int cast. AddEquipStats writes it into a PlayerStats slot, UseAddSkill subtracts it
	/// from cooldowns, and a timer expiry removes it from the temporary stats.
	/// </summary>
	public float value = 0f;
	[HideInInspector]
	public bool active = false;
	public Sprite imageItem;
	public Text textValue;
	public Text textCost;
	public Text textName;
	public GameObject myButton;
	/// <summary>
	/// Price passed to MarketScript, HeroesManager and the equipment purchase. UpdateMyCost rounds
	/// it in place, and UpdateCost and UpdateSkillInfo overwrite it from GenerateExpoCost.
	/// </summary>
	public float cost = 0;
	public float floatCost = 0;
	/// <summary>
	/// For equipment, UseItem sets it and saves it through SaveData. For skins it decides the lock
	/// overlay and whether a tap equips the skin.
	/// </summary>
	public bool purchased;
	/// <summary>
	/// Input level for every GenerateExpo curve; UpdateSkillInfo clamps it to maxLevel.
	/// </summary>
	public int itemLevel = 1;
	public int baseStat = 10;
	public float mutiplier = 0.5f;
	public float expoValue = 0.02f;
	public Image displayImage;
	public GameObject locked;
	/// <summary>
	/// While this is locked, UseItem only shows a notification. UpdateSkillInfo moves skills
	/// between locked and unlocked.
	/// </summary>
	public LockState lockState;
	/// <summary>
	/// Any value other than none turns the tile into a link or social button: Awake blanks its name
	/// and UseItem returns after the URL action.
	/// </summary>
	public UrlType myUrlType;
	/// <summary>
	/// Index into HeroesManager.heroesPurchaseLvl for heroes; for skins it becomes the current
	/// character id.
	/// </summary>
	public int myId;
	public GameObject newIcon;
	public Image valueTypeImage;
	public Sprite strengthImage;
	public Sprite spotterImage;
	public Sprite spotterTimeImage;
	/// <summary>
	/// MyUpdate recomputes cost and value through UpdateCost only when this is set.
	/// </summary>
	public bool expoBool;
	public Text textLvl;
	public bool permanant = false; // if this is true i dont need a timer 
	/// <summary>
	/// Percentage adds a "%" to the value text and changes which amount a timer expiry removes.
	/// </summary>
	public BoostType boostType;
	public bool startTimer;
	public Image timerFillImage;
	public float timerDuration = 1;
	/// <summary>
	/// Counts down from timerDuration while startTimer is set; timer / timerDuration gives the
	/// bar's fill.
	/// </summary>
	public float timer = 1;
	public float dummyvalue;

	public Sprite myLockBoxSprite;
	/// <summary>
	/// Awake captures imageBG's sprite here so a purchased skin can get its box sprite back.
	/// </summary>
	public Sprite myUnlockedBoxSprite;
	/// <summary>
	/// Makes Awake call SetInfoUpdate, which moves the value and cost spots into a generated info
	/// box.
	/// </summary>
	public bool setInfo;
	public GameObject nameBg;
	public GameObject imageBg;
	public GameObject coinSpot;
	public GameObject valueSpot;
	public Sprite infoSprite;
	public int cycle = 5;
	/// <summary>
	/// Local position of the generated info box inside imageBg.
	/// </summary>
	public Vector3 infoBoxPos = new Vector3(35f,-40f, 0f);
	public Color32 outlineColor;
	public Color32 infoBoxColor;

	public bool isRoids;
	public EquipmentType equipType;
	/// <summary>
	/// Compared with the AccessoryManager index for this item's slot to decide whether this item is
	/// the one equipped there.
	/// </summary>
	public int equiptId;
	public bool wasEquipped = false;
	public float valuePercent = 2f;
	public GameObject myHeroAvatar;
	/// <summary>
	/// Player level needed to unlock a hero; Awake also writes it into the lock labels.
	/// </summary>
	public int unlockedLevel = 10;
	public int maxLevel = 100;
	public bool noLimit;
	// heores
	public EquipmentBoost equipBoost;
	[Range(0,150)]
	public int itemLvlRangeMin = 10; // hold the minimum value a level can have
	public string strInAppValue = "+100k";
	/// <summary>
	/// When false, UpdateTextAppearance adds the next-level suffix; heroes at max show "MAX" in
	/// MyUpdate.
	/// </summary>
	public bool itemReachedMaxLevel = false;
	public Image heroesLockImage;
	public Text heroesLockedLevelText;
	public bool heroUnlocked = false;
	/// <summary>
	/// Makes UpdateCost show the player's total dpc or dps instead of this item's value.
	/// </summary>
	public bool displayTotal;
	/// <summary>
	/// Awake returns early; MyUpdate still sets up the outline, then returns.
	/// </summary>
	public bool none;
	public Outline myOutline;
	public ItemLevelRange itemLevelRange;
	public bool isPickUp = false;
	// skills
	public Text skillTime;
	public Text skillDelay;
	/// <summary>
	/// Exponents and scale for the curves: level 3 with defaults costs 3^2 * 85683 = 771147 plus
	/// costBaseValue.
	/// </summary>
	public float newExpoValue = 1.3f;
	public float newExpoCost = 2f;
	public float coinExtraMutiplyer = 85683f;
	public Text skillPower;
	public int skillId;
	public float skillBaseValue = 0f;
	public int costBaseValue = 0;
	public float skillExtraMuti = 1f;
	/// <summary>
	/// Such a skill lowers every skill's cooldown by value (UseAddSkill) and shows seconds rather
	/// than a multiplier.
	/// </summary>
	public bool isSkillAdditional;
	public Text lockedLvlText;
	public bool DebugMode = false;
	public Skills mySkillScript;
	/// <summary>
	/// A cosmetic item re-checks its equipped state on every MyUpdate and hides its value spot in
	/// Start.
	/// </summary>
	public bool isComesmetic;
	/// <summary>
	/// SetInfoUpdate creates textGeneralNextLvl only when setInfo is also on; UpdateCost writes to
	/// it whenever this flag is set.
	/// </summary>
	public bool nextLvlInfoBool;
	public Text textGeneralNextLvl;
	public bool realignInfo;
	/// <summary>
	/// Shown after the "&gt;" marker by UpdateTextAppearance.
	/// </summary>
	public float heroesNextLvlValue;
	public float barWaitTime;
	/// <summary>
	/// Passed with characterBuffType to PlayerStats.ApplyCharacterBuff when a skin is equipped.
	/// </summary>
	public float[] buffPercentage;
	public CharacterBuffs characterBuffType;
	public bool iCostGem;

	void Awake ()
	{
		if (myItemType == ItemTypes.skills) {
			// Resolved before the none check, so every skill tile needs a skillId that is a valid
			// index into skillList.
			mySkillScript = SkillManager.singletonInstance.skillList[skillId];
		}

		if (none) {
			return;
		}


		if (heroesLockedLevelText != null) {
			heroesLockedLevelText.text = unlockedLevel.ToString ();
			valueTypeImage.sprite = spotterImage;
		}

		if (textValue != null) {
			textValue.enabled = true;
		}

		// Hides the fill image's parent, which is the whole timer bar and not only the fill.
		if (timerFillImage != null) {
			timerFillImage.transform.parent.gameObject.SetActive (false);
		}

		if (myUrlType != UrlType.none) {
			itemName = string.Empty;
		}

		// Skin layout finds its children by the names "imageBG", "nameBG" and "valuespot". The
		// cost spot moves to the tile root at a fixed position, and valueSpot is then reassigned
		// to the value text's parent.
		if (myItemType == ItemTypes.itemSkin) {
			Transform imageBg = transform.FindChild ("imageBG");
			Transform nameBg = transform.FindChild ("nameBG");
			Transform valueSpotT = imageBg.transform.FindChild ("valuespot");
			valueSpot = valueSpotT.gameObject;
			valueSpot.SetActive (false);
			nameBg.gameObject.SetActive (true);
			nameBg.GetComponent<Image> ().enabled = false;
			coinSpot = textCost.transform.parent.gameObject;
			coinSpot.transform.SetParent (gameObject.transform);
			coinSpot.transform.localPosition = new Vector3 (-15f, -78.900170f, 0f);
			valueSpot = textValue.transform.parent.gameObject;
			textName.fontSize = 12;
			textValue.fontSize = 12;
			textCost.fontSize = 12;
			textName.color = Color.white;
			textValue.color = Color.white;
			textCost.color = Color.white;
		}

		// A tile with no coin sprite hides the coin image instead of showing an empty one.
		if (imageCoin != null) {
			if (spriteCoin == null) {
				imageCoin.enabled = false;
			} else {
				imageCoin.sprite = spriteCoin;
			}
		}

		// The lock overlay moves to the tile root and takes the shared lock sprite and size.
		// myUnlockedBoxSprite keeps imageBG's current sprite for UpdateSkinPurchase.
		if (locked != null) {
			locked.transform.SetParent (transform);
			locked.GetComponent<Image> ().sprite = GameController.singletonInstance.myLockSprite;
			locked.GetComponent<RectTransform> ().sizeDelta = new Vector2 (35f, 29f);
			locked.transform.localPosition = new Vector3 (37f, 46f, 0);
		
			if (lockedLvlText != null) {
				lockedLvlText.transform.localPosition = new Vector3 (lockedLvlText.transform.localPosition.x, -7.5f, lockedLvlText.transform.localPosition.z);
				lockedLvlText.fontSize = 10;
			}
			locked.GetComponent<Image> ().color = new Vector4 (1, 1, 1, 1);
			myLockBoxSprite = GameController.singletonInstance.myLockBoxSprite;
			myUnlockedBoxSprite = transform.FindChild ("imageBG").GetComponent<Image> ().sprite;
		}

		// Tiles without LvlButtonUI get the shared font and fixed sizes; level text also takes the
		// GameUi outline colours when it has an Outline.
		if (!GetComponent<LvlButtonUI> ()) {
			if (textValue != null) {
				textValue.font = GameController.singletonInstance.myFont;
				textValue.fontSize = 12;
			}

			if (textCost != null) {
				textCost.font = GameController.singletonInstance.myFont;
				textCost.fontSize = 12;
			}

			if (textName != null) {
				textName.font = GameController.singletonInstance.myFont;
				textName.fontSize = 12;
			}

			if (textLvl != null) {
				textLvl.font = GameController.singletonInstance.myFont;
				textLvl.fontSize = 10;
				textLvl.gameObject.SetActive (true);
				 
				if (textLvl.GetComponent<Outline> ()) {
					textLvl.GetComponent<Outline> ().effectColor = GameUi.singletonInstance.lvlOutlineColor;
					textLvl.color = GameUi.singletonInstance.lvlTextColor;
					textLvl.GetComponent<Outline> ().effectDistance = new Vector2 (1, -1);
				}

			}
		}
		// Coin tiles hide the value-type icon, so valueTypeImage must be assigned for them.
		if (myItemType == ItemTypes.itemCoins) {
			valueTypeImage.gameObject.SetActive (false);
		}

		if (textName != null) {
			textName.text = itemName;
		}

		// Value text and icon by type. Dpc and dps values go through ConvertStr on their "n0"
		// form, while the interval type shows the raw value with no conversion.
		if (textValue != null) {
			if (myItemType == ItemTypes.itemDpc) {

				if (boostType == BoostType.percentage) {
					textValue.text = GameUi.singletonInstance.ConvertStr (value.ToString ("n0")) + "%";

				} else {
					textValue.text = GameUi.singletonInstance.ConvertStr (value.ToString ("n0"));
				}

				if (valueTypeImage != null) {
					valueTypeImage.sprite = strengthImage;
				}
			}

			if (myItemType == ItemTypes.itemDpsValue) {
				textValue.text = GameUi.singletonInstance.ConvertStr (value.ToString ("n0"));
					
				if (valueTypeImage != null) {
					valueTypeImage.sprite = spotterImage;
				}
			}

			if (myItemType == ItemTypes.itemDpsInterval) {
				textValue.text = "Quicker by + " + value.ToString ();

				if (valueTypeImage != null) {
					valueTypeImage.sprite = spotterTimeImage;
				}
			}
		}

		// Runs before the in-app override so the in-app price replaces the rounded cost text.
		UpdateMyCost ();
		if (inAppItemBool) {

			textCost.alignment = TextAnchor.MiddleCenter;
			textCost.transform.localPosition = new Vector3 (0f, 0f, 0f);
			textCost.text = inAppPrice;
			textName.text = inAppDescriptions;
			textValue.text = strInAppValue;
		}

		// Runs after the texts are filled, because it reparents their containers into the info
		// box.
		SetInfoUpdate ();

		// An unlocked hero shows the new icon in place of its level once a level has been beaten.
		if (myItemType == ItemTypes.heroes) {
			if (PlayerStats.singletonInstance.level >= unlockedLevel && PlayerStats.singletonInstance.aLevelHasBeenBeaten) {
				newIcon.gameObject.SetActive (true);
				textLvl.enabled = false;
				newIcon.GetComponent<RectTransform>().sizeDelta = new Vector2(55f,55f);
				newIcon.GetComponent<RectTransform>().anchoredPosition = new Vector3(51.1f,32f,55f);
			}
		}

		// Skill tiles need skillDelay and skillTime assigned; Awake shrinks and greys them.
		if (myItemType == ItemTypes.skills) {
			skillDelay.fontSize = 8;
			skillTime.fontSize = 8;
			skillDelay.color =  GameController.singletonInstance.GrayColor; 
			skillTime.color = GameController.singletonInstance.GrayColor;
			
		}



	}

	/// <summary>
	/// Debug aid: prints strength and cost for levels 1 to 9, and only for additional skills.
	/// </summary>
	public void TestExpo() {
		if (myItemType == ItemTypes.skills && isSkillAdditional == true) {// for rune
			Debug.LogWarningFormat ( " <b> Skills: </b> : "+itemName );
			for (int i = 1; i < 10; i++) {
				print ("<b>   Level: " + i + "</b>  \nSTR : " + GenerateExpoStrValue (i));
				print ("Cost : "+GameUi.singletonInstance.ConvertStr(GenerateExpoCost (i).ToString("n0")));
			}
			return;
		}


	}

	/// <summary>
	/// Debug aid: prints the strength and cost curves for levels 1 to 99.
	/// </summary>
	public void HeroesTestExpo() {
		Debug.LogWarningFormat ( " <b> Heroes: </b> : "+itemName );
		for (int i = 1; i < 100; i++) {
			print ("<b>   Level: " + i + "</b>  \nSTR : " + GameUi.singletonInstance.ConvertStr(GenerateExpoStrValue (i).ToString("n0")));
			print ("Cost : "+GameUi.singletonInstance.ConvertStr(GenerateExpoCost (i).ToString("n0")));
		}
	}
	/// <summary>
	/// Same formula as GenerateExpoStrValue, but it also prints the result.
	/// </summary>
	public float GenerateExpoValueFloat(int iLvl) {
		float myStr = Mathf.Pow (iLvl, newExpoValue) * skillExtraMuti;
		myStr += skillBaseValue;

		print (myStr);
		return myStr;
	}

	/// <summary>
	/// Gives level^newExpoValue * skillExtraMuti + skillBaseValue. With defaults, level 4 gives
	/// 4^1.3, about 6.06.
	/// </summary>
	public float GenerateExpoStrValue(int iLvl) {
		float myStr = Mathf.Pow (iLvl, newExpoValue) * skillExtraMuti;
		myStr += skillBaseValue;

		return myStr;
	}

	/// <summary>
	/// Rounds the curve before adding the base and then truncates. Level 2 with base 0.5 gives
	/// 2^1.3 ≈ 2.46, which rounds to 2, then 2.5 after the base, and 2 after the int cast. Level 0
	/// gives (int)skillBaseValue.
	/// </summary>
	public int GenerateExpoStrValueSkills(int iLvl) {
		float myStr = Mathf.Pow (iLvl, newExpoValue) * skillExtraMuti;
		myStr =  Mathf.RoundToInt( myStr);
		myStr += skillBaseValue;

		return (int)myStr;
	}

	/// <summary>
	/// Level 0 gives costBaseValue alone; level 2 with defaults gives 4 * 85683 = 342732 plus
	/// costBaseValue.
	/// </summary>
	public float GenerateExpoCost(int iLvl) {
		float myCost = Mathf.Pow (iLvl, newExpoCost) * coinExtraMutiplyer; // use this on player stats
		myCost += costBaseValue;
		return myCost;
	}

	/// <summary>
	/// Heroes only: hides the new icon and shows the level text that it covered.
	/// </summary>
	public void DisableNew() {
		if (myItemType == ItemTypes.heroes) {
			newIcon.gameObject.SetActive (false);
			textLvl.enabled = true;
		}
	}
	/// <summary>
	/// Heroes only: removes the lock and marks the hero unlocked; the new icon shows only after a
	/// level has been beaten.
	/// </summary>
	public void EnableNew() {
		if (myItemType == ItemTypes.heroes) {
			locked.SetActive (false);
			if (PlayerStats.singletonInstance.aLevelHasBeenBeaten) {
				newIcon.gameObject.SetActive (true);
				textLvl.enabled = false;
			}

			heroUnlocked = true;
		}
	}

	/// <summary>
	/// Needs coinSpot already set; it places the new icon with the same size and position Awake
	/// uses for heroes.
	/// </summary>
	public void UpdateEquipGUI() {
		print ("update info");

		coinSpot.SetActive (false);
		newIcon.gameObject.SetActive (true);
		newIcon.GetComponent<RectTransform>().sizeDelta = new Vector2(55f,55f);
		newIcon.GetComponent<RectTransform>().anchoredPosition = new Vector3(51.1f,32f,55f);

	}

	/// <summary>
	/// Rounds cost down to its two leading digits before display: e.g. 123456 has 6 digits, so
	/// the divisor is 10^4 and cost becomes 120000. The digits are counted in the fixed-point form,
	/// which has no exponent.
	/// </summary>
	void UpdateMyCost() {
		// Costs under 1000 are shown unrounded. The rounding writes back into cost, so later
		// purchases charge the rounded price.
		if (textCost != null) {
			if (cost >= 1000) {
				int len = cost.ToString("F0").Length;
				int nVal = len - 2;

				float myDiv = 1000;
				string innerValues = string.Empty;
				for (int i = 0; i < nVal; i++) {
					innerValues += "0";
				}

				// Builds the divisor as "1" followed by len-2 zeros and parses it.
				string generateValue = "1" + innerValues;
				myDiv = float.Parse (generateValue);

				// The int cast drops the digits below the two leading ones.
				cost = (int)(cost / myDiv);
				cost = cost * myDiv;
			}

			textCost.text = GameUi.singletonInstance.ConvertStr(cost.ToString("n0"));
		}

	}

	void UpdateItemInfo() {

	}

	/// <summary>
	/// Called only from Awake, so the info box and next-level text are created once per tile. It
	/// needs textName, displayImage, textCost and textValue, each with a parent.
	/// </summary>
	void SetInfoUpdate() {
		if (setInfo) {
			nameBg = textName.transform.parent.gameObject;
			nameBg.transform.localPosition = new Vector3 (0,130, 0);
			imageBg = displayImage.transform.parent.gameObject;
			imageBg.GetComponent<RectTransform>().sizeDelta = new Vector2(120 , 120);
			if (imageBg.GetComponent<Mask> ()) {
				imageBg.GetComponent<Mask> ().enabled = false;
			}
		
			displayImage.transform.localPosition = new Vector3 (0,0, 0);
			displayImage.GetComponent<RectTransform>().sizeDelta = new Vector2(135 , 135);
			coinSpot = textCost.transform.parent.gameObject;
			valueSpot = textValue.transform.parent.gameObject;
			textName.fontSize = 12;
			textValue.fontSize = 12;
			textCost.fontSize = 12;
			textName.color = Color.white;
			textValue.color = Color.white;
			textCost.color = Color.white;
			// The generated box starts with its Image disabled; it holds the value and cost spots
			// as children.
			GameObject infoBox = new GameObject ();
			infoBox.AddComponent<RectTransform> ();
			infoBox.AddComponent<Image> ();
			infoBox.transform.SetParent (imageBg.transform);
			infoBox.transform.localPosition = infoBoxPos;
			infoBox.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100f, 50f);
			infoBox.GetComponent<Image> ().color = infoBoxColor;
			infoBox.AddComponent<Outline> ();
			infoBox.GetComponent<Outline> ().effectColor = outlineColor;
			infoBox.GetComponent<Outline> ().effectDistance = new Vector2 (3f, -3f);
			infoBox.GetComponent<Image> ().sprite = infoSprite;
			infoBox.GetComponent<Image> ().enabled = false;
			valueSpot.transform.SetParent (infoBox.transform);
			valueSpot.transform.localPosition = Vector3.zero;
			valueSpot.transform.localPosition = new Vector3 (0f, 12f, 0f);
			coinSpot.transform.SetParent (infoBox.transform);
			coinSpot.transform.localPosition = Vector3.zero;

			if (realignInfo) {
				valueSpot.transform.localPosition = new Vector3 (-15f, 12, 0f);
				coinSpot.transform.localPosition = new Vector3 (-15f, coinSpot.transform.localPosition.y, 0);
			}

			// Coin tiles shift the cost spot 15 left, others 8 down; in-app tiles then reset its y
			// to -8.
			if (myItemType == ItemTypes.itemCoins) {
				coinSpot.transform.localPosition -= new Vector3 (0f, 0f, 0f);
				coinSpot.transform.localPosition -= new Vector3 (15f, 0, 0f);

			} else {
				coinSpot.transform.localPosition -= new Vector3 (0f, 8f, 0f);
			}

			// for iapitems
			if (inAppItemBool) {
				textValue.transform.localPosition = new Vector3 (10f, 0f, 0f);
				textValue.alignment = TextAnchor.MiddleLeft;
				textCost.alignment = TextAnchor.MiddleLeft;
				textCost.transform.localPosition = new Vector3 (25f, 0f, 0f);
				coinSpot.transform.localPosition = new Vector3 (coinSpot.transform.localPosition.x, -8f, coinSpot.transform.localPosition.z);
			}

			if (nextLvlInfoBool) {
				// Next-level text sits 40 above the box centre and is filled by UpdateCost.
				GameObject nextLvlTextObj = new GameObject ();
				nextLvlTextObj.transform.SetParent (infoBox.transform);
				nextLvlTextObj.transform.localPosition = Vector3.zero;
				nextLvlTextObj.transform.localPosition += new Vector3 (0f, 40f, 0f);
				nextLvlTextObj.AddComponent<Text> ();
				textGeneralNextLvl = nextLvlTextObj.GetComponent<Text> ();
				textGeneralNextLvl.fontSize = 10;
				textGeneralNextLvl.alignment = TextAnchor.MiddleCenter;
				textGeneralNextLvl.color = GameController.singletonInstance.GrayColor;
				textGeneralNextLvl.font = GameController.singletonInstance.myFont;
			}
		}
	}

	/// <summary>
	/// Pressing C unequips this item. It removes its stats, flashes the outline, clears the slot's
	/// on flag, and then re-evaluates the equipped state.
	/// </summary>
	void Update() {
		if (Input.GetKeyDown (KeyCode.C)) {
			if (wasEquipped) {
				wasEquipped = false;
				// Stats are cleared before the slot flag. FindCurrentlyEquipped then sees the slot
				// off, clears the stats again and hides the outline. Each Items instance polls the
				// key, so one press affects every tile whose wasEquipped is set.
				AddEquipStats (equipType, equipBoost, false);
				StartCoroutine (EnableOutlineInfo ());

				if (equipType == EquipmentType.wasit) {
					AccessoryManager.singletonInstance.accessoryWasitOn = false;
				}

				if (equipType == EquipmentType.head) {
					AccessoryManager.singletonInstance.accessoryHeadOn = false;
				}

				if (equipType == EquipmentType.gloves) {
					AccessoryManager.singletonInstance.accessoryGlovesOn = false;
				}

				if (equipType == EquipmentType.eyes) {
					AccessoryManager.singletonInstance.accessoryEyesOn = false;
				}
				FindCurrentlyEquipped ();

			}
		}
	}

	/// <summary>
	/// Sets wasEquipped from the accessory manager's on flag and index for this slot. When
	/// equipped, it applies this item's stats and shows the outline; otherwise it hides the
	/// outline. A slot that is off clears its stats.
	/// </summary>
	public void FindCurrentlyEquipped() {

		if (myItemType == ItemTypes.equipment) {
			if (equipType == EquipmentType.head) {
				if (AccessoryManager.singletonInstance.accessoryHeadOn == true) {
					if (AccessoryManager.singletonInstance.accHeadIndex == equiptId) {
						wasEquipped = true;
					} else {
						wasEquipped = false;
					}
				} else {
					AddEquipStats (equipType, equipBoost, false);
					wasEquipped = false;
				}

			}

			if (equipType == EquipmentType.eyes) {
				if (AccessoryManager.singletonInstance.accessoryEyesOn == true) {
					if (AccessoryManager.singletonInstance.accEyesIndex == equiptId) {
						wasEquipped = true;
					} else {
						wasEquipped = false;
					}
				} else {
					AddEquipStats (equipType, equipBoost, false);
					wasEquipped = false;
				}

			}

			if (equipType == EquipmentType.wasit) {
				if (AccessoryManager.singletonInstance.accessoryWasitOn == true) {
					if (AccessoryManager.singletonInstance.accWasitIndex == equiptId) {
						wasEquipped = true;
					} else {
						wasEquipped = false;
					}
				} else {
					AddEquipStats (equipType, equipBoost, false);
					wasEquipped = false;
				}

			}

			if (equipType == EquipmentType.gloves) {
				if (AccessoryManager.singletonInstance.accessoryGlovesOn == true) {
					if (AccessoryManager.singletonInstance.accGlovesIndex == equiptId) {
						wasEquipped = true;
					} else {
						wasEquipped = false;
					}
				} else {
					AddEquipStats (equipType, equipBoost, false);
					wasEquipped = false;
				}

			}
		}
		// imageBg needs an Outline component, which MyUpdate adds; for non-equipment tiles
		// wasEquipped keeps its previous value here.
		if (wasEquipped) {
			AddEquipStats (equipType, equipBoost, true);
			if (imageBg != null) {
				imageBg.gameObject.GetComponent<Outline> ().enabled = true;
			}
		} else {
			if (imageBg != null) {
				imageBg.gameObject.GetComponent<Outline> ().enabled = false;
			}

		}
	}


	/// <summary>
	/// Uses the item's own value, not a parameter. The slot's stat for the given boost is zeroed
	/// and set to value only when activate is true: gloves/crit with value 5 gives glovesCrit 5,
	/// and deactivating gives 0. Head and eyes return before UpdateStats.
	/// </summary>
	public void AddEquipStats(EquipmentType eType, EquipmentBoost eBoost, bool activate) {


		if (eType == EquipmentType.wasit) {
			if (eBoost == EquipmentBoost.dpc) {
				PlayerStats.singletonInstance.waistDpc = 0;
				if (activate) {
					PlayerStats.singletonInstance.waistDpc = value;
				}

			}

			if (eBoost == EquipmentBoost.dps) {
				PlayerStats.singletonInstance.waistDps = 0;
				if (activate) {
					PlayerStats.singletonInstance.waistDps = value;
				}
			}

			if (eBoost == EquipmentBoost.crit) {
				PlayerStats.singletonInstance.waistCrit = 0;
				if (activate) {
					PlayerStats.singletonInstance.waistCrit = value;
				}
			}
		}

		if (eType == EquipmentType.head) {
			return;
		}
			
		if (eType == EquipmentType.eyes) {
			return;
		}

		if (eType == EquipmentType.gloves) {
			if (eBoost == EquipmentBoost.dpc) {
				PlayerStats.singletonInstance.glovesDpc = 0;
				if (activate) {
					PlayerStats.singletonInstance.glovesDpc = value;
				}

			}

			if (eBoost == EquipmentBoost.dps) {
				PlayerStats.singletonInstance.glovesDps = 0;
				if (activate) {
					PlayerStats.singletonInstance.glovesDps = value;
				}
			}

			if (eBoost == EquipmentBoost.crit) {
				PlayerStats.singletonInstance.glovesCrit = 0;
				if (activate) {
					PlayerStats.singletonInstance.glovesCrit = value;
				}
			}
		}
		// Recomputes the player's totals from the slot fields just written.
		PlayerStats.singletonInstance.UpdateStats ();



	}

	/// <summary>
	/// Dpc and dps tiles only. Each call recomputes cost and value from itemLevel, replacing any
	/// UpdateMyCost rounding. textValue and textLvl must be assigned.
	/// </summary>
	void UpdateCost() {
		if (myItemType == ItemTypes.itemDpc || myItemType == ItemTypes.itemDpsValue) {
			cost = GenerateExpoCost (itemLevel);
			value = GenerateExpoStrValue (itemLevel);
			if (nextLvlInfoBool) {
				textGeneralNextLvl.text = "+ " + GameUi.singletonInstance.ConvertStr(value.ToString("n0"));
			}
			if (textCost != null) {
				textCost.text = GameUi.singletonInstance.ConvertStr (cost.ToString ("n0"));
			}
			textValue.text = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));
			if (displayTotal) {
				if (myItemType == ItemTypes.itemDpc) {
					textValue.text = GameUi.singletonInstance.ConvertStr (PlayerStats.singletonInstance.dpc.ToString ("n0"));
				}

				if (myItemType == ItemTypes.itemDpsValue) {
					textValue.text = GameUi.singletonInstance.ConvertStr (PlayerStats.singletonInstance.dps.ToString ("n0"));
				}
			}

			// The percent sign is added even when displayTotal has swapped in the player total.
			if (boostType == BoostType.percentage) {
				textValue.text += "%";
			}

			textLvl.text = itemLevel.ToString ();

			if (inAppItemBool) {
				textCost.text = inAppPrice;
			}
		}

	}

	/// <summary>
	/// Values above 999 are shortened. The code keeps the first returnSubstringValue characters of
	/// the converted text and adds its last character. Unless the item is at max level, the
	/// next-level value follows in grey rich-text tags.
	/// </summary>
	public void UpdateTextAppearance() {

		string nextLvlStr = string.Empty;
		int  subStringValue = returnSubstringValue (value);
		int nextLvlSubStringValue = returnSubstringValue (heroesNextLvlValue);
		textValue.text = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));

		nextLvlStr = GameUi.singletonInstance.ConvertStr(heroesNextLvlValue.ToString ("n0"));

		if (value > 999f) {
			textValue.text = textValue.text.Substring (0, subStringValue) + textValue.text [textValue.text.Length - 1];
		}

		if (heroesNextLvlValue > 999f) {
			nextLvlStr = nextLvlStr.Substring (0, nextLvlSubStringValue) + nextLvlStr [nextLvlStr.Length - 1];
		}

		textCost.text = GameUi.singletonInstance.ConvertStr(cost.ToString("n0"));


		if (!itemReachedMaxLevel) {
			textValue.fontSize = 10;
			textValue.text += "<color=\"#464949\"><size=\"17\"> > </size>"+nextLvlStr+"</color>";
		} else {
			textValue.fontSize = 10;
		}

	}

	/// <summary>
	/// The checks run from low to high, so the last threshold passed wins. Counts of 5, 8, 11, 14
	/// or 17 whole digits give 2, and all others give 3. For example, 25000 gives 2 and 250000
	/// gives 3; anything below 1000 gives the default 3.
	/// </summary>
	public int returnSubstringValue(float valueToMeasure) {
		int subStringValue = 3;
		if (valueToMeasure >= 1000) {// 1000
			subStringValue = 3;
		}

		if (valueToMeasure >= 10000) {// 10000
			subStringValue = 2; 
		}

		if (valueToMeasure >= 100000) {// 100000
			subStringValue = 3;
		}



		if (valueToMeasure >= 1000000) {// 1000000
			subStringValue = 3;
		}


		if (valueToMeasure >= 10000000) {// 10000000
			subStringValue = 2;
		}


		if (valueToMeasure >= 100000000) {// 100000000
			subStringValue = 3;
		}


		if (valueToMeasure >= 1000000000) {// 1000000000
			subStringValue = 3;
		}


		if (valueToMeasure >= 10000000000) {// 10000000000
			subStringValue = 2;
		}


		if (valueToMeasure >= 100000000000) {// 100000000000
			subStringValue = 3;
		}


		if (valueToMeasure >= 1000000000000) {// 1000000000000
			subStringValue = 3;
		}

		if (valueToMeasure >= 10000000000000) {// 10000000000000 10 t
			subStringValue = 2;
		}


		if (valueToMeasure >= 100000000000000) {// 100000000000000  
			subStringValue = 3;
		}


		if (valueToMeasure >= 1000000000000000) {
			subStringValue = 3;
		}

		if (valueToMeasure >= 10000000000000000) {
			subStringValue = 2;
		}

		if (valueToMeasure >= 100000000000000000) {
			subStringValue = 3;
		}

		return subStringValue;
	}

	/// <summary>
	/// Skill tiles only. It sets the layout, then settles the lock state from the skill script. The
	/// unlock moment shows the new icon once; after that the icon hides at level 2, or at level 1
	/// for additional skills.
	/// </summary>
	public void UpdateSkillInfo() {
		if (myItemType == ItemTypes.skills) {
			
			textLvl.text = itemLevel.ToString ();
			textLvl.alignment = TextAnchor.MiddleRight;
			textLvl.GetComponent<RectTransform>().sizeDelta = new Vector2(90f,50f);
			textLvl.transform.localPosition = new Vector3(0f,40f,0f);
			displayImage.GetComponent<RectTransform>().sizeDelta = new Vector2(100f,100f);
			displayImage.GetComponent<RectTransform>().localPosition = new Vector3(0f,5f,0f);
			if (isSkillAdditional) {
				valueTypeImage.enabled = false;
			}

			if (SkillManager.singletonInstance == null) {
				lockState = LockState.locked;
				locked.SetActive (true);
				lockedLvlText.text = unlockedLevel.ToString ();
			}
			if (mySkillScript != null) {
				if (mySkillScript.isLocked) {
					lockState = LockState.locked;
					locked.SetActive (true);
					lockedLvlText.text = mySkillScript.unlockLevel.ToString ();
				} else {
					if (lockState == LockState.locked) {
						
						if (PlayerStats.singletonInstance.aLevelHasBeenBeaten) {
							newIcon.name = "truetruetrue";
							newIcon.gameObject.SetActive (true);
							textLvl.enabled = false;
						}

						locked.SetActive (false);
						lockState = LockState.unlocked;
					} else {
						if (isSkillAdditional == false) {
							if (itemLevel >= 2) {
								newIcon.gameObject.SetActive (false);
								textLvl.enabled = true;
							}
						}

						// for additional
						if (isSkillAdditional == true) {
							if (itemLevel >= 1) {
								newIcon.gameObject.SetActive (false);
								textLvl.enabled = true;
							}
						}
					}
				}

				// Clamps the level before the value and cost are computed, so a max-level tile
				// never prices a level past maxLevel.
				if (itemLevel >= maxLevel) {
					itemLevel = maxLevel;
					textLvl.text = "MAX";
				}

				value = GenerateExpoStrValueSkills (itemLevel);
				// The skill script gets the curve result before the level-0 override. At level 0
				// it holds (int)skillBaseValue while the tile's value is 0.
				mySkillScript.value = value;
				if (itemLevel == 0) {
					value = 0;
				}
				cost = GenerateExpoCost (itemLevel);
				string valueStr = value.ToString ();
				// Previews level+1 for the " > next" suffix; at max the suffix is left out.
				string valueStrNextLvl = GenerateExpoStrValueSkills (itemLevel + 1).ToString ();
				textCost.text = GameUi.singletonInstance.ConvertStr(cost.ToString("n0"));

				if (isSkillAdditional) {
					textValue.transform.localPosition = new Vector3 (27.3f, 0f, 0f);
					skillDelay.text = "Skill Delay";
					skillTime.text = "Reduce";
					if (itemLevel >= maxLevel) {
						textValue.text = valueStr + "s";
					} else {
						textValue.text = valueStr + "s<color=\"#464949\"><size=\"17\"> > </size>" + valueStrNextLvl + "s</color>";
					}

				} else {
					// Regular skills label their multiplier TAP or AUTO; drugs show "x ALL" and
					// fixed duration texts.
					string tString = "TAP";
					if (mySkillScript.skillType == SkillType.skillDPS) {
						tString = "AUTO";
					}
					mySkillScript.textValue.text = mySkillScript.displayValue.ToString () + "x "+tString;

					if (mySkillScript.skillType == SkillType.drugs) {
						mySkillScript.textValue.text = mySkillScript.value.ToString () + "x ALL";
					}

					if (itemLevel >= maxLevel) {
						textValue.text = valueStr + "x";
					} else {
						textValue.text = valueStr + "x<color=\"#464949\"><size=\"17\"> > </size>" + valueStrNextLvl + "x</color>";
					}
					skillDelay.text = "Delay:" + mySkillScript.coolDown + "s";
					skillTime.text = "Time:" + mySkillScript.skillsLastFor + "s";

					if (mySkillScript.skillType == SkillType.drugs) {
						skillTime.text = "Time: 6 Min";
						skillDelay.text = "Delay: 1 Day";
					}
				}
			}

		}
	}

	/// <summary>
	/// Goes through the skills in order and yields a frame while a skill's baseCooldown is 0, so
	/// one that stays 0 holds back the later ones. cooldown = max(0, baseCooldown - value): 30 - 5
	/// gives 25, and 30 - 40 gives 0.
	/// </summary>
	IEnumerator UseAddSkill() {
		for (int i = 0; i < SkillManager.singletonInstance.skillList.Count; i++) {
			while (SkillManager.singletonInstance.skillList [i].baseCooldown == 0) {
				yield return null;
			}
			float deductDelayValue = SkillManager.singletonInstance.skillList [i].baseCooldown - value;
			if (deductDelayValue <= 0) {
				deductDelayValue = 0;
			}

			SkillManager.singletonInstance.skillList [i].coolDown = deductDelayValue;

		}
	}

	/// <summary>
	/// Start, GeneralSkillUpdate and every SlowUpdate pass call this, and each call starts a fresh
	/// UseAddSkill.
	/// </summary>
	public void UseAdditionalSkill() {
		StartCoroutine (UseAddSkill ());
	}

	/// <summary>
	/// Each pass waits 0.05 s and, while the parent is active, waits again and refreshes. It then
	/// starts a new copy of itself, so it repeats about every 0.1 s until the parent goes inactive.
	/// OnEnable restarts it.
	/// </summary>
	IEnumerator SlowUpdate() {

		yield return new WaitForSeconds (0.05f);
		if (parent != null) {
			if (parent.activeInHierarchy) {
				yield return new WaitForSeconds (0.05f);
				if (myItemType != ItemTypes.skills) {
					// no need for skill recall 
					MyUpdate ();
					
				}

				// Called for all tiles; UpdateSkillInfo does nothing unless the tile is a skill.
				UpdateSkillInfo();
				if (isSkillAdditional) {
					UseAdditionalSkill ();
				}
			}
		}

		if (parent != null) {
			if (parent.activeInHierarchy) {
				StartCoroutine (SlowUpdate ());
			}
		}

	}

	void OnEnable() {
		// Stops every coroutine on this tile, including outline flashes and screenshots, so only
		// one SlowUpdate chain runs.
		StopAllCoroutines ();
		StartCoroutine (SlowUpdate ());
		if (!(myItemType == ItemTypes.equipment)) {
			if (myOutline != null) {
				myOutline.enabled = false;
			}
		}

	}

	/// <summary>
	/// An unpurchased skin shows the lock overlay and the locked tint; a purchased one gets the
	/// unlocked box sprite and colour back and hides its price.
	/// </summary>
	void UpdateSkinPurchase() {
		if (locked != null) {
			if (purchased == false) {
				locked.SetActive (true);
				transform.FindChild ("imageBG").GetComponent<Image>().color = GameController.singletonInstance.itemImageColorLocked;
			} else {
				locked.SetActive (false);
				transform.FindChild ("imageBG").GetComponent<Image> ().sprite = myUnlockedBoxSprite;
				transform.FindChild ("imageBG").GetComponent<Image>().color = GameController.singletonInstance.itemImageColor;
			}

		}

		if (purchased == true) {
			coinSpot.SetActive (false);
		}

	}

	public void MyUpdate() {
			
		// assign my out line if has
		if (imageBg != null) {
			// An outline added here starts disabled with the shared border colour;
			// FindCurrentlyEquipped and the flash coroutine switch it on.
			if (!imageBg.GetComponent<Outline> ()) {
				imageBg.AddComponent<Outline> ();
				myOutline = imageBg.GetComponent<Outline> ();
				myOutline.enabled = false;
				myOutline.effectColor = GameController.singletonInstance.imageBorderColor;
			} else {
				myOutline = imageBg.GetComponent<Outline> ();
			}
		}


		if (none) {
			return; // this is for locked characters
		}

		// first heores
		if (myItemType == ItemTypes.heroes) {
			// Heroes unlock once the player level reaches unlockedLevel; below it the level text
			// is hidden and the lock image shown.
			if (PlayerStats.singletonInstance.level >= unlockedLevel) {
				heroUnlocked = true;
				heroesLockImage.gameObject.SetActive (false);
				if (itemReachedMaxLevel) {
					textLvl.text = "MAX";
				}
			} else {
				textLvl.enabled = false;
				heroesLockImage.gameObject.SetActive (true);

			}
		}

		// Repeats the skin layout and purchase visuals on every pass, so a skin tile reflects
		// purchased without a tap.
		if (myItemType == ItemTypes.itemSkin) {
			nameBg = textName.transform.parent.gameObject;
			nameBg.transform.localPosition = new Vector3 (0,130, 0);
			imageBg = displayImage.transform.parent.gameObject;
			imageBg.GetComponent<RectTransform>().sizeDelta = new Vector2(120 , 120);
			if (locked != null) {
				if (purchased == false) {
					locked.SetActive (true);
					transform.FindChild ("imageBG").GetComponent<Image>().color = GameController.singletonInstance.itemImageColorLocked;
				} else {
					locked.SetActive (false);
					transform.FindChild ("imageBG").GetComponent<Image> ().sprite = myUnlockedBoxSprite;
					transform.FindChild ("imageBG").GetComponent<Image>().color = GameController.singletonInstance.itemImageColor;
				}

			}

			if (purchased == true) {
				coinSpot.SetActive (false);
			}
		}



		if (expoBool) {
			UpdateCost ();
		}



		// Counts down a temporary boost. Because it runs from the SlowUpdate loop, Time.deltaTime
		// is one frame's time, not the time between calls; MarketScript.TurnOffPowerUp ends the
		// timer after timerDuration. On expiry it removes the same amount the boost added: value
		// for linear boosts, dummyvalue for percentage tap boosts (MarketScript.RemovePowerStats
		// removes percentage auto-tap boosts).
		if (startTimer) {
			if (timerFillImage == null) {
				return; // optimisation-in case reduced
			}
			timer -= Time.deltaTime;
			timerFillImage.fillAmount = (timer / timerDuration);
			if (timer <= 0) {
				if (boostType == BoostType.linear) {
					if (myItemType == ItemTypes.itemDpc) {
						PlayerStats.singletonInstance.dpcTemp -= value;
					}

					if (myItemType == ItemTypes.itemDpsValue) {
						PlayerStats.singletonInstance.dpsTemp -= value;
					}
				}

				if (boostType == BoostType.percentage) {
					if (myItemType == ItemTypes.itemDpc) {
						PlayerStats.singletonInstance.dpcTemp -= dummyvalue;
					}
				}

				// Resetting timer lets the same boost be started again from a full bar.
				startTimer = false;
				timer = timerDuration;
			}
		}


		if (isComesmetic) {
			FindCurrentlyEquipped();
		}

	}

	/// <summary>
	/// Runs after Awake, so the layout changes from Awake are already in place.
	/// </summary>
	void Start() {
		if (displayImage != null) {
			displayImage.sprite = imageItem;
		}

		if (myItemType == ItemTypes.equipment) {
			textValue.text = GameUi.singletonInstance.ConvertStr(value.ToString("n0"));
		}

		if (myItemType == ItemTypes.heroes) {
			textLvl.text = HeroesManager.singletonInstance.heroesPurchaseLvl [myId].ToString ();
		}


		if (myItemType == ItemTypes.equipment) {
			// Loads saved data for this tile before the equipped check and the purchased check, so
			// both see what was loaded.
			SaveData.singletonInstance.LoadEquipment (GetComponent<Items> ());
			FindCurrentlyEquipped ();
			if (purchased) {
				coinSpot.SetActive (false);	
			}

			if (isComesmetic) {
				// Cosmetic equipment shows only the price spot, moved to a fixed spot.
				coinSpot.transform.localPosition = new Vector3 (-7.8f, 3.4f, 0f);
				valueSpot.SetActive (false);
			}
		}


		if (isSkillAdditional) {
			UseAdditionalSkill ();
		}


	}

	/// <summary>
	/// Public refresh for skill tiles; it also reapplies the cooldown reduction for additional
	/// skills.
	/// </summary>
	public void GeneralSkillUpdate() {
		if (myItemType == ItemTypes.skills) {
			UpdateSkillInfo();
			if (isSkillAdditional) {
				UseAdditionalSkill ();
			}
		}
	}

	public void GoToUrl(string url) {
		Application.OpenURL (url);
	}

	public void IAPPurhcaseItem() {
		inAppUi.singletonInstance.buyProduct (productId, true, GetComponent<Items> ());
	}

	/// <summary>
	/// Coin items grant value, cut to an int, then save and log the use; no-ads items only log and
	/// notify.
	/// </summary>
	public void IAPUseItem() {
		if (myItemType == ItemTypes.itemCoins) {
			GiveCoin ((int)value);
			SaveData.singletonInstance.SavePlayerGameStatus ();
			SaveData.singletonInstance.LogInAppUsed ();
		} else {
		}

		if (myItemType == ItemTypes.noAds) {
			SaveData.singletonInstance.LogInAppUsed ();
			RewardNotification.singletonInstance.UpdateNotification ("All unwanted ads removed!" + "\n" + "Thank you.", NotiRewardType.none);
		}
	}

	/// <summary>
	/// Shows the purchase notice before adding the coins to PlayerGameStatus.
	/// </summary>
	public void GiveCoin(int coinsToGive) {// function to let you know if u purchased , and how much u get
		RewardNotification.singletonInstance.UpdateNotification ("Successfully Purchased" + "\n"+coinsToGive+" Coins",NotiRewardType.coin);
		PlayerGameStatus.singletonInstance.AddCoin (coinsToGive);
	}

	/// <summary>
	/// The splash shows first, and after 0.3 s the screenshot object is enabled. The poster is then
	/// picked by the key "fb", "tw" or "ist" that UseItem passes.
	/// </summary>
	IEnumerator PostScreenshot(string type) {
		GameUi.singletonInstance.screenshotSplash.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		GameController.singletonInstance.screenshotGameObject.SetActive (true);
		if (type == "fb") {
			MSPFacebookUseExample.singletonInstance.PostNativeScreenshot ();
		}


		if (type == "tw") {
			MSPTwitterUseExample.singletonInstance.PostNativeScreenshot ();			
		}

		if (type == "ist") {
			MSPMoreActionsExample.singletonInstance.PostInsta ();
		}
	}

	/// <summary>
	/// Flashes the outline at alpha 255 for 0.1 s, then 185 for 0.2 s and 115 for 0.5 s, then
	/// switches it off. Each drop of 70 stays within Color32's byte range.
	/// </summary>
	IEnumerator EnableOutlineInfo() {

		if (myOutline != null) {
			Color32 b4color = myOutline.effectColor;
			myOutline.enabled = true;
			b4color.a = 255;
			myOutline.effectColor = b4color;
			yield return new WaitForSeconds (0.1f);
			b4color.a -= 70;
			myOutline.effectColor = b4color;
			yield return new WaitForSeconds (0.2f);
			b4color.a -= 70;
			myOutline.effectColor = b4color;
			yield return new WaitForSeconds (0.5f);
			myOutline.enabled = false;
		}

	}

	public void UseItem() {
		if (myItemType != ItemTypes.equipment && myItemType != ItemTypes.itemSkin) {
			if (imageBg.gameObject != null) {
				if (imageBg.GetComponent<Outline> ()) {
					// Starting the flash by name lets the by-name stop cancel an earlier flash
					// begun here before restarting it.
					StopCoroutine ("EnableOutlineInfo");
					StartCoroutine ("EnableOutlineInfo");
				}
			}

		}

		if (myUrlType == UrlType.googleplay) {
			GoToUrl ("www.google.com");
		}

		if (myUrlType == UrlType.showSocial) {
			SocialMediaController.singletonInstance.socialSection.SetActive (!SocialMediaController.singletonInstance.socialSection.activeInHierarchy);
		}

		// Each social button clears the other two show flags before posting a screenshot.
		if (myUrlType == UrlType.facebook) {
			twitterUI.showTwitter = false;
			InstaUI.showInsta = false;
			StartCoroutine (PostScreenshot ("fb"));
		}

		if (myUrlType == UrlType.twitter) {
			FacebookUI.showFacebook = false;
			InstaUI.showInsta = false;
			StartCoroutine (PostScreenshot ("tw"));
		}

		if (myUrlType == UrlType.insta) {
			FacebookUI.showFacebook = false;
			twitterUI.showTwitter = false;
			StartCoroutine (PostScreenshot ("ist"));
		}



		// Link and social tiles stop here, so they never reach the lock check or a purchase.
		if (myUrlType != UrlType.none) {
			return;
		}

		if (lockState == LockState.locked) {
			RewardNotification.singletonInstance.UpdateNotification ("The skill is locked", NotiRewardType.locked);
			return;
		}

		// A purchased skin becomes the current character. Its id is stored under two PlayerPrefs
		// keys, the animation switches and its buff is applied. Skins still go on to
		// MarketScript.BuyItem below.
		if (myItemType == ItemTypes.itemSkin) {
			UpdateSkinPurchase ();
			if (purchased == true) {// equip ur skin to player
				print ("purchased");
				GameController.singletonInstance.curCharacterId = myId;
				PlayerPrefs.SetInt ("cccid", myId);
				PlayerPrefs.SetInt ("sc", myId);
				PlayerAnimation.singletonInstance.SwitchCharacters (characterNames);
				GenerateCharBuff ();
			}
		}




		// Everything except equipment and heroes, skins and skills included, goes to MarketScript.
		if (myItemType != ItemTypes.equipment && myItemType != ItemTypes.heroes) {
			MarketScript.singletonInstance.BuyItem (cost, value, myItemType, GetComponent<Items> ());
		}


		if (myItemType == ItemTypes.equipment) {
			if (GameController.singletonInstance.beltIntroDone == false) {
				GameController.singletonInstance.EndEquipIntro ();
			}
			if (newIcon.activeInHierarchy) {
				newIcon.SetActive (false);
			}

			// && binds tighter than ||, so an unpurchased item is bought when coins cover the cost
			// or coinsBillion is at least 1. An item already purchased is never charged again.
			if (GameController.singletonInstance.coins >= cost && purchased == false || purchased == false && GameController.singletonInstance.coinsBillion >= 1) {
				GameController.singletonInstance.coinsSpent += (int)cost;
				GameController.singletonInstance.UpdateCoin (-cost);
				purchased = true;
				SaveData.singletonInstance.SaveEquipment (GetComponent<Items> ());
				if (isComesmetic) {
					coinSpot.SetActive (false);
					newIcon.SetActive (false);
				}
			} else {
				if (purchased == false) {
					RewardNotification.singletonInstance.UpdateNotification ("Not enough coins", NotiRewardType.none);
				}

			}

			if (purchased == false) {
				return;
			}

			// Same index flips the slot on or off, and a different index switches the slot on for
			// this item. With head index 3 on, tapping item 3 turns it off, while tapping item 5
			// turns it on and records 5. Off clears the slot; on remembers the id.
			if (equipType == EquipmentType.head) {
				if (AccessoryManager.singletonInstance.accHeadIndex == equiptId) {
					AccessoryManager.singletonInstance.accessoryHeadOn = !AccessoryManager.singletonInstance.accessoryHeadOn;
				} else {
					AccessoryManager.singletonInstance.accessoryHeadOn = true;
				}

				if (AccessoryManager.singletonInstance.accessoryHeadOn == false) {
					AccessoryManager.singletonInstance.ClearEquipped ("hes");
				} else {
					AccessoryManager.singletonInstance.accHeadIndex = equiptId;
					AccessoryManager.singletonInstance.RememberWhoWasEquipped ("hes", equiptId);
				}
			}

			if (equipType == EquipmentType.eyes) {
				if (AccessoryManager.singletonInstance.accEyesIndex == equiptId) {
					AccessoryManager.singletonInstance.accessoryEyesOn = !AccessoryManager.singletonInstance.accessoryEyesOn;
				} else {
					AccessoryManager.singletonInstance.accessoryEyesOn = true;
				}

				if (AccessoryManager.singletonInstance.accessoryEyesOn == false) {
					AccessoryManager.singletonInstance.ClearEquipped ("eyes");
				} else {
					AccessoryManager.singletonInstance.accEyesIndex = equiptId;
					AccessoryManager.singletonInstance.RememberWhoWasEquipped ("eyes", equiptId);
				}
			}

			if (equipType == EquipmentType.wasit) {
				if (AccessoryManager.singletonInstance.accWasitIndex == equiptId) {
					AccessoryManager.singletonInstance.accessoryWasitOn = !AccessoryManager.singletonInstance.accessoryWasitOn;
				} else {
					AccessoryManager.singletonInstance.accessoryWasitOn = true;
				}

				if (AccessoryManager.singletonInstance.accessoryWasitOn == false) {
					AccessoryManager.singletonInstance.ClearEquipped ("wes");
				} else {
					AccessoryManager.singletonInstance.accWasitIndex = equiptId;
					AccessoryManager.singletonInstance.RememberWhoWasEquipped ("wes", equiptId);
				}
			}

			if (equipType == EquipmentType.gloves) {
				if (AccessoryManager.singletonInstance.accGlovesIndex == equiptId) {
					AccessoryManager.singletonInstance.accessoryGlovesOn = !AccessoryManager.singletonInstance.accessoryGlovesOn;
				} else {
					AccessoryManager.singletonInstance.accessoryGlovesOn = true;
				}

				if (AccessoryManager.singletonInstance.accessoryGlovesOn == false) {
					AccessoryManager.singletonInstance.ClearEquipped ("gles");
				} else {
					AccessoryManager.singletonInstance.accGlovesIndex = equiptId;
					AccessoryManager.singletonInstance.RememberWhoWasEquipped ("gles", equiptId);
				}
			}
			// Cosmetic items refresh their equipped state and visuals right after the toggle.
			if (isComesmetic) {
				FindCurrentlyEquipped ();
				MyUpdate ();
			}
			SaveData.singletonInstance.LoadEquippedEquipment ();

		}
		// HeroesManager handles the hero purchase; the level text is reread from its table
		// afterwards.
		if (myItemType == ItemTypes.heroes) {
			HeroesManager.singletonInstance.BuyHero (myId, cost);
			textLvl.text = HeroesManager.singletonInstance.heroesPurchaseLvl [myId].ToString ();

		}

	}


	public void UpdateHeroTextLvl() {
		textLvl.text = HeroesManager.singletonInstance.heroesPurchaseLvl [myId].ToString ();

	}

	/// <summary>
	/// Passes the buff type and the percentage array to PlayerStats as they are.
	/// </summary>
	public void GenerateCharBuff() {
		PlayerStats.singletonInstance.ApplyCharacterBuff(characterBuffType, buffPercentage);
	}
}
