using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// isOn becomes true the first time the object is enabled and is never cleared here.
/// CharacterSelectionManager reads it to decide what to re-show.
/// </summary>
public class StateReader : MonoBehaviour
{
	public bool isOn;

	void OnEnable()
	{
		isOn = true;
	}
}

/// <summary>
/// Four body toggles kept in static flags. Index 0 to 3 maps to leg, head, arms, plates in
/// activeOnes, unlocked and the saved string. They unlock at levels 101, 121, 151 and 201.
/// </summary>
public class CharacterSettingController : MonoBehaviour
{
	public static bool isSkipLegDay;
	public static bool isBigHead;
	public static bool isBabyArms;
	public static bool isJacked;
	public static bool isSmallTorso;
	public static bool isMedTorso;
	public static bool isLargeTorso;
	public GameObject lockLeg;
	public GameObject lockFace;
	public GameObject lockArm;
	public GameObject lockPlates;
	public Sprite spriteOn;
	public Sprite spriteOff;
	public Image buttonLeg;
	public Image buttonHead;
	public Image buttonArms;
	public Image buttonPlates;
	public bool[] activeOnes;
	public bool[] unlocked;
	public Sprite[] legSprites;
	public Sprite[] headSprite;
	public Sprite[] armSprites;
	public Sprite[] plateSprites;

	public static bool cheatIsOn;


	void Start()
	{
		// A stored unlock-all flag is re-applied on every start.
		if (PlayerPrefs.HasKey("SaveAllCheatUnlocks"))
		{
			UnlockAll();
		}
	}

	public void UnlockAll()
	{
		cheatIsOn = true;
		for (int i = 0; i < unlocked.Length; i++)
		{
			unlocked[i] = true;
		}

		SaveAllCheat();
	}


	void OnEnable()
	{
		CheckAndSetLocks();
		CheckAndSetSprites();
	}

	public void SaveAllCheat()
	{
		lockLeg.SetActive(false);
		lockArm.SetActive(false);
		lockFace.SetActive(false);
		lockPlates.SetActive(false);
		// Persisted so Start re-applies it next session.
		PlayerPrefs.SetInt("SaveAllCheatUnlocks", 1);
	}

	public void LoadData()
	{
		// CHARSETTING ---------------------------------------------------------
		if (PlayerPrefs.HasKey("charsetin"))
		{
			string thisStr = PlayerPrefs.GetString("charsetin");
			// The format is one digit per toggle joined by "/", e.g. "1/0/0/1". Only "1" entries
			// set flags, so a "0" or missing entry leaves the current value. The string must not
			// hold more entries than activeOnes.
			string[] thisStrs = thisStr.Split(new string[]{"/"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < thisStrs.Length; i++)
			{
				if (thisStrs[i] == "1")
				{
					activeOnes[i] = true;
					if (i == 0)
					{
						isSkipLegDay = activeOnes[i];
					}
					if (i == 1)
					{
						isBigHead = activeOnes[i];
					}
					if (i == 2)
					{
						isBabyArms = activeOnes[i];
					}
					if (i == 3)
					{
						isJacked = activeOnes[i];
					}
				}
			}
		}
		CheckAndSetLocks();
		CheckAndSetSprites();
	}

	/// <summary>
	/// Copies the flag for id into activeOnes, then rewrites the whole array. For example,
	/// [true,false,false,true] is saved as "1/0/0/1".
	/// </summary>
	public void SaveCharSet(int id)
	{
		// CHARSETTING
		if (id == 0)
		{
			activeOnes[id] = isSkipLegDay;
		}
		if (id == 1)
		{
			activeOnes[id] = isBigHead;
		}
		if (id == 2)
		{
			activeOnes[id] = isBabyArms;
		}
		if (id == 3)
		{
			activeOnes[id] = isJacked;
		}

		// save data

		string thisStr = string.Empty;
		for (int i = 0; i < activeOnes.Length; i++)
		{
			if (activeOnes[i] == true)
			{
				thisStr += "1";
			}
			else
			{
				thisStr += "0";
			}

			if (i < activeOnes.Length - 1)
			{
				thisStr += "/";
			}
		}

		PlayerPrefs.SetString("charsetin", thisStr);
	}

	public void ButtonSkipLeg()
	{
		// cheatIsOn bypasses the level gate.
		if (PlayerStats.singletonInstance.level >= 101 || cheatIsOn)
		{
			isSkipLegDay = !isSkipLegDay;
			CheckAndSetSprites();
			SaveCharSet(0);
		}
		else
		{
			RewardNotification.singletonInstance.UpdateNotification("Skipp'n Leg Day unlocks at Level 101", NotiRewardType.locked);
		}
	}

	public void ButtonBigHead()
	{
		if (PlayerStats.singletonInstance.level >= 121 || cheatIsOn)
		{
			isBigHead = !isBigHead;
			CheckAndSetSprites();
			SaveCharSet(1);
		}
		else
		{
			RewardNotification.singletonInstance.UpdateNotification("Baby Face unlocks at Level 121", NotiRewardType.locked);
		}
	}

	public void ButtonBabyArms()
	{
		if (PlayerStats.singletonInstance.level >= 151 || cheatIsOn)
		{
			isBabyArms = !isBabyArms;
			CheckAndSetSprites();
			SaveCharSet(2);
		}
		else
		{
			RewardNotification.singletonInstance.UpdateNotification("Baby Arms unlocks at Level 151", NotiRewardType.locked);
		}
	}

	public void ButtonJacked()
	{
		if (PlayerStats.singletonInstance.level >= 201 || cheatIsOn)
		{
			isJacked = !isJacked;
			CheckAndSetSprites();
			SaveCharSet(3);
		}
		else
		{
			RewardNotification.singletonInstance.UpdateNotification("No Plates No Dates unlocks at Level 201", NotiRewardType.locked);
		}
	}

	/// <summary>
	/// Sprite index 0 means on and 1 means off. A flag that is on for a slot not yet unlocked
	/// leaves the sprite unchanged.
	/// </summary>
	public void CheckAndSetSprites()
	{
		// setting status
		if (isSkipLegDay)
		{
			if (unlocked[0])
				buttonLeg.sprite = legSprites[0];
		}
		else
		{
			buttonLeg.sprite = legSprites[1];
		}

		if (isBigHead)
		{
			if (unlocked[1])
				buttonHead.sprite = headSprite[0];
		}
		else
		{
			buttonHead.sprite = headSprite[1];
		}

		if (isBabyArms)
		{
			if (unlocked[2])
				buttonArms.sprite = armSprites[0];
		}
		else
		{
			buttonArms.sprite = armSprites[1];
		}

		if (isJacked)
		{
			if (unlocked[3])
				buttonPlates.sprite = plateSprites[0];
		}
		else
		{
			buttonPlates.sprite = plateSprites[1];
		}
	}

	/// <summary>
	/// unlocked entries are only ever set to true here, never back to false.
	/// </summary>
	public void CheckAndSetLocks()
	{

		if (PlayerStats.singletonInstance.level >= 101 || cheatIsOn)
		{
			unlocked[0] = true;
			lockLeg.SetActive(false);
		}
		else
		{
			lockLeg.SetActive(true);
		}

		if (PlayerStats.singletonInstance.level >= 121 || cheatIsOn)
		{
			lockFace.SetActive(false);
			unlocked[1] = true;
		}
		else
		{
			lockFace.SetActive(true);
		}

		if (PlayerStats.singletonInstance.level >= 151 || cheatIsOn)
		{
			unlocked[2] = true;
			lockArm.SetActive(false);
		}
		else
		{
			lockArm.SetActive(true);
		}

		if (PlayerStats.singletonInstance.level >= 201 || cheatIsOn)
		{
			unlocked[3] = true;
			lockPlates.SetActive(false);
		}
		else
		{
			lockPlates.SetActive(true);
		}
	}
}

public class ConvertValues : MonoBehaviour
{

	private static ConvertValues _instance;

	/// <summary>
	/// Falls back to searching the scene the first time it is read before Awake. Awake keeps the
	/// first instance and destroys later duplicates.
	/// </summary>
	public static ConvertValues singletonInstance{
		get{
				if (_instance == null)
				{
					_instance = FindObjectOfType<ConvertValues>();
					DontDestroyOnLoad(_instance.gameObject);
				}
		return _instance;

		}
	}

	void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != _instance)
			Destroy(this.gameObject);
	}

	private string strCurrency;
	private float numberOfBillions;

	public string strMoney = string.Empty;
	private float bankBill = 0f;
	private int bankNormalCoins = 0;
	private float bank1CompressedCoins;
	private string endValueToAdd;
	public string returnStr;

	private int maxCurrency = 1000000000;

	// bank bill can only reach maximum of 999, and it will convert to trillions after trillion cash reached
	// all converted numbers will be regulated by this bank bill

	public string UpdateWalletInfo(int smallValue, int numberOfBills)
	{
		// handle if too much cash, whilst not having enough billions. take from the cash and put into billion
		if (smallValue >= maxCurrency)
		{
			numberOfBills += 1;
			smallValue -= maxCurrency;
		}

		// handle if too much cash, if after take, total billiion >=1000 start convert into trillions
		if (numberOfBills >= 1 && numberOfBills <= 999)
		{
			strCurrency = "B";

			float smallValueU = ((float)smallValue/(float)maxCurrency);
			bankBill = numberOfBills;

			// With a culture whose decimal separator isn't '.', the split gives one part and no
			// fraction is appended.
			var separatedValues = smallValueU.ToString("F3").Split(new char[] { '.' });
			if (separatedValues.Length >= 2) {
				endValueToAdd = "." + separatedValues[1];
			} else {
				endValueToAdd = "";
			}
		}
		if (numberOfBills >= 1000 && numberOfBills <= 999999)
		{
			strCurrency = "T";
			// For example, 2500 billions gives bankBill 2.5.
			bankBill = (numberOfBills / 1000f);
			endValueToAdd = "";
		}

		if (numberOfBills <= 0) {

			if(smallValue.ToString().Length <= 3)
				bank1CompressedCoins = smallValue;
			if(smallValue.ToString().Length >= 0 && smallValue.ToString().Length <= 3)
				strCurrency = string.Empty;
			if(smallValue.ToString().Length >= 4 && smallValue.ToString().Length <= 6){
				strCurrency = "K";
				bank1CompressedCoins  = smallValue/1000f;
			}
			if(smallValue.ToString().Length >= 7){
				strCurrency = "M";
				bank1CompressedCoins = smallValue/1000000f;
			}

			strMoney = bank1CompressedCoins.ToString();

			// The cut keeps the first 5 characters, so 12.349 shows as 12.34.
			if(strMoney.Length > 5){
				strMoney = strMoney.Substring(0,5);
			}

		}
		else {
			strMoney = string.Empty;
			strMoney += bankBill.ToString();
			strMoney += endValueToAdd;
		}

		if (strMoney.Length >= 5) {
			strMoney = strMoney.Substring(0,5);
		}

		strMoney += strCurrency;

		return strMoney;
	}




	public void AddWallet(int addValue)
	{
		bankNormalCoins += addValue;
	}

	public void DeductWallet(int cost)
	{
		bankNormalCoins -= cost;
		// With no billions left, the balance is clamped at 0 rather than going negative.
		if (bankNormalCoins <= 0)
		{
			if (numberOfBillions >= 1)
			{
				bankNormalCoins += cost*2;
				numberOfBillions -= 1;
			}
			else
			{
				bankNormalCoins = 0;
			}
		}
	}
}

public class CouponController : MonoBehaviour
{
	public string vouncherNumber = "854392";
	public GameObject objectCoupon;
	public InputField vouncherInputField;
	public Text textState;
	public string[] setsOfVounchers;
	public DailyRewardManager dailyManager;
	public CharacterSettingController charSetControl;
	public newPop pop;
	public GameObject objectGift;

	public void RequestCoupon()
	{
		// The popup is shown only until this saved key exists.
		if (!PlayerPrefs.HasKey("xxvsmt"))
		{
			objectCoupon.SetActive(true);
		}
	}


	public void Submit()
	{
		// Needs an exact match. If the field's change event calls ChangeToUpper, any casing typed
		// by the player reaches here as upper case.
		if (vouncherInputField.text == "PROMOCODE")
		{
			textState.text = "Vouncher Submitted";
			ApplyVouncher();
			PlayerPrefs.SetInt("xxvsmt", 1);
		}

		// dev's cheat
		if (vouncherInputField.text == "azsxdc")
		{
			GameController.singletonInstance.AddGem(50);
			RewardNotification.singletonInstance.UpdateNotification("All the diamonds in the world!", NotiRewardType.none);
		}
		if (vouncherInputField.text == "zaxscd")
		{
			GameController.singletonInstance.UpdateCoin(10000000000);
			RewardNotification.singletonInstance.UpdateNotification("You're rich Sam", NotiRewardType.none);
		}
	}

	// set the gift
	public void ApplyVouncher()
	{

		dailyManager.index = 2;
		dailyManager.typeOfItem = VendTypes.characters;

		GiftManager.singletonInstance.isPresetGift = true;
		GiftManager.singletonInstance.textRewardImage.enabled = false;
		GiftManager.singletonInstance.visualCharList[dailyManager.index].SetActive(true);
		GiftManager.singletonInstance.lastCharUsed = dailyManager.index;
		dailyManager.giftToBeOpened.SetActive(true);
		GiftManager.singletonInstance.currentSeconds = 0;

	}

}

public class OnValueChangeCoupon : MonoBehaviour
{
	public InputField textToChange;

	// called on change of textfield
	public void ChangeToUpper()
	{
		textToChange.text = textToChange.text.ToUpper();
	}
}


/// <summary>
/// One daily box. secondsToWait counts down to 0, and permanentSecondsToWait keeps the configured
/// wait so elapsed time can be subtracted again on resume. Alpha 0.5 means waiting and 1 means
/// available or claimed.
/// </summary>
public class DailyRewardInfo : MonoBehaviour
{
	public int id;
	public DailyRewardManager dailyManager;
	public Image thisImage;
	public Sprite spriteAvailable;
	public Sprite spriteUnavailable;
	public Text textTimeLeft;

	public float secondsToWait = 5;
	public float permanentSecondsToWait = 5;

	// method
	public int index;
	public VendTypes typeOfItem;
	public float amount;

	public bool cannotUse;

	public bool isPurcahsed;

	public PopUpMenu pM;

	void Awake()
	{
		SetUnavailable();

		// Boxes whose item is already owned start as Claimed and can't be used. index points into
		// the GiftManager list for its type.
		if (typeOfItem == VendTypes.cosmetics)
		{
			if (GiftManager.singletonInstance.cosmeticList[index].GetComponent<Items>().purchased)
			{
				isPurcahsed = true;
				cannotUse = true;
				textTimeLeft.text = "Claimed";
				SetAvailable();
			}
		}

		if (typeOfItem == VendTypes.characters)
		{
			if (GiftManager.singletonInstance.charList[index].GetComponent<Items>().purchased)
			{
				isPurcahsed = true;
				cannotUse = true;
				textTimeLeft.text = "Claimed";
				SetAvailable();
			}
		}
	}

	void Start()
	{
		if (typeOfItem == VendTypes.coins)
		{
		}
		if (typeOfItem == VendTypes.gems)
		{
		}
		if (typeOfItem == VendTypes.characters)
		{
		}
		if (typeOfItem == VendTypes.cosmetics)
		{
		}
	}

	public void SetAvailable()
	{
		thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, 1);
	}

	public void SetUnavailable()
	{
		thisImage.color = new Color(thisImage.color.r, thisImage.color.g, thisImage.color.b, 0.5f);
	}

	public void ButtonUsed()
	{
		if (cannotUse)
		{
			return;
		}
		if (secondsToWait > 0)
		{
			return;
		}

		dailyManager.index = index;
		dailyManager.typeOfItem = typeOfItem;
		dailyManager.amount = amount;

		GiftManager.singletonInstance.isPresetGift = true;

		if (dailyManager.typeOfItem == VendTypes.characters)
		{
			GiftManager.singletonInstance.textRewardImage.enabled = false;
			GiftManager.singletonInstance.visualCharList[index].SetActive(true);
			GiftManager.singletonInstance.lastCharUsed = index;

		}

		dailyManager.giftToBeOpened.SetActive(true);
		dailyManager.objectToBeOpened.SetActive(false);
		// Saved by id, the box slot in boxClaimed, not by index, the item.
		dailyManager.SaveClaimedItem(id);
		dailyManager.CloseBox();
	}
}

/// <summary>
/// Each box waits its configured seconds minus the real time since the first stored timestamp.
/// </summary>
public class DailyRewardManager : MonoBehaviour
{
	public Transform rewardButtonGroup;
	public List<DailyRewardInfo> rewardButtons;

	private float hours;
	private float minutes;
	private float seconds;
	private string niceTime;
	public float daysPassed;
	public double totalSecsPassed;

	public GameObject giftToBeOpened;

	// method
	public int index;
	public VendTypes typeOfItem;
	public float amount;

	public GameObject objectToBeOpened;
	public bool[] boxClaimed;

	public GameObject[] toHide;

	public MainMenu mMenu;

	public bool stop;
	public bool stopUpdate;

	public string timeText;
	public string h;
	public string m;
	public string s;

	public int nCanClaim;
	public int iClaimed;

	public PopUpMenu pM;

	void Start()
	{
		if (!PlayerPrefs.HasKey("gstarednha"))
		{
			CheckTime();

			PlayerPrefs.SetInt("gstarednha", 1);
			gameObject.SetActive(false);
		}


		if (PlayerPrefs.HasKey("dlcmed"))
		{
			// Same "1/0" string that SaveClaimedItem writes. It must not hold more entries than
			// boxClaimed.
			string thisStr = PlayerPrefs.GetString("dlcmed");
			string[] thisStrs = thisStr.Split(new string[]{"/"}, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < thisStrs.Length; i++)
			{
				if (thisStrs[i] == "1")
				{
					boxClaimed[i] = true;
				}
			}
		}

		if (objectToBeOpened.activeInHierarchy)
		{
			foreach (GameObject thisOne in toHide)
			{
				thisOne.SetActive(false);
			}
		}

		CheckTime();
		foreach (Transform child in rewardButtonGroup)
		{
			rewardButtons.Add(child.GetComponent<DailyRewardInfo>());

			// The original wait must be stored before elapsed time is subtracted, because
			// OnApplicationPause recomputes from it. For example, 172800 s minus 90000 s elapsed
			// leaves 82800 s.
			child.GetComponent<DailyRewardInfo>().permanentSecondsToWait = child.GetComponent<DailyRewardInfo>().secondsToWait;
			child.GetComponent<DailyRewardInfo>().secondsToWait -= (float)totalSecsPassed;
		}

		CheckDaysPassed();

		//tada!
		objectToBeOpened.SetActive(true);
	}

	public void PreLoad()
	{
	}

	IEnumerator UnFreezeGameI()
	{
		yield return new WaitForSeconds(0.5f);
		UnFreezeGame();
		objectToBeOpened.SetActive(false);
	}

	public void FreezeGame()
	{
		GameController.singletonInstance.GlobalPause();
	}

	public void UnFreezeGame()
	{
		// if player hasn't unlocked yet, then dont activate anything...
		if (!PlayerPrefs.HasKey("gstarednha"))
		{
			return;
		}

		GameController.singletonInstance.GlobalUnPaused();

		// Entry 3 needs level 31, entries 0 and 4 need level 4, and all others always come back.
		for (int i = 0; i < toHide.Length; i++)
		{
			if (i == 3)
			{
				if (PlayerStats.singletonInstance.level >= 31)
				{
					toHide[i].SetActive(true);
				}
			}
			else if (i == 0 || i == 4)
			{
				if (PlayerStats.singletonInstance.level >= 4)
				{
					toHide[i].SetActive(true);
				}
			}
			else
			{
				toHide[i].SetActive(true);
			}
		}

	}

	public void CloseBox()
	{
		pM.StartPop();
		stopUpdate = true;
		UnFreezeGame();
		objectToBeOpened.SetActive(false);
	}

	public void CheckTime()
	{
		DateTime thisDateTime = DateTime.Now;
		// The anchor is written once and never moved here, so totalSecsPassed grows across days
		// and sessions.
		if (!PlayerPrefs.HasKey("daiTmL"))
		{
			PlayerPrefs.SetString("daiTmL", thisDateTime.ToString(CultureInfo.InvariantCulture));
		}
		// A time saved before in the device's culture, which the invariant one can't read, is read
		// in the device's culture.
		DateTime longTerm;
		if (!DateTime.TryParse(PlayerPrefs.GetString("daiTmL"), CultureInfo.InvariantCulture, DateTimeStyles.None, out longTerm))
		{
			longTerm = DateTime.Parse(PlayerPrefs.GetString("daiTmL"));
		}
		TimeSpan timeSpan = thisDateTime - longTerm;

		totalSecsPassed = thisDateTime.TimeOfDay.TotalSeconds - longTerm.TimeOfDay.TotalSeconds;
		totalSecsPassed = timeSpan.TotalSeconds;
	}

	/// <summary>
	/// Steps up in whole days and caps at 6. Under 86400 s it keeps its previous value. For
	/// example, 200000 s gives 2.
	/// </summary>
	public void CheckDaysPassed()
	{
		if (totalSecsPassed >= 86400)
		{
			daysPassed = 1;
		}
		if (totalSecsPassed >= 86400 * 2)
		{
			daysPassed = 2;
		}
		if (totalSecsPassed >= 86400 * 3)
		{
			daysPassed = 3;
		}
		if (totalSecsPassed >= 86400 * 4)
		{
			daysPassed = 4;
		}
		if (totalSecsPassed >= 86400 * 5)
		{
			daysPassed = 5;
		}
		if (totalSecsPassed >= 86400 * 6)
		{
			daysPassed = 6;
		}
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
		}
		else
		{
			print("back on screen");
			CheckTime();
			CheckDaysPassed();
			foreach (DailyRewardInfo dRI in rewardButtons)
			{
				// Recomputed from the original wait rather than the running countdown, then
				// clamped at 0.
				dRI.secondsToWait = dRI.permanentSecondsToWait - (float)totalSecsPassed;
				if (dRI.secondsToWait <= 0)
				{
					dRI.secondsToWait = 0;
				}
			}

		}
	}

	void Update()
	{
		if (stopUpdate)
		{
			return;
		}

		if (Input.GetKeyDown(KeyCode.L))
		{
			CheckTime();
			CheckDaysPassed();
		}
		CheckDaysPassed();

		nCanClaim = 0;
		iClaimed = 0;

		// check checks the amount of boxes user can claim.

		foreach (DailyRewardInfo dRI in rewardButtons)
		{
			if (!dRI.isPurcahsed)
			{
				if (dRI.typeOfItem == VendTypes.cosmetics)
				{
				}


				// Counts down by frame time only while the box item isn't owned.
				if (dRI.secondsToWait > 0)
				{
					dRI.secondsToWait -= Time.deltaTime;
				}
				else
				{
					dRI.secondsToWait = 0;
				}

				if (dRI.secondsToWait <= 0)
				{
					dRI.secondsToWait = 0;
				}

				TimeSpan thisTime = TimeSpan.FromSeconds(dRI.secondsToWait);

				// Zero-padded, so 3725 s shows "01:02:05". Hours never passes 23 here because
				// waits of 24 h or more take the day branch.
				if (thisTime.Hours >= 10)
				{
					h = thisTime.Hours.ToString();
				}
				else
				{
					h = "0" + thisTime.Hours.ToString();
				}

				if (thisTime.Minutes >= 10)
				{
					m = thisTime.Minutes.ToString();
				}
				else
				{
					m = "0" + thisTime.Minutes.ToString();
				}

				if (thisTime.Seconds >= 10)
				{
					s = thisTime.Seconds.ToString();
				}
				else
				{
					s = "0" + thisTime.Seconds.ToString();
				}

				timeText = h + ":" + m + ":" + s;


				// For example, id 5 with daysPassed 2 shows "3 Days".
				if (dRI.secondsToWait >= 60 * 60 * 24)
				{
					int showDays = dRI.id - (int)daysPassed;
					dRI.textTimeLeft.text = showDays.ToString() + " Days";
				}
				else
				{
					dRI.textTimeLeft.text = timeText;
				}

				if (dRI.secondsToWait <= 0)
				{
					dRI.textTimeLeft.text = "Claim";
					dRI.SetAvailable();
					nCanClaim += 1;
				}
				// A claimed flag overrides the "Claim" text set just above.
				if (boxClaimed[dRI.id])
				{
					dRI.textTimeLeft.text = "Claimed";
					dRI.SetAvailable();
					dRI.cannotUse = true;
				}
			}

			if (dRI.cannotUse)
			{
				iClaimed += 1;

			}
		}
		if (iClaimed == nCanClaim)
		{
			CloseBox();
		}

		// hide the hidden button from this class if the dailyReward button is open
		if (!stop)
		{
			if (objectToBeOpened.activeInHierarchy)
			{
				FreezeGame();
				foreach (GameObject thisOne in toHide)
				{
					thisOne.SetActive(false);
				}
			}
			else
			{
				CloseBox();
				stop = true;
			}
		}



	}

	/// <summary>
	/// id must be below boxClaimed.Length. For example, claiming id 1 of four boxes saves
	/// "0/1/0/0".
	/// </summary>
	public void SaveClaimedItem(int id)
	{

		boxClaimed[id] = true;
		string thisStr = string.Empty;
		for (int i = 0; i < boxClaimed.Length; i++)
		{
			if (boxClaimed[i] == true)
			{
				thisStr += "1";
			}
			else
			{
				thisStr += "0";
			}

			if (i < boxClaimed.Length - 1)
			{
				thisStr += "/";
			}
		}

		PlayerPrefs.SetString("dlcmed", thisStr);
	}
}

public class DeathCommentRandom : MonoBehaviour
{

	public string[] deathComments;
	public Text thisText;

	void OnEnable()
	{
		// The int Range excludes its upper bound, so every entry can be picked. The array needs at
		// least one entry.
		thisText.text = deathComments[UnityEngine.Random.Range(0, deathComments.Length)];
	}
}

public class DeathScreenAd : MonoBehaviour
{
	/// <summary>
	/// Static, so the count survives across death screens. Deaths 1 and 2 do nothing. The third
	/// preloads on enable and shows the ad and resets on close.
	/// </summary>
	public static int deathAdcount;

	void OnEnable()
	{
		deathAdcount += 1;
		if (deathAdcount >= 3)
		{
			UnityAdControl.singletonInstance.adMobbb.NewPreLoadInter();
		}
	}

	void OnDisable()
	{
		if (deathAdcount >= 3)
		{
			print("show ad");
			UnityAdControl.singletonInstance.adMobbb.ShowAdFromMob();
			deathAdcount = 0;
		}
	}
}

public class DefineParent : MonoBehaviour
{
	public GameObject parent;
}

public class DisplayFBLeader : MonoBehaviour
{
	public Transform groupOfUsers;
	public List<GameObject> listOfUsers;


	void Start()
	{
		foreach (Transform child in groupOfUsers)
		{
			listOfUsers.Add(child.gameObject);
		}
	}


}
