/*
 * Runs a set of daily reward boxes that count down from a start time saved in PlayerPrefs. Start
 * reads which boxes were claimed, works out the seconds since that start time, and subtracts them
 * from each button's wait, keeping the original wait in permanentSecondsToWait. Update ticks each
 * wait down, shows it as HH:MM:SS, as days, or as Claim or Claimed, and closes the box once the
 * claimed count equals the claimable count. Resuming the app works the waits out again from the
 * saved originals, and SaveClaimedItem writes the claimed flags back.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine.UI;
using System.Linq;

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
		// On the first run it saves the start time, sets the flag and deactivates this object. The
		// rest of Start still runs this frame.
		if (!PlayerPrefs.HasKey("gstarednha"))
		{
			CheckTime();

			PlayerPrefs.SetInt("gstarednha", 1);
			gameObject.SetActive(false);
		}


		if (PlayerPrefs.HasKey("dlcmed"))
		{
			string thisStr = PlayerPrefs.GetString("dlcmed");
			// Reads the slash-separated flags written by SaveClaimedItem: "1/0/1" marks boxes 0
			// and 2 as claimed. This needs boxClaimed to have at least as many slots as there are
			// entries.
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

			child.GetComponent<DailyRewardInfo>().permanentSecondsToWait = child.GetComponent<DailyRewardInfo>().secondsToWait;
			// A 86400-second wait with 3600 seconds already passed leaves 82800. The result can go
			// below zero, and Update clamps it to 0.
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

		// Items at slots 0 and 4 of toHide return only from player level 4, and the one at slot 3
		// only from level 31. Every other slot is always shown again.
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
		// Keeps the whole elapsed span, days included, in seconds.
		totalSecsPassed = timeSpan.TotalSeconds;
	}

	public void CheckDaysPassed()
	{
		// Each check overwrites the one before, so 200000 seconds gives 2, since 172800 ≤ 200000 <
		// 259200. The value stops at 6.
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

				// 3725 seconds is shown as 01:02:05.
				TimeSpan thisTime = TimeSpan.FromSeconds(dRI.secondsToWait);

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


				if (dRI.secondsToWait >= 60 * 60 * 24)
				{
					// A box with id 5 and daysPassed 2 shows "3 Days".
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
		// With no box ready and none claimed, both counts are 0, so the box closes. CloseBox sets
		// stopUpdate, which ends all later Update work.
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
	/// Marks the box and saves every flag. With three boxes and id 1 claimed, the saved string is
	/// "0/1/0".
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
