/*
 * Keeps four character look toggles (leg, head, arms, plates) as static flags, each usable once
 * the player's level reaches its threshold or once the unlock-all flag is set. A button flips its
 * flag, repaints the button sprites and saves every toggle to PlayerPrefs under "charsetin" as "1"
 * or "0" entries joined by "/". LoadData reads that string back. Both OnEnable and LoadData
 * refresh the locks before the sprites, because a sprite is only switched on for an unlocked slot.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class CharacterSettingController : MonoBehaviour
{
	/// <summary>
	/// Static, so other classes read them; slot order everywhere is 0 leg, 1 head, 2 arms, 3
	/// plates.
	/// </summary>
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
	/// <summary>
	/// activeOnes and unlocked need at least four entries; each sprite array holds the on sprite at
	/// 0 and the off sprite at 1.
	/// </summary>
	public bool[] activeOnes;
	public bool[] unlocked;
	public Sprite[] legSprites;
	public Sprite[] headSprite;
	public Sprite[] armSprites;
	public Sprite[] plateSprites;

	/// <summary>
	/// Once true, it passes every level check in this class.
	/// </summary>
	public static bool cheatIsOn;


	void Start()
	{
		// Only the key's presence is tested, so unlocks return on every later start.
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
		PlayerPrefs.SetInt("SaveAllCheatUnlocks", 1);
	}

	public void LoadData()
	{
		// CHARSETTING ---------------------------------------------------------
		if (PlayerPrefs.HasKey("charsetin"))
		{
			string thisStr = PlayerPrefs.GetString("charsetin");
			// Only a "1" changes anything: it sets activeOnes[i] and, for i from 0 to 3, the
			// matching flag. A "0" leaves both as they were, so "1/0/1/0" turns leg and arms on
			// without turning head or plates off.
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
		// Locks go first, since CheckAndSetSprites needs the unlocked entries set.
		CheckAndSetLocks();
		CheckAndSetSprites();
	}

	/// <summary>
	/// Copies the flag for id into activeOnes, then writes every entry; with four entries this
	/// gives for example "1/0/0/1", with no trailing slash.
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
		// Flip before SaveCharSet, which copies the flag's new value; the same thresholds (101,
		// 121, 151, 201) appear in CheckAndSetLocks.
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
	/// When a flag is on but its slot is not unlocked, the sprite is left as it was. When a flag is
	/// off, the button always shows sprite 1.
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
	/// Entries in unlocked are set to true here but never back to false.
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
